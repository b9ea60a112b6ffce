// Stand-in for the Kamcord video SDK (the static calls of class Kamcord; its enums are in
// src/Kamcord.cs): there is no recorder here, so recording is a flag, and ShowView shows the share
// view as text, with what was set and whether a video was recorded.
public partial class Kamcord
{
    private static bool m_sbRecording = false;
    private static bool m_sbVideoRecorded = false;

    private static string m_sstrFacebookAppID;
    private static YouTubeVideoCategory m_seYouTubeCategory;
    private static string m_sstrLevel;
    private static int m_siScore;
    private static string m_sstrDefaultTitle;
    private static string m_sstrEmailSubject;
    private static string m_sstrEmailBody;
    private static string m_sstrTwitterDescription;
    private static string m_sstrYouTubeDescription;
    private static string m_sstrYouTubeTags;
    private static string m_sstrFacebookTitle;
    private static string m_sstrFacebookCaption;
    private static string m_sstrFacebookDescription;

    /// <summary>
    /// The share view that ShowView last showed; null before.
    /// </summary>
    public static string m_sstrShownView = null;

    public static void SetFacebookAppID(string strAppID) { m_sstrFacebookAppID = strAppID; }
    public static void SetYouTubeVideoCategory(YouTubeVideoCategory eCategory) { m_seYouTubeCategory = eCategory; }

    public static void StartRecording()
    {
        m_sbRecording = true;
    }

    public static void StopRecording()
    {
        m_sbVideoRecorded |= m_sbRecording;
        m_sbRecording = false;
    }

    public static bool IsRecording() { return (m_sbRecording); }

    public static void SetLevelAndScore(string strLevel, int iScore) { m_sstrLevel = strLevel; m_siScore = iScore; }
    public static void SetDefaultTitle(string strTitle) { m_sstrDefaultTitle = strTitle; }
    public static void SetDefaultEmailSubjectAndBody(string strSubject, string strBody) { m_sstrEmailSubject = strSubject; m_sstrEmailBody = strBody; }
    public static void SetDefaultTwitterDescription(string strDescription) { m_sstrTwitterDescription = strDescription; }
    public static void SetYouTubeSettings(string strDescription, string strTags) { m_sstrYouTubeDescription = strDescription; m_sstrYouTubeTags = strTags; }

    public static void SetFacebookSettings(string strTitle, string strCaption, string strDescription)
    {
        m_sstrFacebookTitle = strTitle;
        m_sstrFacebookCaption = strCaption;
        m_sstrFacebookDescription = strDescription;
    }

    public static void ShowView()
    {
        m_sstrShownView = "Kamcord share view\n"
            + "    video: " + (m_sbVideoRecorded ? "recorded" : "none") + "\n"
            + "    level: " + m_sstrLevel + ", score: " + m_siScore + "\n"
            + "    title: " + m_sstrDefaultTitle + "\n"
            + "    e-mail: " + m_sstrEmailSubject + " / " + m_sstrEmailBody + "\n"
            + "    Twitter: " + m_sstrTwitterDescription + "\n"
            + "    YouTube (" + m_seYouTubeCategory + "): " + m_sstrYouTubeDescription + " [" + m_sstrYouTubeTags + "]\n"
            + "    Facebook (app " + m_sstrFacebookAppID + "): " + m_sstrFacebookTitle + " / " + m_sstrFacebookCaption + " / " + m_sstrFacebookDescription;
        // The text also goes to the console; the Kamcord SDK instead opens its own share screen on
        // the device, where the player can watch and post the recorded video.
        System.Console.WriteLine(m_sstrShownView);
    }
}
