using UnityEngine;

/// <summary>
/// File        :   CM_PathManager.cs
/// Description :   The path the player draws, as a linked list of smell points, and the touch mode
/// </summary>
public class CM_PathManager
{
    public enum TouchMode
    {
        MODE_NONE,
        MODE_DRAWING_RIGHT,
        MODE_TRACING_RIGHT
    }

    private TouchMode m_eTouchState = TouchMode.MODE_NONE;
    private CM_SmellPoint m_rStartPoint = null;
    private CM_SmellPoint m_rEndPoint = null;

    public TouchMode TouchState { get { return (m_eTouchState); } set { m_eTouchState = value; } }

    public CM_SmellPoint StartPoint { get { return (m_rStartPoint); } }

    /// <summary>
    /// Adds a point at the end of the path.
    /// </summary>
    public void AddPoint(Vector3 v3Point)
    {
        CM_SmellPoint rPoint = new CM_SmellPoint(v3Point);
        if (m_rStartPoint == null)
        {
            m_rStartPoint = rPoint;
        }
        else
        {
            m_rEndPoint.Next = rPoint;
        }
        m_rEndPoint = rPoint;
    }
}

public class CM_SmellPoint
{
    private Vector3 m_v3Point;
    private CM_SmellPoint m_rNext = null;

    public CM_SmellPoint(Vector3 v3Point)
    {
        m_v3Point = v3Point;
    }

    public Vector3 Point { get { return (m_v3Point); } }

    public CM_SmellPoint Next { get { return (m_rNext); } set { m_rNext = value; } }
}
