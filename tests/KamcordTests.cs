/*
 * Checks that CM_KamcordPlugin turns recording on and off, and that the share view text, read back
 * from Kamcord.m_sstrShownView, holds every value the setters gave. Each test calls Awake first,
 * before any other call on the plugin.
 */
using Xunit;

public class KamcordTests : TestHost
{
    [Fact]
    public void RecordingStartsAndStops()
    {
        CM_KamcordPlugin rKamcord = new CM_KamcordPlugin();
        rKamcord.Awake();
        rKamcord.StartRecording();
        Assert.True(rKamcord.IsRecording());
        rKamcord.StopRecording();
        Assert.False(rKamcord.IsRecording());
    }

    [Fact]
    public void ShareViewCarriesWhatThePluginSet()
    {
        CM_KamcordPlugin rKamcord = new CM_KamcordPlugin();
        rKamcord.Awake();
        // Recording is started and stopped before the share settings are given, and the expected
        // view reports the video as recorded.
        rKamcord.StartRecording();
        rKamcord.StopRecording();
        rKamcord.SetLevelAndScore("LEVEL_W1_L2", 3);
        rKamcord.SetDefaultTitle("Title");
        rKamcord.SetDefaultEmailSubjectAndBody("Subject", "Body");
        rKamcord.SetTwitterDescription("Tweet");
        rKamcord.SetYouTubeSettings("Video", "tag1,tag2");
        rKamcord.SetFacebookSettings("FbTitle", "FbCaption", "FbDescription");
        rKamcord.ShowView();

        // Each setter adds one line, in the order of the calls above. The YouTube line names the
        // Games category and the Facebook line includes CM_GameConfig.FacebookAppId.
        Assert.Equal("Kamcord share view\n"
            + "    video: recorded\n"
            + "    level: LEVEL_W1_L2, score: 3\n"
            + "    title: Title\n"
            + "    e-mail: Subject / Body\n"
            + "    Twitter: Tweet\n"
            + "    YouTube (Games): Video [tag1,tag2]\n"
            + "    Facebook (app " + CM_GameConfig.FacebookAppId + "): FbTitle / FbCaption / FbDescription", Kamcord.m_sstrShownView);
    }
}
