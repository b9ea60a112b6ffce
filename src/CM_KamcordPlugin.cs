/// <summary>
/// File        :   CM_KamcordPlugin.cs
/// Description :   Kamcord plugin to record videos
/// </summary>
public class CM_KamcordPlugin : CM_BasePlugin
{
    /// <summary>
    /// Static so Instance() can find the component; the last one to run Awake replaces any earlier
    /// one.
    /// </summary>
    private static CM_KamcordPlugin m_rPluginReference = null;

    public void Awake()
    {
        m_rPluginReference = this;
        // Both setup calls run in Awake before any recording call, so sharing settings exist from
        // the start.
        CM_KamcordWrapper.SetFacebookAppID();
        CM_KamcordWrapper.SetYouTubeVideoCategory(CM_GameConfig.KamcordYoutubeCategory);
    }

    /// <summary>
    /// Starts the Kamcord recording.
    /// </summary>
    public void StartRecording()
    {
        CM_KamcordWrapper.StartRecording();
    }

    /// <summary>
    /// Stops the Kamcord recording
    /// </summary>
    public void StopRecording()
    {
        CM_KamcordWrapper.StopRecording();
    }

    /// <summary>
    /// Determines whether this instance is recording.
    /// </summary>
    /// <returns><c>true</c> if this instance is recording; otherwise, <c>false</c>.</returns>
    public bool IsRecording()
    {
        return (CM_KamcordWrapper.IsRecording());
    }

    /// <summary>
    /// Sets the level name and global score.
    /// </summary>
    /// <param name="strLevel">Level name.</param>
    /// <param name="iScore">Levels score.</param>
    public void SetLevelAndScore(string strLevel, int iScore)
    {
        CM_KamcordWrapper.SetLevelAndScore(strLevel, iScore);
    }

    /// <summary>
    /// Sets the Kamcord default title.
    /// </summary>
    /// <param name="strDefaultTitle">Default title.</param>
    public void SetDefaultTitle(string strDefaultTitle)
    {
        CM_KamcordWrapper.SetDefaultTitle(strDefaultTitle);
    }

    /// <summary>
    /// Sets the default e-mail subject and body for when the user is sharing the video via email.
    /// </summary>
    /// <param name="strDefaultMailSubject">Default mail subject.</param>
    /// <param name="strDefaultMailbody">Default mail body.</param>
    public void SetDefaultEmailSubjectAndBody(string strDefaultMailSubject, string strDefaultMailbody)
    {
        CM_KamcordWrapper.SetDefaultEmailSubjectAndBody(strDefaultMailSubject, strDefaultMailbody);
    }

    /// <summary>
    /// Sets the default Twitter description for when the user is sharing the video via Twitter.
    /// </summary>
    /// <param name="strTwitterDescription">Default twitter description.</param>
    public void SetTwitterDescription(string strTwitterDescription)
    {
        CM_KamcordWrapper.SetTwitterDescription(strTwitterDescription);
    }

    /// <summary>
    /// Sets YouTube settings.
    /// </summary>
    /// <param name="strYoutubeDescription">Youtube description.</param>
    /// <param name="strYoutubeTags">Youtube tags.</param>
    public void SetYouTubeSettings(string strYoutubeDescription, string strYoutubeTags)
    {
        CM_KamcordWrapper.SetYouTubeSettings(strYoutubeDescription, strYoutubeTags);
    }

    /// <summary>
    /// Sets the default Facebook settings.
    /// These settings are used when the user is sharing the video via Facebook.
    /// </summary>
    /// <param name="strFacebookTitle">Facebook title.</param>
    /// <param name="strFacebookCaption">Facebook caption.</param>
    /// <param name="strFacebookDescription">Facebook description.</param>
    public void SetFacebookSettings(string strFacebookTitle, string strFacebookCaption, string strFacebookDescription)
    {
        CM_KamcordWrapper.SetFacebookSettings(strFacebookTitle, strFacebookCaption, strFacebookDescription);
    }

    /// <summary>
    /// Shows the Kamcord view when it's ready
    /// </summary>
    public void ShowView()
    {
        CM_KamcordWrapper.ShowView();
    }

    /// <summary>
    /// Returns null until an instance has run Awake.
    /// </summary>
    public static CM_KamcordPlugin Instance() { return (m_rPluginReference); }
}
