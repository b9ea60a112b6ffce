using System;

/// <summary>
/// File    :   CM_GameCircleWrapper.cs
/// Purpose :   Wraps GameCircle functionality into a static
///             class for simpler access
/// </summary>
public class CM_GameCircleWrapper
{
    public static void Initialize()
    {
		// The three flags are passed straight to the client; the ready event is what confirms the
		// service can be used.
		AGSClient.Init(true, true, false);
    }

    public static void UpdateAchievementProgress(string strAchievementName, float fProgress)
    {
        AGSAchievementsClient.UpdateAchievementProgress(strAchievementName, fProgress);
    }

    /// <summary>
    /// The leaderboard name must match an identifier set up on the service for the score to be
    /// accepted.
    /// </summary>
    public static void SubmitScore(string strLeaderboardName, long lScore)
    {
        AGSLeaderboardsClient.SubmitScore(strLeaderboardName, lScore);
    }

    public static void ShowAchievementsOverlay()
    {
		AGSAchievementsClient.ShowAchievementsOverlay();
    }
    #region EventHandles

    /// <summary>
    /// Adds the service ready event handler.
    /// </summary>
    /// <param name="evtServiceReadyEvent">Execute when autentication succeded.</param>
    public static void AddServiceReadyEvent(System.Action evtServiceReadyEvent)
    {
        // Static event; a subscriber that is never removed keeps its object reachable after it is
        // destroyed.
        AGSClient.ServiceReadyEvent += evtServiceReadyEvent;
    }

    /// <summary>
    /// Adds the submit score succeeded event handler.
    /// </summary>
    /// <param name="evtSubmitScoreSucceededEvent">Execute when score submited succeded.</param>
    public static void AddSubmitScoreSucceededEvent(System.Action<String> evtSubmitScoreSucceededEvent)
    {
        // Adding the same delegate twice makes it fire twice; each Add needs a matching Remove.
        AGSLeaderboardsClient.SubmitScoreSucceededEvent += evtSubmitScoreSucceededEvent;
    }

    /// <summary>
    /// Adds the submit score failed event handler.
    /// </summary>
    /// <param name="evtSubmitScoreFailedEvent">Execute when score submited failed.</param>
    public static void AddSubmitScoreFailedEvent(System.Action<String,String> evtSubmitScoreFailedEvent)
    {
        AGSLeaderboardsClient.SubmitScoreFailedEvent += evtSubmitScoreFailedEvent;
    }

    /// <summary>
    /// Adds the update achievement succeeded event handler.
    /// </summary>
    /// <param name="evtUpdateAchievementSucceededEvent">Execute when achievement update succeded.</param>
    public static void AddUpdateAchievementSucceededEvent(System.Action<String> evtUpdateAchievementSucceededEvent)
    {
        AGSAchievementsClient.UpdateAchievementSucceededEvent += evtUpdateAchievementSucceededEvent;
    }

    /// <summary>
    /// Adds the update achievement failed event handler.
    /// </summary>
    /// <param name="evtUpdateAchievementFailedEvent">Execute when achievement update failed.</param>
    public static void AddUpdateAchievementFailedEvent(System.Action<String, String> evtUpdateAchievementFailedEvent)
    {
        AGSAchievementsClient.UpdateAchievementFailedEvent += evtUpdateAchievementFailedEvent;
    }

    /// <summary>
    /// Removes the service ready event.
    /// </summary>
    /// <param name="evtServiceReadyEvent">Execute when autentication succeded.</param>
    public static void RemoveServiceReadyEvent(System.Action evtServiceReadyEvent)
    {
        // Removal must use the same delegate that was added, or the handler stays on the static
        // event.
        AGSClient.ServiceReadyEvent -= evtServiceReadyEvent;
    }

    /// <summary>
    /// Removes the submit score succeeded event.
    /// </summary>
    /// <param name="evtSubmitScoreSucceededEvent">Execute when score submited succeded.</param>
    public static void RemoveSubmitScoreSucceededEvent(System.Action<String> evtSubmitScoreSucceededEvent)
    {
        AGSLeaderboardsClient.SubmitScoreSucceededEvent -= evtSubmitScoreSucceededEvent;
    }

    /// <summary>
    /// Removes the submit score failed event.
    /// </summary>
    /// <param name="evtSubmitScoreFailedEvent">Execute when score submited failed.</param>
    public static void RemoveSubmitScoreFailedEvent(System.Action<String,String> evtSubmitScoreFailedEvent)
    {
        AGSLeaderboardsClient.SubmitScoreFailedEvent -= evtSubmitScoreFailedEvent;
    }

    /// <summary>
    /// Removes the update achievement succeeded event.
    /// </summary>
    /// <param name="evtUpdateAchievementSucceededEvent">Execute when achievement update succeded.</param>
    public static void RemoveUpdateAchievementSucceededEvent(System.Action<String> evtUpdateAchievementSucceededEvent)
    {
        AGSAchievementsClient.UpdateAchievementSucceededEvent -= evtUpdateAchievementSucceededEvent;
    }

    /// <summary>
    /// Removes the update achievement failed event.
    /// </summary>
    /// <param name="evtUpdateAchievementFailedEvent">Execute when achievement update failed.</param>
    public static void RemoveUpdateAchievementFailedEvent(System.Action<String,String> evtUpdateAchievementFailedEvent)
    {
        AGSAchievementsClient.UpdateAchievementFailedEvent -= evtUpdateAchievementFailedEvent;
    }
    #endregion EventHandles
}
