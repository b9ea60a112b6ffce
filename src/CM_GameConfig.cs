/// <summary>
/// File        :   CM_GameConfig.cs
/// Description :   Keys of the outside services and the settings of this build
/// </summary>
public class CM_GameConfig
{
    // Placeholders: set the game's own keys here before a release build.
    public const string FlurryApiKey_Android = "FLURRY_ANDROID_KEY";
    public const string FlurryApiKey_AndroidFree = "FLURRY_ANDROID_FREE_KEY";
    public const string ChartBoostAppId = "CHARTBOOST_APP_ID";
    public const string ChartBoostAppSignature = "CHARTBOOST_APP_SIGNATURE";
    public const string FacebookAppId = "FACEBOOK_APP_ID";
    public const Kamcord.YouTubeVideoCategory KamcordYoutubeCategory = Kamcord.YouTubeVideoCategory.Games;

    private static CM_GameConfig m_rInstance = null;

    private bool m_bFreeVersion = false;
    private CM_Utils.PlatformFamily m_ePlatformFamily = CM_Utils.PlatformFamily.FAMILY_TOUCH;

    public static CM_GameConfig Instance()
    {
        if (m_rInstance == null)
        {
            m_rInstance = new CM_GameConfig();
        }
        return (m_rInstance);
    }

    public bool FreeVersion { get { return (m_bFreeVersion); } set { m_bFreeVersion = value; } }

    public CM_Utils.PlatformFamily PlatformFamily { get { return (m_ePlatformFamily); } set { m_ePlatformFamily = value; } }
}
