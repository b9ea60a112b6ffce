/// <summary>
/// File        :   CM_GUI.cs
/// Description :   The HUD's components and their states, and the hint menu
/// </summary>
public class CM_GUIComponent
{
    public enum States
    {
        STATE_ON
    }
}

public class CM_LevelHUD
{
    /// <summary>
    /// The HUD's components; a tutorial's state matrix is indexed by them.
    /// </summary>
    public enum NameComponents
    {
    }
}

public class CM_HintMenu
{
    private bool m_bEnable = false;

    public bool Enable { get { return (m_bEnable); } set { m_bEnable = value; } }
}
