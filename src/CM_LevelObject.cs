using UnityEngine;

/// <summary>
/// File        :   CM_LevelObject.cs
/// Description :   An object placed in a level, and the mouse
/// </summary>
public class CM_LevelObject : MonoBehaviour
{
    public enum Type
    {
        TYPE_MOUSE
    }

    private Type m_eObjectType;

    public CM_LevelObject(Type eObjectType)
    {
        m_eObjectType = eObjectType;
    }

    public Type ObjectType { get { return (m_eObjectType); } }
}

public class CM_Rodent : CM_LevelObject
{
    public CM_Rodent() : base(Type.TYPE_MOUSE)
    {
    }
}
