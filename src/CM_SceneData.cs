/// <summary>
/// File        :   CM_SceneData.cs
/// Description :   The table of worlds and levels, with each level's name and tutorial
/// </summary>
public enum TutorialName
{
    TUTORIAL_BASE
}

/// <summary>
/// Placeholder names: the game's own level list goes here.
/// </summary>
public enum LevelName
{
    LEVEL_W1_L1,
    LEVEL_W1_L2,
    LEVEL_W1_L3,
    LEVEL_W2_L1,
    LEVEL_W2_L2,
    LEVEL_W2_L3
}

public class CM_LevelData
{
    public LevelName m_eLevelName;
    public TutorialName m_eTutorialName;

    public CM_LevelData(LevelName eLevelName, TutorialName eTutorialName)
    {
        m_eLevelName = eLevelName;
        m_eTutorialName = eTutorialName;
    }
}

public class CM_SceneData
{
    /// <summary>
    /// First index -> world, second index -> level, both from 0.
    /// </summary>
    public static CM_LevelData[][] m_WorldsLevelsData = new CM_LevelData[][]
    {
        new CM_LevelData[]
        {
            new CM_LevelData(LevelName.LEVEL_W1_L1, TutorialName.TUTORIAL_BASE),
            new CM_LevelData(LevelName.LEVEL_W1_L2, TutorialName.TUTORIAL_BASE),
            new CM_LevelData(LevelName.LEVEL_W1_L3, TutorialName.TUTORIAL_BASE)
        },
        new CM_LevelData[]
        {
            new CM_LevelData(LevelName.LEVEL_W2_L1, TutorialName.TUTORIAL_BASE),
            new CM_LevelData(LevelName.LEVEL_W2_L2, TutorialName.TUTORIAL_BASE),
            new CM_LevelData(LevelName.LEVEL_W2_L3, TutorialName.TUTORIAL_BASE)
        }
    };
}
