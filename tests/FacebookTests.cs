/*
 * Checks the Facebook plug-in's login, logout, publishing and achievement posts, and the Flurry
 * events its messages cause. The constructor wakes a Flurry and a Facebook plug-in and records
 * world 0, level 1 as 3 stars in 12.5 s. FlurryEvents passes one frame time and the Flurry plug-in
 * to Run, so the messages sent so far are handled, then returns the logged calls.
 */
using System.Collections.Generic;
using Prime31;
using Xunit;

public class FacebookTests : TestHost
{
    private CM_FlurryPlugin m_rFlurry = new CM_FlurryPlugin();
    private CM_FacebookPlugin m_rFacebook = new CM_FacebookPlugin();

    public FacebookTests()
    {
        m_rFlurry.Awake();
        m_rFacebook.Awake();
        CM_AppDataManager.Instance().CurrentWorld = 0;
        CM_AppDataManager.Instance().CurrentLevel = 1;
        CM_AppDataManager.Instance().SetLevelResult(0, 1, 3, 12.5f, false);
    }

    /// <summary>
    /// The Flurry events of the messages the Facebook plug-in sent.
    /// </summary>
    private List<string> FlurryEvents()
    {
        Run(m_fFrameTime, m_rFlurry);
        return (FlurryCalls());
    }

    [Fact]
    public void ToggleLogsInThenOutWithTheirFlurryEvents()
    {
        m_rFacebook.ToggleFacebookUse();
        Assert.True(CM_FacebookWrapper.IsSessionValid());
        // A login gives two events (its result and the button), and a logout only the button
        // event.
        Assert.Equal(new string[] { "event facebook_login succeded=True failed=False", "event facebook_button login=True logout=False" }, FlurryEvents());

        m_rFacebook.ToggleFacebookUse();
        Assert.False(CM_FacebookWrapper.IsSessionValid());
        Assert.Equal(new string[] { "event facebook_button login=False logout=True" }, FlurryEvents());
    }

    [Fact]
    public void CancelledLoginLogsTheFailure()
    {
        FacebookAndroid.m_sbUserCancels = true;
        m_rFacebook.LoginToFacebook();
        Assert.False(CM_FacebookWrapper.IsSessionValid());
        Assert.Equal(new string[] { "event facebook_login succeded=False failed=True", "event facebook_button login=True logout=False" }, FlurryEvents());
    }

    [Fact]
    public void PublishingWithoutThePermissionAsksForItThenPostsTheLevel()
    {
        m_rFacebook.LoginToFacebook();
        // Drains the login events so the last assert sees only the sharing event.
        FlurryEvents();

        m_rFacebook.PublishLevelScoreAndTime("Message", "Caption");

        Assert.Contains("publish_actions", CM_FacebookWrapper.GetSessionPermissions());
        Facebook.Post rPost = Assert.Single(Facebook.m_slPosts);
        Assert.Equal("me/feed", rPost.m_strPath);
        // The permission had to be asked first, so the message is empty; the name and description
        // come from world 0, level 1 and its 3 stars in 12.5 s.
        Assert.Equal("", rPost.m_dictParameters["message"]);
        Assert.Equal("LEVEL_W1_L2", rPost.m_dictParameters["name"]);
        Assert.Equal("Stars: 3 - Time: 12.5", rPost.m_dictParameters["description"]);
        Assert.Equal(new string[] { "event facebook_sharing" }, FlurryEvents());
    }

    [Fact]
    public void PublishingWithThePermissionPostsAtOnce()
    {
        m_rFacebook.LoginToFacebook();
        CM_FacebookWrapper.AskForWritePermissions();
        // Empties the post list, so the single-post check counts only the publish below.
        Facebook.m_slPosts.Clear();

        m_rFacebook.PublishLevelScoreAndTime("Message", "Caption");

        Facebook.Post rPost = Assert.Single(Facebook.m_slPosts);
        Assert.Equal("Message", rPost.m_dictParameters["message"]);
        Assert.Equal("Caption", rPost.m_dictParameters["caption"]);
    }

    [Fact]
    public void OnlyACompletedAchievementIsPosted()
    {
        m_rFacebook.LoginToFacebook();
        // A status below 100 posts nothing.
        m_rFacebook.ReportAchievementStatus(Achievements.ACHIEVEMENT_PLACEHOLDER, 99.0);
        Assert.Empty(Facebook.m_slPosts);

        m_rFacebook.ReportAchievementStatus(Achievements.ACHIEVEMENT_PLACEHOLDER, 100.0);
        Facebook.Post rPost = Assert.Single(Facebook.m_slPosts);
        Assert.Equal("me/achievements", rPost.m_strPath);
        Assert.Equal("ACHIEVEMENT_PLACEHOLDER", rPost.m_dictParameters["achievement"]);
    }
}
