/*
 * Gathers enums shared by the game and a table mapping each texture id to its path under a
 * Resources folder, in the form Resources.Load takes.
 */
using System.Collections.Generic;

/// <summary>
/// File        :   CM_Utils.cs
/// Description :   Shared enums and the names of the textures in Resources
/// </summary>
public class CM_Utils
{
    public enum PlatformFamily
    {
        FAMILY_TOUCH
    }

    public enum TextureId
    {
        TEXTUREID_HUD_PLAY_HIGHLIGHTED,
        TEXTUREID_HINT_POINTUP,
        TEXTUREID_HINT_ZOOMIN,
        TEXTUREID_HINT_UNDO
    }

    /// <summary>
    /// Every TextureId has an entry here; a new enum member needs one too, because indexing a
    /// missing key throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<TextureId, string> m_sdictTextureNames = new Dictionary<TextureId, string>()
    {
        { TextureId.TEXTUREID_HUD_PLAY_HIGHLIGHTED, "GUI/HUD/hud_play_highlighted" },
        { TextureId.TEXTUREID_HINT_POINTUP, "GUI/Hints/hint_pointup" },
        { TextureId.TEXTUREID_HINT_ZOOMIN, "GUI/Hints/hint_zoomin" },
        { TextureId.TEXTUREID_HINT_UNDO, "GUI/Hints/hint_undo" }
    };
}
