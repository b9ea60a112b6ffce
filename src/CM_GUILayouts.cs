using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// File        :   CM_GUILayouts.cs
/// Description :   Where the GUI's components stand on the screen
/// </summary>
public class CM_GUILayouts
{
    public enum GUIComponentNames
    {
        NAME_HUD_PLAY,
        NAME_HUD_SNAPSHOT,
        NAME_HUD_UNDO,
        NAME_HINT_ANIM_POINTUP_OFFSET,
        NAME_SCREENCENTER
    }

    private const float m_fReferenceWidth = 800.00f;
    private const float m_fReferenceHeight = 1280.00f;

    /// <summary>
    /// Positions on the 800x1280 reference screen, from its top left corner.
    /// </summary>
    private static Dictionary<GUIComponentNames, Vector2> m_sdictPositions = new Dictionary<GUIComponentNames, Vector2>()
    {
        { GUIComponentNames.NAME_HUD_PLAY, new Vector2(720.00f, 1200.00f) },
        { GUIComponentNames.NAME_HUD_SNAPSHOT, new Vector2(560.00f, 1200.00f) },
        { GUIComponentNames.NAME_HUD_UNDO, new Vector2(80.00f, 1200.00f) },
        { GUIComponentNames.NAME_HINT_ANIM_POINTUP_OFFSET, new Vector2(-64.00f, -200.00f) },
        { GUIComponentNames.NAME_SCREENCENTER, new Vector2(400.00f, 640.00f) }
    };

    /// <summary>
    /// The component's position scaled from the reference screen to Screen.width x Screen.height.
    /// </summary>
    public static Vector2 GetScaledComponentPosition(GUIComponentNames eName)
    {
        Vector2 v2Position = m_sdictPositions[eName];
        return (new Vector2(v2Position.x * Screen.width / m_fReferenceWidth, v2Position.y * Screen.height / m_fReferenceHeight));
    }
}
