/// <summary>
/// File    :   CM_KamcordWrapper.cs
/// Purpose :   Wraps Kamcord functionality into a static
///             class for simpler access
/// </summary>
public class CM_KamcordWrapper
{
    /// <summary>
    /// Sets the facebook app ID to access the publishing API.
    /// </summary>
    public static void SetFacebookAppID()
    {
        Kamcord.SetFacebookAppID(CM_GameConfig.FacebookAppId);
    }

    /// <summary>
    /// Sets the YouTube video's category.
    /// </summary>
    /// <param name="eCategory">Kamcord Youtube category.</param>
    public static void SetYouTubeVideoCategory(Kamcord.YouTubeVideoCategory eCategory)
    {
        Kamcord.SetYouTubeVideoCategory(eCategory);
    }
    /// <summary>
    /// Starts the video recording.
    /// </summary>
    public static void StartRecording()
    {
        Kamcord.StartRecording();
    }

    /// <summary>
    /// Pauses the recording. Use when your game or app is backgrounded.
    /// </summary>
    public static void StopRecording()
    {
        Kamcord.StopRecording();
    }

    /// <summary>
    /// Determines whether this instance is recording.
    /// </summary>
    /// <returns><c>true</c> if this instance is recording; otherwise, <c>false</c>.</returns>
    public static bool IsRecording()
    {
        return (Kamcord.IsRecording());
    }

    /// <summary>
    /// Sets the level name and global score. These values will be shown in the recording view.
    /// </summary>
    /// <param name="strLevel">Level name.</param>
    /// <param name="iScore">Levels score.</param>
    public static void SetLevelAndScore(string strLevel, int iScore)
    {
        Kamcord.SetLevelAndScore(strLevel, iScore);
    }

    /// <summary>
    /// Sets the default title for when the user is sharing the video via all platforms.
    /// </summary>
    /// <param name="strDefaultTitle">Default title.</param>
    public static void SetDefaultTitle(string strDefaultTitle)
    {
        Kamcord.SetDefaultTitle(strDefaultTitle);
    }

    /// <summary>
    /// Sets the default e-mail subject and body for when the user is sharing the video via email.
    /// </summary>
    /// <param name="strDefaultMailSubject">Default mail subject.</param>
    /// <param name="strDefaultMailbody">Default mail body.</param>
    public static void SetDefaultEmailSubjectAndBody(string strDefaultMailSubject, string strDefaultMailbody)
    {
        Kamcord.SetDefaultEmailSubjectAndBody(strDefaultMailSubject, strDefaultMailbody);
    }

    /// <summary>
    /// Sets the default Twitter description for when the user is sharing the video via Twitter.
    /// </summary>
    /// <param name="strTwitterDescription">Default twitter description.</param>
    public static void SetTwitterDescription(string strTwitterDescription)
    {
        Kamcord.SetDefaultTwitterDescription(strTwitterDescription);
    }

    /// <summary>
    /// Sets the description and tags for when the user is sharing the video via YouTube.
    /// </summary>
    /// <param name="strYoutubeDescription">Youtube description.</param>
    /// <param name="strYoutubeTags">Youtube tags.</param>
    public static void SetYouTubeSettings(string strYoutubeDescription, string strYoutubeTags)
    {
        Kamcord.SetYouTubeSettings(strYoutubeDescription, strYoutubeTags);
    }

    /// <summary>
    /// Sets the default Facebook settings.
    /// These settings are used when the user is sharing the video via Facebook.
    /// </summary>
    /// <param name="strFacebookTitle">Facebook title.</param>
    /// <param name="strFacebookCaption">Facebook caption.</param>
    /// <param name="strFacebookDescription">Facebook description.</param>
    public static void SetFacebookSettings(string strFacebookTitle, string strFacebookCaption, string strFacebookDescription)
    {
        Kamcord.SetFacebookSettings(strFacebookTitle, strFacebookCaption, strFacebookDescription);
    }

    /// <summary>
    /// Shows the Kamcord view when it's ready.
    /// </summary>
    public static void ShowView()
    {
        Kamcord.ShowView();
    }
}
