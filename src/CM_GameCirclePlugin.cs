/*
 * Connects the game to GameCircle through CM_GameCircleWrapper. Awake initializes the client and
 * waits for ServiceReadyEvent, and only when that fires are the score and achievement result
 * handlers attached. Score, achievement and overlay calls pass straight through to the wrapper,
 * and the result handlers only write debug-build logs. OnDestroy removes every handler the
 * component may have added.
 */
using System;

/// <summary>
/// File        :   CM_GameCirclePlugin.cs
/// Description :   GameCircle plugin to manage achievements and leaderboards
/// </summary>
public class CM_GameCirclePlugin : CM_BasePlugin
{
    private static CM_GameCirclePlugin m_rPluginReference = null;

    public void Awake()
    {
        m_rPluginReference = this;
        CM_GameCircleWrapper.Initialize();
        // The score and achievement handlers are added in AutenticationReport, so results reported
        // before authentication are not logged.
        CM_GameCircleWrapper.AddServiceReadyEvent(AutenticationReport);
    }

    public void OnDestroy()
    {
        CM_GameCircleWrapper.RemoveServiceReadyEvent(AutenticationReport);
        CM_GameCircleWrapper.RemoveSubmitScoreSucceededEvent(SubmitScoreReport);
        // Removing a handler that was never added leaves a C# event unchanged, so these removals
        // have no effect if authentication never happened.
        CM_GameCircleWrapper.RemoveSubmitScoreFailedEvent(SubmitScoreReport);
        CM_GameCircleWrapper.RemoveUpdateAchievementSucceededEvent(SubmitAchievementReport);
        CM_GameCircleWrapper.RemoveUpdateAchievementFailedEvent(SubmitAchievementReport);
    }

    public void UpdateAchievementProgress(string strAchievementName, float fProgress)
    {
        CM_GameCircleWrapper.UpdateAchievementProgress(strAchievementName, fProgress);
    }

    public void SubmitScore(string strLeaderboardName, long lScore)
    {
        CM_GameCircleWrapper.SubmitScore(strLeaderboardName, lScore);
    }

    public void ShowAchievementsOverlay()
    {
        CM_GameCircleWrapper.ShowAchievementsOverlay();
    }

    private void AutenticationReport()
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_GameCirclePlugin.AutenticationReport() -> Authenticated!");
        }

        CM_GameCircleWrapper.AddSubmitScoreSucceededEvent(SubmitScoreReport);
        // SubmitScoreReport is overloaded, and the delegate type picks the overload: the
        // one-argument version for success and the two-argument version, which carries the
        // message, for failure. The achievement handlers follow the same pattern.
        CM_GameCircleWrapper.AddSubmitScoreFailedEvent(SubmitScoreReport);
        CM_GameCircleWrapper.AddUpdateAchievementSucceededEvent(SubmitAchievementReport);
        CM_GameCircleWrapper.AddUpdateAchievementFailedEvent(SubmitAchievementReport);
    }

    private void SubmitScoreReport(String strScoreId)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_GameCirclePlugin.SubmitScoreReport() -> Score submission succeded!");
        }
    }

    /// <summary>
    /// The failure overload; strMessage is what gets logged.
    /// </summary>
    private void SubmitScoreReport(String strScoreId, String strMessage)
    {
         if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_GameCirclePlugin.SubmitScoreReport() -> " + strMessage);
        }
    }

    private void SubmitAchievementReport(String strAchievementId)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_GameCirclePlugin.SubmitAchievementReport() -> Achievement submission succeded!");
        }
    }

    private void SubmitAchievementReport(String strAchievementId, String strMessage)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_GameCirclePlugin.SubmitAchievementReport() -> " + strMessage);
        }
    }

    /// <summary>
    /// Returns the instance that last ran Awake, or null before any has.
    /// </summary>
    public static CM_GameCirclePlugin Instance() { return (m_rPluginReference); }
}
