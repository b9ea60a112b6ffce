using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// File        :   CM_Level.cs
/// Description :   A level being played: its phase, path, world, objects and tutorial
/// </summary>
public class CM_Level : MonoBehaviour
{
    public enum State
    {
        STATE_EDIT,
        STATE_RUN
    }

    private State m_eCurrentState = State.STATE_EDIT;

    private CM_PathManager m_rPathManager = new CM_PathManager();
    private CM_WorldDescriptor m_rWorldDescriptor = new CM_WorldDescriptor();
    private List<CM_LevelObject> m_lLevelObjects = new List<CM_LevelObject>();

    private CM_BaseLevelTutorial m_rTutorial = null;

    /// <summary>
    /// Setting the phase also tells the game: MSGID_GAME_START_EDIT_PHASE or
    /// MSGID_GAME_START_RUN_PHASE.
    /// </summary>
    public State CurrentState
    {
        get
        {
            return (m_eCurrentState);
        }
        set
        {
            m_eCurrentState = value;
            MessageID eID = (value == State.STATE_RUN) ? MessageID.MSGID_GAME_START_RUN_PHASE : MessageID.MSGID_GAME_START_EDIT_PHASE;
            CM_MessageDispatcher.Instance().SendMessage(new CM_Message(eID));
        }
    }

    public CM_PathManager PathManager { get { return (m_rPathManager); } }

    public CM_WorldDescriptor WorldDescriptor { get { return (m_rWorldDescriptor); } }

    public void Start()
    {
        m_rTutorial = new CM_BaseLevelTutorial(this);
    }

    public void OnDestroy()
    {
        // Unregisters the tutorial's handler so a destroyed level is no longer sent messages.
        m_rTutorial.MessageHandler.RemoveFromDispatcher();
    }

    public void FixedUpdate()
    {
        m_rTutorial.FixedUpdate();
    }

    public void Update()
    {
        m_rTutorial.Update();
    }

    public void OnGUI()
    {
        m_rTutorial.OnGUI();
    }

    public void AddLevelObject(CM_LevelObject rObject)
    {
        m_lLevelObjects.Add(rObject);
    }

    public List<CM_LevelObject> GetLevelObjectsWithType(CM_LevelObject.Type eType)
    {
        return (m_lLevelObjects.FindAll(rObject => rObject.ObjectType == eType));
    }
}
