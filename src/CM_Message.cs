/// <summary>
/// File        :   CM_Message.cs
/// Description :   A message of the game, and the messages that carry values to Flurry
/// </summary>
public class CM_Message
{
    public MessageID m_eID;

    public CM_Message(MessageID eID)
    {
        m_eID = eID;
    }
}

public class CM_KamcordFlurryMessage : CM_Message
{
    public string m_strTitle;
    public string m_strDescription;

    public CM_KamcordFlurryMessage(string strTitle, string strDescription) : base(MessageID.MSGID_FLURRY_KAMCORD_SHARING)
    {
        m_strTitle = strTitle;
        m_strDescription = strDescription;
    }
}

public class CM_RatingPromptFlurryMessage : CM_Message
{
    /// <summary>
    /// The buttons of the rating prompt.
    /// </summary>
    public enum ButtonName
    {
        BUTTON_RATE,
        BUTTON_LATER,
        BUTTON_NEVER
    }

    public int m_iPromptCount;
    public ButtonName m_eButtonName;

    public CM_RatingPromptFlurryMessage(int iPromptCount, ButtonName eButtonName) : base(MessageID.MSGID_FLURRY_RATING_PROMPT)
    {
        m_iPromptCount = iPromptCount;
        m_eButtonName = eButtonName;
    }
}
