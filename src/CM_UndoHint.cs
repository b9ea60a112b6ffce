/*
 * Blinks the undo hint texture at the HUD undo button while Enable is set. Initialize starts a
 * one-second blink-and-pause interpolation from the current Time.time, and Update advances it,
 * restarting it when it has finished if the hint loops. OnGUI draws only while the interpolated
 * value has reached 1, and a hint that does not loop stops drawing once its single blink is over.
 */
using UnityEngine;

/// <summary>
/// File        :   CM_UndoHint.cs
/// Description :   Blinks the undo hint at the undo button
/// </summary>
public class CM_UndoHint
{
    /// <summary>
    /// One blink: the hint is shown for the first half of it.
    /// </summary>
    private readonly float m_fBlinkTime = 1.00f;

    private CM_Level m_rGameLevel;
    private bool m_bLoop;
    private bool m_bEnable = false;

    private CM_FloatInterpolator m_rBlinkInterpolator = new CM_FloatInterpolator(CM_IntMethod.InterpolatorType.IT_BLINK_AND_PAUSE);
    private CM_GUITexture m_rUndoTexture = new CM_GUITexture(CM_Utils.m_sdictTextureNames[CM_Utils.TextureId.TEXTUREID_HINT_UNDO]);
    private Vector2 m_v2UndoTexturePos;

    public CM_UndoHint(CM_Level rGameLevel, bool bLoop)
    {
        m_rGameLevel = rGameLevel;
        m_bLoop = bLoop;
        // The scaled button position is read once here, so the hint keeps this position for its
        // lifetime.
        m_v2UndoTexturePos = CM_GUILayouts.GetScaledComponentPosition(CM_GUILayouts.GUIComponentNames.NAME_HUD_UNDO);
    }

    public bool Enable { get { return (m_bEnable); } set { m_bEnable = value; } }

    public void Initialize()
    {
        m_rBlinkInterpolator.SetInterpolationValues(0.00f, 1.00f, Time.time, Time.time + m_fBlinkTime, CM_IntMethod.Options.OPT_NONE);
    }

    public void Update()
    {
        if (!m_bEnable)
        {
            return;
        }

        if (m_rBlinkInterpolator.Finished && m_bLoop)
        {
            // The restart begins the next blink at the current time, so a long frame shifts the
            // blink cycle instead of skipping part of it.
            Initialize();
        }
        m_rBlinkInterpolator.Update(Time.time);
    }

    public void OnGUI()
    {
        if (m_bEnable && (m_rBlinkInterpolator.CurrentValue >= 1.00f))
        {
            m_rUndoTexture.UpdateAndDraw(m_v2UndoTexturePos, false, true);
        }
    }
}
