using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.unity3d.player;
using Prime31;
using UnityEngine;
using Xunit;

// The game keeps static state (singletons, Time, the stand-ins): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part for the tests: each test starts from a new game, and runs frames of 0.02 s.
/// </summary>
public abstract class TestHost
{
    protected const float m_fFrameTime = 0.02f;
    private int m_iFrame = 0;

    protected TestHost()
    {
        Time.time = 0.00f;
        Screen.width = 800;
        Screen.height = 1280;
        foreach (Type rType in new Type[] { typeof(CM_AppDataManager), typeof(CM_GameConfig), typeof(CM_MessageDispatcher) })
            rType.GetField("m_rInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        foreach (Type rType in new Type[] { typeof(FacebookManager), typeof(ChartboostAndroidManager), typeof(AGSClient), typeof(AGSLeaderboardsClient), typeof(AGSAchievementsClient) })
        {
            foreach (FieldInfo rField in rType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (typeof(Delegate).IsAssignableFrom(rField.FieldType))
                    rField.SetValue(null, null);
            }
        }
        FlurryAndroid.m_slEntries.Clear();
        FlurryAndroid.m_sstrSessionKey = null;
        GUI.m_slDraws.Clear();
        FacebookAndroid.logout();
        FacebookAndroid.m_sbUserCancels = false;
        Facebook.m_slPosts.Clear();
        ChartboostAndroid.m_sbInitialized = false;
        ChartboostAndroid.m_sbCached = false;
        AGSClient.m_sbReady = false;
        AGSLeaderboardsClient.m_sdictBestScores.Clear();
        AGSAchievementsClient.m_sdictProgress.Clear();
        UnityPlayerActivity.m_slPointers.Clear();
        UnityPlayerActivity.m_sbRingerModeNormal = true;
    }

    protected static void Send(MessageID eID)
    {
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(eID));
    }

    /// <summary>
    /// Runs frames for fSeconds: each advances Time.time, then calls FixedUpdate, Update and OnGUI
    /// where the component has them.
    /// </summary>
    protected void Run(float fSeconds, params MonoBehaviour[] arrComponents)
    {
        int iFrames = (int)Math.Round(fSeconds / m_fFrameTime);
        for (int i = 0; i < iFrames; i++)
        {
            Time.time = ++m_iFrame * m_fFrameTime;
            foreach (string strMethod in new string[] { "FixedUpdate", "Update", "OnGUI" })
            {
                foreach (MonoBehaviour rComponent in arrComponents)
                    rComponent.GetType().GetMethod(strMethod)?.Invoke(rComponent, null);
            }
        }
    }

    /// <summary>
    /// The Flurry calls since the last read, as "call name key=value ...".
    /// </summary>
    protected static List<string> FlurryCalls()
    {
        List<string> lCalls = FlurryAndroid.m_slEntries.ConvertAll(rEntry => rEntry.ToString());
        FlurryAndroid.m_slEntries.Clear();
        return (lCalls);
    }

    /// <summary>
    /// What the code prints while it runs.
    /// </summary>
    protected static string Output(Action rAction)
    {
        TextWriter rConsole = Console.Out;
        StringWriter rOutput = new StringWriter();
        Console.SetOut(rOutput);
        try
        {
            rAction();
        }
        finally
        {
            Console.SetOut(rConsole);
        }
        return (rOutput.ToString());
    }
}
