using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// File        :   CM_MessageHandler.cs
/// Description :   Receives the dispatched messages of one reader, step by step
/// </summary>
public class CM_MessageHandler
{
    /// <summary>
    /// Messages that arrived since the current step began; they become the next step's messages.
    /// </summary>
    private List<CM_Message> m_lInbox = new List<CM_Message>();

    private List<CM_Message> m_lStepMessages = new List<CM_Message>();

    /// <summary>
    /// Time.time of the current step; NaN until the first read, so that read always begins a step.
    /// </summary>
    private float m_fStepTime = float.NaN;

    public CM_MessageHandler()
    {
        CM_MessageDispatcher.Instance().AddHandler(this);
    }

    public void RemoveFromDispatcher()
    {
        CM_MessageDispatcher.Instance().RemoveHandler(this);
    }

    public void AddMessage(CM_Message rMessage)
    {
        m_lInbox.Add(rMessage);
    }

    /// <summary>
    /// Returns the message with that ID that arrived before this fixed step, else null. Reading
    /// does not consume: every read in the same step gives the same answer.
    /// </summary>
    public CM_Message ReceivedMessageWithID(MessageID eID)
    {
        if (Time.time != m_fStepTime)
        {
            m_fStepTime = Time.time;
            m_lStepMessages = m_lInbox;
            m_lInbox = new List<CM_Message>();
        }

        foreach (CM_Message rMessage in m_lStepMessages)
        {
            if (rMessage.m_eID == eID)
            {
                return (rMessage);
            }
        }
        return (null);
    }
}
