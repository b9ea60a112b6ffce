// Stand-in for Amazon's GameCircle service and its Unity client (AGSClient, AGSLeaderboardsClient,
// AGSAchievementsClient): there is no Amazon service here, so it keeps the best score of each
// leaderboard and the progress of each achievement itself, and answers ready to every ready
// handler, also to one added after Init, as the service does when its answer arrives later.
using System;
using System.Collections.Generic;

public class AGSClient
{
    public static bool m_sbReady = false;

    private static Action m_sevtServiceReady;

    public static event Action ServiceReadyEvent
    {
        add
        {
            m_sevtServiceReady += value;
            if (m_sbReady)
                value();
        }
        remove
        {
            m_sevtServiceReady -= value;
        }
    }

    public static void Init(bool bSupportsLeaderboards, bool bSupportsAchievements, bool bSupportsWhispersync)
    {
        m_sbReady = true;
        if (m_sevtServiceReady != null)
            m_sevtServiceReady();
    }

    /// <summary>
    /// The service's answer for a request on strId: null when it is accepted, else the reason.
    /// </summary>
    internal static string Refusal(string strId, string strWhat)
    {
        if (!m_sbReady)
            return ("GameCircle is not ready");
        if (string.IsNullOrEmpty(strId))
            return ("No " + strWhat + " has an empty name");
        return (null);
    }
}

public class AGSLeaderboardsClient
{
    public static readonly Dictionary<string, long> m_sdictBestScores = new Dictionary<string, long>();

    public static event Action<string> SubmitScoreSucceededEvent;
    public static event Action<string, string> SubmitScoreFailedEvent;

    public static void SubmitScore(string strLeaderboardId, long lScore)
    {
        string strRefusal = AGSClient.Refusal(strLeaderboardId, "leaderboard");
        if (strRefusal != null)
        {
            if (SubmitScoreFailedEvent != null)
                SubmitScoreFailedEvent(strLeaderboardId, strRefusal);
            return;
        }

        long lBest;
        if (!m_sdictBestScores.TryGetValue(strLeaderboardId, out lBest) || lScore > lBest)
            m_sdictBestScores[strLeaderboardId] = lScore;
        if (SubmitScoreSucceededEvent != null)
            SubmitScoreSucceededEvent(strLeaderboardId);
    }
}

public class AGSAchievementsClient
{
    public static readonly Dictionary<string, float> m_sdictProgress = new Dictionary<string, float>();

    public static event Action<string> UpdateAchievementSucceededEvent;
    public static event Action<string, string> UpdateAchievementFailedEvent;

    public static void UpdateAchievementProgress(string strAchievementId, float fProgress)
    {
        string strRefusal = AGSClient.Refusal(strAchievementId, "achievement");
        if (strRefusal == null && (fProgress < 0.00f || fProgress > 100.00f))
            strRefusal = "Progress " + fProgress + " is not between 0 and 100";
        if (strRefusal != null)
        {
            if (UpdateAchievementFailedEvent != null)
                UpdateAchievementFailedEvent(strAchievementId, strRefusal);
            return;
        }

        float fKept;
        if (!m_sdictProgress.TryGetValue(strAchievementId, out fKept) || fProgress > fKept)
            m_sdictProgress[strAchievementId] = fProgress;
        if (UpdateAchievementSucceededEvent != null)
            UpdateAchievementSucceededEvent(strAchievementId);
    }

    public static void ShowAchievementsOverlay()
    {
        Console.WriteLine("GameCircle -> achievements overlay:");
        foreach (KeyValuePair<string, float> rPair in m_sdictProgress)
            Console.WriteLine("    " + rPair.Key + ": " + rPair.Value + "%");
    }
}
