using System;
using UnityEngine;

/// <summary>
/// File        :   CM_WorldDescriptor.cs
/// Description :   The grid of a level's world
/// </summary>
public class CM_WorldDescriptor
{
    private float m_fCellSize = 1.00f;

    /// <summary>
    /// The cell holding a world position: each axis floored by the cell size.
    /// </summary>
    public Vector3 GetCellFromWorldPosition(Vector3 v3Position)
    {
        return (new Vector3((float)Math.Floor(v3Position.x / m_fCellSize), (float)Math.Floor(v3Position.y / m_fCellSize), (float)Math.Floor(v3Position.z / m_fCellSize)));
    }
}
