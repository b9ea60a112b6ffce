using UnityEngine;

/// <summary>
/// File        :   CM_GUITexture.cs
/// Description :   A GUI texture: one still image, or a strip of frames played over time
/// </summary>
public class CM_GUITexture
{
    private Texture2D m_rTexture;

    private int m_iTotalFrames;
    private int m_iFrameRate;
    private bool m_bLoop;

    private bool m_bIsPlaying = false;
    private float m_fPlayTimeStamp = 0.00f;
    private int m_iCurrentFrame = 0;

    public CM_GUITexture(string strName) : this(strName, 1, 1, false)
    {
    }

    public CM_GUITexture(string strName, int iTotalFrames, int iFrameRate, bool bLoop)
    {
        m_rTexture = Resources.Load(strName) as Texture2D;
        m_iTotalFrames = iTotalFrames;
        m_iFrameRate = iFrameRate;
        m_bLoop = bLoop;
    }

    public bool IsPlaying { get { return (m_bIsPlaying); } }

    public void Play()
    {
        m_bIsPlaying = true;
        m_fPlayTimeStamp = Time.time;
        m_iCurrentFrame = 0;
    }

    public void Stop()
    {
        m_bIsPlaying = false;
    }

    /// <summary>
    /// Moves to the frame of the time since Play, unless paused, and draws it at the position
    /// (its top left corner, or its centre when bCentered).
    /// </summary>
    public void UpdateAndDraw(Vector2 v2Position, bool bPaused = false, bool bCentered = false)
    {
        if (m_bIsPlaying && !bPaused)
        {
            int iFrame = (int)((Time.time - m_fPlayTimeStamp) * m_iFrameRate);
            if (iFrame >= m_iTotalFrames)
            {
                if (m_bLoop)
                {
                    iFrame %= m_iTotalFrames;
                }
                else
                {
                    iFrame = m_iTotalFrames - 1;
                    m_bIsPlaying = false;
                }
            }
            m_iCurrentFrame = iFrame;
        }

        float fFrameWidth = (float)m_rTexture.width / m_iTotalFrames;
        Rect rPosition = new Rect(v2Position.x, v2Position.y, fFrameWidth, m_rTexture.height);
        if (bCentered)
        {
            rPosition.x -= fFrameWidth / 2.00f;
            rPosition.y -= m_rTexture.height / 2.00f;
        }
        GUI.DrawTextureWithTexCoords(rPosition, m_rTexture, new Rect((float)m_iCurrentFrame / m_iTotalFrames, 0.00f, 1.00f / m_iTotalFrames, 1.00f));
    }
}
