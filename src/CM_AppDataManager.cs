using System.Collections.Generic;

/// <summary>
/// File        :   CM_AppDataManager.cs
/// Description :   The player's progress: current level, counts per level and level results
/// </summary>
public class CM_AppDataManager
{
    public enum RestartType
    {
        RESTART_NONE,
        RESTART_FROM_LOSE
    }

    private class CM_LevelResult
    {
        public int m_iStars;
        public float m_fTime;
        public bool m_bCup;
    }

    private static CM_AppDataManager m_rInstance = null;

    private int m_iCurrentWorld = 0;
    private int m_iCurrentLevel = 0;
    private RestartType m_eRestartLevel = RestartType.RESTART_NONE;
    private bool m_bScreeenshotUsed = false;
    private bool m_bZoomUsed = false;
    private bool m_bStarScoreImproved = false;

    private Dictionary<int, int> m_dictPlayCounts = new Dictionary<int, int>();
    private Dictionary<int, int> m_dictAbandonCounts = new Dictionary<int, int>();
    /// <summary>
    /// The result of the run just played on each level.
    /// </summary>
    private Dictionary<int, CM_LevelResult> m_dictRunResults = new Dictionary<int, CM_LevelResult>();
    /// <summary>
    /// The best stars and cup saved for each level.
    /// </summary>
    private Dictionary<int, CM_LevelResult> m_dictSavedResults = new Dictionary<int, CM_LevelResult>();

    public static CM_AppDataManager Instance()
    {
        if (m_rInstance == null)
        {
            m_rInstance = new CM_AppDataManager();
        }
        return (m_rInstance);
    }

    public int CurrentWorld { get { return (m_iCurrentWorld); } set { m_iCurrentWorld = value; } }

    public int CurrentLevel { get { return (m_iCurrentLevel); } set { m_iCurrentLevel = value; } }

    public RestartType RestartLevel { get { return (m_eRestartLevel); } set { m_eRestartLevel = value; } }

    public bool ScreeenshotUsed { get { return (m_bScreeenshotUsed); } set { m_bScreeenshotUsed = value; } }

    public bool ZoomUsed { get { return (m_bZoomUsed); } set { m_bZoomUsed = value; } }

    /// <summary>
    /// Whether the last result set beat the stars saved for its level.
    /// </summary>
    public bool StarScoreImproved { get { return (m_bStarScoreImproved); } }

    public void IncrementPlayCount(int iWorld, int iLevel)
    {
        m_dictPlayCounts[LevelKey(iWorld, iLevel)] = GetPlayCount(iWorld, iLevel) + 1;
    }

    public int GetPlayCount(int iWorld, int iLevel)
    {
        int iCount = 0;
        m_dictPlayCounts.TryGetValue(LevelKey(iWorld, iLevel), out iCount);
        return (iCount);
    }

    public void IncrementAbandonCount(int iWorld, int iLevel)
    {
        m_dictAbandonCounts[LevelKey(iWorld, iLevel)] = GetAbandonCount(iWorld, iLevel) + 1;
    }

    public int GetAbandonCount(int iWorld, int iLevel)
    {
        int iCount = 0;
        m_dictAbandonCounts.TryGetValue(LevelKey(iWorld, iLevel), out iCount);
        return (iCount);
    }

    /// <summary>
    /// Records the run just played on a level and keeps the best stars and the cup saved for it.
    /// </summary>
    public void SetLevelResult(int iWorld, int iLevel, int iStars, float fTime, bool bCup)
    {
        CM_LevelResult rRun = new CM_LevelResult();
        rRun.m_iStars = iStars;
        rRun.m_fTime = fTime;
        rRun.m_bCup = bCup;
        m_dictRunResults[LevelKey(iWorld, iLevel)] = rRun;

        CM_LevelResult rSaved = GetResult(iWorld, iLevel, true);
        m_bStarScoreImproved = iStars > rSaved.m_iStars;

        CM_LevelResult rBest = new CM_LevelResult();
        rBest.m_iStars = m_bStarScoreImproved ? iStars : rSaved.m_iStars;
        rBest.m_bCup = bCup || rSaved.m_bCup;
        m_dictSavedResults[LevelKey(iWorld, iLevel)] = rBest;
    }

    /// <summary>
    /// The stars of the run just played (bSaved false) or the best stars saved (bSaved true).
    /// </summary>
    public int GetLevelEarnedStars(int iWorld, int iLevel, bool bSaved)
    {
        return (GetResult(iWorld, iLevel, bSaved).m_iStars);
    }

    /// <summary>
    /// Whether the run just played (bSaved false) or any saved run (bSaved true) won the cup.
    /// </summary>
    public bool HasCup(int iWorld, int iLevel, bool bSaved)
    {
        return (GetResult(iWorld, iLevel, bSaved).m_bCup);
    }

    /// <summary>
    /// The time of the run just played on the current level.
    /// </summary>
    public float GetCurrentLevelTime()
    {
        return (GetResult(m_iCurrentWorld, m_iCurrentLevel, false).m_fTime);
    }

    private CM_LevelResult GetResult(int iWorld, int iLevel, bool bSaved)
    {
        CM_LevelResult rResult = null;
        (bSaved ? m_dictSavedResults : m_dictRunResults).TryGetValue(LevelKey(iWorld, iLevel), out rResult);
        return (rResult ?? new CM_LevelResult());
    }

    private static int LevelKey(int iWorld, int iLevel)
    {
        return (iWorld * 1000 + iLevel);
    }
}
