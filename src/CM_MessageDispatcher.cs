/*
 * A lazily created singleton that passes every sent message to each registered handler's
 * AddMessage, in registration order. It does not read messages itself, so when a handler sees a
 * message is up to that handler.
 */
using System.Collections.Generic;

/// <summary>
/// File        :   CM_MessageDispatcher.cs
/// Description :   Hands each message sent to every registered handler
/// </summary>
public class CM_MessageDispatcher
{
    private static CM_MessageDispatcher m_rInstance = null;

    private List<CM_MessageHandler> m_lHandlers = new List<CM_MessageHandler>();

    public static CM_MessageDispatcher Instance()
    {
        if (m_rInstance == null)
        {
            m_rInstance = new CM_MessageDispatcher();
        }
        return (m_rInstance);
    }

    public void AddHandler(CM_MessageHandler rHandler)
    {
        m_lHandlers.Add(rHandler);
    }

    public void RemoveHandler(CM_MessageHandler rHandler)
    {
        m_lHandlers.Remove(rHandler);
    }

    public void SendMessage(CM_Message rMessage)
    {
        foreach (CM_MessageHandler rHandler in m_lHandlers)
        {
            rHandler.AddMessage(rMessage);
        }
    }
}
