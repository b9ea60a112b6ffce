/*
 * Stands in for Unity and the rest of the game in a console run: Main runs one scenario per
 * plug-in plus the level tutorial, each under a printed title, then destroys whatever is still
 * registered. Create or CreateLevel build components, and Add registers them and calls Awake and
 * Start by reflection. Frames and Pause call the per-frame and pause methods on every registered
 * component, and Destroy calls OnDestroy and unregisters. Send only hands a message to the
 * dispatcher's handlers, so each Send is followed by at least one frame in which components can
 * read it. The frame counter and the component list are shared by all scenarios.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.unity3d.player;
using Prime31;
using UnityEngine;

/// <summary>
/// File        :   Program.cs
/// Description :   The start. Plays Unity's part (creates the components, calls Awake and Start,
///                 runs frames, pauses and destroys) and the part of the game's other scripts
///                 (sends the game's messages, calls the plug-ins, plays the user on the device),
///                 and runs every job of the plug-ins and the level tutorial once.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame: Frames(400) covers 8 s and Frames(50) covers 1 s, as the
    /// tutorial titles state, and PrintDraws treats a gap of 1.5 frames (0.03 s) or more as a
    /// break.
    /// </summary>
    private const float m_fFrameTime = 0.02f;

    /// <summary>
    /// Frames run since the program began. It is never reset, so Time.time keeps growing across
    /// scenarios (frame 1 gives 0.02, frame 500 gives 10.00), and printed times are taken relative
    /// to a start the caller records.
    /// </summary>
    private static int m_iFrame = 0;
    /// <summary>
    /// Live components in the order they were added, which is also the order in which Frames and
    /// Pause call them.
    /// </summary>
    private static List<MonoBehaviour> m_lComponents = new List<MonoBehaviour>();

    public static void Main()
    {
        // The Flurry plug-in created in the first scenario stays registered until the quit, so it
        // also logs the messages that the later scenarios send.
        RunFlurry();
        RunFacebook();
        RunKamcord();
        RunTutorial();
        RunGameCircle();
        RunChartboost();
        RunSPen();

        Title("Quit: every component is destroyed");
        // A copy is iterated because Destroy removes from m_lComponents, and changing a List while
        // enumerating it throws.
        foreach (MonoBehaviour rComponent in m_lComponents.ToArray())
            Destroy(rComponent);
    }

    private static void RunFlurry()
    {
        Title("Flurry: session, level session and stats");
        Create<CM_FlurryPlugin>();
        // World 1, level 2: FlurryTests expects events named world_01_level_02 with the level name
        // LEVEL_W2_L3 for these values.
        CM_AppDataManager.Instance().CurrentWorld = 1;
        CM_AppDataManager.Instance().CurrentLevel = 2;

        Send(MessageID.MSGID_FLURRY_START_LEVEL_SESSION);
        CM_Level rLevel = Create<CM_Level>();
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Frames(1);
        Send(MessageID.MSGID_GAME_START_RUN_PHASE);
        Frames(1);
        // Two stars in 41.5 s for world 1, level 2; FlurryTests expects the stats event to report
        // stars_count=2 and level_time=41.5.
        CM_AppDataManager.Instance().SetLevelResult(1, 2, 2, 41.5f, true);
        Send(MessageID.MSGID_FLURRY_STATS_LEVEL_SESSION);
        Frames(1);
        // Per FlurryTests, an abandon logs a stats event with abandon=true, and the next level
        // session counts it in abandon_count.
        Send(MessageID.MSGID_FLURRY_ABANDON_LEVEL_SESSION);
        Frames(1);
        Send(MessageID.MSGID_FLURRY_START_LEVEL_SESSION);
        Frames(1);
        Send(MessageID.MSGID_FLURRY_END_LEVEL_SESSION);
        Frames(1);
        Destroy(rLevel);

        Title("Flurry: the app is paused and resumed");
        // FlurryTests expects a pause to end the Flurry session and a resume to start it again.
        Pause(true);
        Pause(false);

        Title("Flurry: a rating prompt answered");
        // Sent without Send because this message carries the prompt count and the button pressed.
        CM_MessageDispatcher.Instance().SendMessage(new CM_RatingPromptFlurryMessage(2, CM_RatingPromptFlurryMessage.ButtonName.BUTTON_LATER));
        Frames(1);
    }

    private static void RunFacebook()
    {
        Title("Facebook: login, publishing, achievement, logout (Flurry logs each step)");
        CM_FacebookPlugin rFacebook = Create<CM_FacebookPlugin>();
        // The first toggle logs in and the second one, below, logs out; each step sends messages
        // that the Flurry plug-in logs in the next frame.
        rFacebook.ToggleFacebookUse();
        Frames(1);
        // Per FacebookTests, without the publish permission the plug-in asks for it first, and the
        // post then has an empty message plus the level name, stars and time (here the result set
        // in RunFlurry).
        rFacebook.PublishLevelScoreAndTime("Just cleared a level!", "My best run");
        Frames(1);
        // Only a completed status of 100 is posted; FacebookTests shows that 99 posts nothing.
        rFacebook.ReportAchievementStatus(Achievements.ACHIEVEMENT_PLACEHOLDER, 100.0);
        foreach (Facebook.Post rPost in Facebook.m_slPosts)
        {
            string strPost = "Facebook keeps a post to " + rPost.m_strPath + ":";
            foreach (KeyValuePair<string, object> rPair in rPost.m_dictParameters)
                strPost += " " + rPair.Key + "=\"" + rPair.Value + "\"";
            Console.WriteLine(strPost);
        }
        rFacebook.ToggleFacebookUse();
        Frames(1);

        Title("Facebook: the user cancels a login");
        // The stub's static flag is set only around this one login, so later logins are not
        // cancelled.
        FacebookAndroid.m_sbUserCancels = true;
        rFacebook.LoginToFacebook();
        FacebookAndroid.m_sbUserCancels = false;
        Frames(1);
    }

    private static void RunKamcord()
    {
        Title("Kamcord: recording and the share view");
        CM_KamcordPlugin rKamcord = Create<CM_KamcordPlugin>();
        rKamcord.StartRecording();
        // Prints True here and False after StopRecording; the stub marks a video as recorded at
        // the stop, so ShowView reports one.
        Console.WriteLine("Recording: " + rKamcord.IsRecording());
        rKamcord.SetLevelAndScore(LevelName.LEVEL_W2_L3.ToString(), 2);
        rKamcord.SetDefaultTitle("Watch my run");
        rKamcord.SetDefaultEmailSubjectAndBody("My run", "Have a look at this level");
        rKamcord.SetTwitterDescription("Cleared it! #mice");
        rKamcord.SetYouTubeSettings("A level cleared", "mice,puzzle");
        rKamcord.SetFacebookSettings("My run", "Two stars", "A level cleared in 41.5 s");
        rKamcord.StopRecording();
        Console.WriteLine("Recording: " + rKamcord.IsRecording());
        rKamcord.ShowView();

        // The game tells Flurry what was shared.
        CM_MessageDispatcher.Instance().SendMessage(new CM_KamcordFlurryMessage("Watch my run", "A level cleared"));
        Frames(1);
    }

    private static void RunTutorial()
    {
        // The screen size stays set for the rest of Main; the 0x0 device in RunSPen falls back to
        // it, and SPenTests expects width 800 for that case.
        Screen.width = 800;
        Screen.height = 1280;
        CM_GameConfig.Instance().PlatformFamily = CM_Utils.PlatformFamily.FAMILY_TOUCH;
        CM_AppDataManager.Instance().CurrentWorld = 0;
        CM_AppDataManager.Instance().CurrentLevel = 0;

        // Draws made by earlier frames would otherwise appear in the first PrintDraws.
        GUI.m_slDraws.Clear();

        Title("Tutorial, level A: a mouse in cell (2, 3) and a path through it; edit phase for 8 s (times from the level's start)");
        CM_Level rLevel = CreateLevel(new Vector3(2.5f, 3.5f, 0.0f));
        // Taken after the level's Awake and Start, so printed times count from this level's first
        // frame; 400 frames of 0.02 s end at 8.00.
        float fStart = Time.time;
        Frames(400);
        PrintDraws(fStart);

        Title("Level A: the mouse moves off the path, 2 s more");
        // Index 0 is the only mouse, the one CreateLevel added; (6.5, 6.5) takes it off the path.
        rLevel.GetLevelObjectsWithType(CM_LevelObject.Type.TYPE_MOUSE)[0].transform.position = new Vector3(6.5f, 6.5f, 0.0f);
        Frames(100);
        PrintDraws(fStart);

        Title("Level A: back on the path, run phase for 6 s");
        rLevel.GetLevelObjectsWithType(CM_LevelObject.Type.TYPE_MOUSE)[0].transform.position = new Vector3(2.5f, 3.5f, 0.0f);
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Frames(300);
        PrintDraws(fStart);

        Title("Level A: the mouse hits an obstacle, back to edit for 2 s, then the player draws, 1 s, and runs, 1 s");
        Send(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE);
        // One frame lets the components read the obstacle message before the state goes back to
        // edit.
        Frames(1);
        rLevel.CurrentState = CM_Level.State.STATE_EDIT;
        Frames(100);
        rLevel.PathManager.TouchState = CM_PathManager.TouchMode.MODE_DRAWING_RIGHT;
        Frames(50);
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Frames(50);
        PrintDraws(fStart);
        Destroy(rLevel);

        Title("Tutorial, level B: restarted after a loss, zoom and snapshot used; edit 4 s, then the player traces, 1 s, and runs, 1 s");
        // Set before level B is built, so they hold from its first frame.
        CM_AppDataManager.Instance().RestartLevel = CM_AppDataManager.RestartType.RESTART_FROM_LOSE;
        CM_AppDataManager.Instance().ZoomUsed = true;
        CM_AppDataManager.Instance().ScreeenshotUsed = true;
        rLevel = CreateLevel(new Vector3(2.5f, 3.5f, 0.0f));
        fStart = Time.time;
        Frames(200);
        rLevel.PathManager.TouchState = CM_PathManager.TouchMode.MODE_TRACING_RIGHT;
        Frames(50);
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Frames(50);
        PrintDraws(fStart);
        Destroy(rLevel);
    }

    private static void RunGameCircle()
    {
        Title("GameCircle: scores, an achievement and the overlay");
        CM_GameCirclePlugin rGameCircle = Create<CM_GameCirclePlugin>();
        // Two scores on one leaderboard: the stub keeps the best, so 14 is printed, as
        // GameCircleTests also checks.
        rGameCircle.SubmitScore("leaderboard_total_stars", 14);
        rGameCircle.SubmitScore("leaderboard_total_stars", 9);
        rGameCircle.SubmitScore("leaderboard_cups", 3);
        // Per GameCircleTests, an empty name makes the service report a failure; the empty
        // achievement name below does the same.
        rGameCircle.SubmitScore("", 5);
        foreach (KeyValuePair<string, long> rPair in AGSLeaderboardsClient.m_sdictBestScores)
            Console.WriteLine("GameCircle keeps " + rPair.Key + ": " + rPair.Value);
        rGameCircle.UpdateAchievementProgress("achievement_first_cup", 50.0f);
        rGameCircle.UpdateAchievementProgress("", 10.0f);
        rGameCircle.ShowAchievementsOverlay();
    }

    private static void RunChartboost()
    {
        Title("Chartboost: an interstitial asked before Initialize, then one cached, shown and closed");
        Action<string> evtDidCache = strLocation => Console.WriteLine("Game -> interstitial cached at " + strLocation);
        Action<string> evtDidFail = strLocation => Console.WriteLine("Game -> interstitial failed to load at " + strLocation);
        Action<string> evtDidShow = strLocation => Console.WriteLine("Game -> interstitial shown at " + strLocation);
        Action<string> evtDidFinish = strLocation => Console.WriteLine("Game -> interstitial closed at " + strLocation);
        CM_ChartBoostWrapper.AddDidCacheInterstitialEvent(evtDidCache);
        CM_ChartBoostWrapper.AddDidFailToLoadInterstitialEvent(evtDidFail);
        CM_ChartBoostWrapper.AddDidShowInterstitialEvent(evtDidShow);
        CM_ChartBoostWrapper.AddDidFinishInterstitialEvent(evtDidFinish);

        // Asked before Initialize, this load fails and raises the fail event, per ChartboostTests.
        CM_ChartBoostWrapper.CacheInterstitial();
        CM_ChartBoostWrapper.Initialize();
        CM_ChartBoostWrapper.CacheInterstitial();
        Console.WriteLine("Cached: " + CM_ChartBoostWrapper.HasCachedInterstitial());
        CM_ChartBoostWrapper.ShowInterstitial();
        // ChartboostTests expects a new interstitial to be cached before the finish event, so the
        // second print shows True.
        ChartboostAndroid.closeInterstitial();
        Console.WriteLine("Cached: " + CM_ChartBoostWrapper.HasCachedInterstitial());

        // The wrapper's events are static, so without this these handlers would stay attached
        // after the scenario.
        CM_ChartBoostWrapper.RemoveDidCacheInterstitialEvent(evtDidCache);
        CM_ChartBoostWrapper.RemoveDidFailToLoadInterstitialEvent(evtDidFail);
        CM_ChartBoostWrapper.RemoveDidShowInterstitialEvent(evtDidShow);
        CM_ChartBoostWrapper.RemoveDidFinishInterstitialEvent(evtDidFinish);
    }

    private static void RunSPen()
    {
        // The pointers live in the stub's static list and serve both devices below: id 7 at (100,
        // 200) and id 8 at (300, 900).
        UnityPlayerActivity.m_slPointers.Add(new UnityPlayerActivity.Pointer(7, 100.0f, 200.0f, 0.0f));
        UnityPlayerActivity.m_slPointers.Add(new UnityPlayerActivity.Pointer(8, 300.0f, 900.0f, 0.4f));

        Title("S Pen: a pen and a finger on a device that reports 0x0");
        UnityPlayerActivity.m_siScreenWidth = 0;
        UnityPlayerActivity.m_siScreenHeight = 0;
        // Per SPenTests, with no size reported the plug-in takes the 800x1280 screen and flips y
        // by its height, so pointer 7 at y 200 gives 1080.
        PrintSPen(Create<CM_SPenPlugin>());

        Title("S Pen: the same touches on a device that reports 720x1184, the finger first, ringer silent");
        UnityPlayerActivity.m_siScreenWidth = 720;
        UnityPlayerActivity.m_siScreenHeight = 1184;
        UnityPlayerActivity.m_sbRingerModeNormal = false;
        // Reversed in place: SPenTests expects IsStylusTouch to be false then, and y to be flipped
        // by 1184, so pointer 7 gives 984.
        UnityPlayerActivity.m_slPointers.Reverse();
        // The first S Pen plug-in stays registered as well; both are destroyed only at the quit.
        CM_SPenPlugin rSPen = Create<CM_SPenPlugin>();
        PrintSPen(rSPen);
        rSPen.goToSCanvas();
    }

    private static void PrintSPen(CM_SPenPlugin rSPen)
    {
        Console.WriteLine("Screen " + rSPen.ScreenWidth + "x" + rSPen.ScreenHeight + ", " + rSPen.PointerCount + " pointers, first by the pen: " + rSPen.IsStylusTouch + ", ringer normal: " + rSPen.isRingerModeNormal);
        for (int iPointer = 0; iPointer < rSPen.PointerCount; iPointer++)
            Console.WriteLine("    pointer " + rSPen.GetPointerId(iPointer) + " at (" + rSPen.GetX(iPointer) + ", " + rSPen.GetY(iPointer) + ")");
    }

    private static CM_Level CreateLevel(Vector3 v3MousePosition)
    {
        // The mouse and the path points are added before Add, so they already exist when Awake and
        // Start run.
        CM_Level rLevel = new CM_Level();
        CM_Rodent rMouse = new CM_Rodent();
        rMouse.transform.position = v3MousePosition;
        rLevel.AddLevelObject(rMouse);
        rLevel.PathManager.AddPoint(new Vector3(0.5f, 0.5f, 0.0f));
        rLevel.PathManager.AddPoint(new Vector3(1.5f, 2.5f, 0.0f));
        rLevel.PathManager.AddPoint(new Vector3(2.2f, 3.9f, 0.0f));
        Add(rLevel);
        return (rLevel);
    }

    /// <summary>
    /// Prints the GUI stand-in's draws since the last call, texture by texture, as spans of frames
    /// in a row; for a strip of frames, whether its frame moved in the span or stood still.
    /// </summary>
    private static void PrintDraws(float fStart)
    {
        // Draws are grouped by texture name and screen position, so one texture drawn at two
        // places gives two lines.
        Dictionary<string, List<GUI.Draw>> dictDraws = new Dictionary<string, List<GUI.Draw>>();
        foreach (GUI.Draw rDraw in GUI.m_slDraws)
        {
            string strKey = rDraw.m_strTexture + " at (" + rDraw.m_rPosition.x + ", " + rDraw.m_rPosition.y + ")";
            if (!dictDraws.ContainsKey(strKey))
                dictDraws.Add(strKey, new List<GUI.Draw>());
            dictDraws[strKey].Add(rDraw);
        }
        if (dictDraws.Count == 0)
            Console.WriteLine("    nothing drawn");

        foreach (KeyValuePair<string, List<GUI.Draw>> rPair in dictDraws)
        {
            List<string> lSpans = new List<string>();
            int iFirst = 0;
            // i runs one past the end so that the last span is closed. A span ends where the next
            // draw of the group comes 0.03 s or more later; draws at 0.02, 0.04, 0.06 and 0.50
            // give 0.02-0.06 and 0.50-0.50.
            for (int i = 1; i <= rPair.Value.Count; i++)
            {
                if (i < rPair.Value.Count && rPair.Value[i].m_fTime - rPair.Value[i - 1].m_fTime < m_fFrameTime * 1.5f)
                    continue;
                GUI.Draw rFirst = rPair.Value[iFirst];
                GUI.Draw rLast = rPair.Value[i - 1];
                // A texture-coordinate width of 1 or more means a whole texture, printed without a
                // label. A narrower one is one frame of a strip: still if every draw in the span
                // used the same x, playing otherwise.
                string strKind = rFirst.m_rTexCoords.width >= 1.0f ? "" : rPair.Value.GetRange(iFirst, i - iFirst).TrueForAll(rDraw => rDraw.m_rTexCoords.x == rFirst.m_rTexCoords.x) ? " still" : " playing";
                lSpans.Add((rFirst.m_fTime - fStart).ToString("0.00") + "-" + (rLast.m_fTime - fStart).ToString("0.00") + strKind);
                iFirst = i;
            }
            Console.WriteLine("    " + rPair.Key + ": " + string.Join(", ", lSpans));
        }
        // Cleared so that the next call reports only the draws made after this one.
        GUI.m_slDraws.Clear();
    }

    private static void Title(string strTitle)
    {
        Console.WriteLine();
        Console.WriteLine("== " + strTitle);
    }

    private static void Send(MessageID eID)
    {
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(eID));
    }

    /// <summary>
    /// Creates a component as Unity does: Awake, then Start.
    /// </summary>
    private static T Create<T>() where T : MonoBehaviour, new()
    {
        T rComponent = new T();
        Add(rComponent);
        return (rComponent);
    }

    private static void Add(MonoBehaviour rComponent)
    {
        m_lComponents.Add(rComponent);
        // Registered before Awake, so the component's first FixedUpdate comes in the next Frames
        // call after Add.
        Call(rComponent, "Awake");
        Call(rComponent, "Start");
    }

    private static void Destroy(MonoBehaviour rComponent)
    {
        // OnDestroy runs while the component is still registered; it is removed only afterwards.
        Call(rComponent, "OnDestroy");
        m_lComponents.Remove(rComponent);
    }

    private static void Pause(bool bPaused)
    {
        foreach (MonoBehaviour rComponent in m_lComponents)
            Call(rComponent, "OnApplicationPause", bPaused);
    }

    /// <summary>
    /// Runs frames: each sets Time.time, then runs FixedUpdate, Update and OnGUI of every component.
    /// </summary>
    private static void Frames(int iCount)
    {
        for (int i = 0; i < iCount; i++)
        {
            // The counter is raised before use, so the first frame has Time.time 0.02, and all
            // three methods of a frame see the same time.
            Time.time = ++m_iFrame * m_fFrameTime;
            foreach (string strMethod in new string[] { "FixedUpdate", "Update", "OnGUI" })
            {
                // Each method runs on all components before the next method starts. A copy is
                // iterated, so components added or destroyed during a call do not break the loop.
                foreach (MonoBehaviour rComponent in m_lComponents.ToArray())
                    Call(rComponent, strMethod);
            }
        }
    }

    private static void Call(MonoBehaviour rComponent, string strMethod, params object[] args)
    {
        // Public and non-public instance methods are both found, so private Unity messages are
        // called too; a component without the method is skipped, and no arguments are passed as
        // null.
        MethodInfo rMethod = rComponent.GetType().GetMethod(strMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        if (rMethod != null)
            rMethod.Invoke(rComponent, args.Length == 0 ? null : args);
    }
}
