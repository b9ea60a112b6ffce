/// <summary>
/// File        :   CM_FloatInterpolator.cs
/// Description :   Moves a float between two values over a span of time
/// </summary>
public class CM_IntMethod
{
    public enum InterpolatorType
    {
        /// <summary>
        /// The end value for the first half of the span, the start value from then on.
        /// </summary>
        IT_BLINK_AND_PAUSE
    }

    public enum Options
    {
        OPT_NONE
    }
}

public class CM_FloatInterpolator
{
    private CM_IntMethod.InterpolatorType m_eType;

    private float m_fFrom = 0.00f;
    private float m_fTo = 0.00f;
    private float m_fStartTime = 0.00f;
    private float m_fEndTime = 0.00f;

    private float m_fCurrentValue = 0.00f;
    private bool m_bFinished = true;

    public CM_FloatInterpolator(CM_IntMethod.InterpolatorType eType)
    {
        m_eType = eType;
    }

    public float CurrentValue { get { return (m_fCurrentValue); } }

    public bool Finished { get { return (m_bFinished); } }

    public void SetInterpolationValues(float fFrom, float fTo, float fStartTime, float fEndTime, CM_IntMethod.Options eOptions)
    {
        m_fFrom = fFrom;
        m_fTo = fTo;
        m_fStartTime = fStartTime;
        m_fEndTime = fEndTime;
        m_fCurrentValue = fFrom;
        m_bFinished = false;
    }

    public void Update(float fTime)
    {
        // IT_BLINK_AND_PAUSE, the only type: on for the first half of the span, off after it.
        bool bBlinkHalf = (fTime < m_fStartTime + (m_fEndTime - m_fStartTime) / 2.00f);
        m_fCurrentValue = bBlinkHalf ? m_fTo : m_fFrom;
        m_bFinished = (fTime >= m_fEndTime);
    }
}
