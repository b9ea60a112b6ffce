/*
 * Checks the GameCircle, Chartboost and S Pen plug-ins against the device stubs. Each test builds
 * a plug-in, calls Awake itself, drives the plug-in and asserts on the console output captured by
 * Output or on the static state the stubs keep.
 */
using System.Collections.Generic;
using com.unity3d.player;
using Xunit;

public class GameCircleTests : TestHost
{
    [Fact]
    public void ScoresAndAchievementsReachTheServiceAndReportBack()
    {
        CM_GameCirclePlugin rGameCircle = new CM_GameCirclePlugin();
        string strOutput = Output(() =>
        {
            // Awake runs inside Output, so the authentication report is the first line captured.
            rGameCircle.Awake();
            rGameCircle.SubmitScore("stars", 14);
            rGameCircle.SubmitScore("stars", 9);
            rGameCircle.UpdateAchievementProgress("first_cup", 50.0f);
            rGameCircle.ShowAchievementsOverlay();
        });

        // The stub keeps the better of 14 and 9.
        Assert.Equal(14, AGSLeaderboardsClient.m_sdictBestScores["stars"]);
        Assert.Equal("CM_GameCirclePlugin.AutenticationReport() -> Authenticated!\n"
            + "CM_GameCirclePlugin.SubmitScoreReport() -> Score submission succeded!\n"
            + "CM_GameCirclePlugin.SubmitScoreReport() -> Score submission succeded!\n"
            + "CM_GameCirclePlugin.SubmitAchievementReport() -> Achievement submission succeded!\n"
            + "GameCircle -> achievements overlay:\n"
            + "    first_cup: 50%\n", strOutput);
    }

    [Fact]
    public void AnEmptyNameReportsTheServiceFailureUntilThePluginIsDestroyed()
    {
        CM_GameCirclePlugin rGameCircle = new CM_GameCirclePlugin();
        rGameCircle.Awake();
        Assert.Equal("CM_GameCirclePlugin.SubmitScoreReport() -> No leaderboard has an empty name\n"
            + "CM_GameCirclePlugin.SubmitAchievementReport() -> No achievement has an empty name\n", Output(() =>
        {
            rGameCircle.SubmitScore("", 5);
            rGameCircle.UpdateAchievementProgress("", 5.0f);
        }));

        // After OnDestroy, the same failing call prints nothing, so the plug-in no longer reports.
        rGameCircle.OnDestroy();
        Assert.Equal("", Output(() => rGameCircle.SubmitScore("", 5)));
    }
}

public class ChartboostTests : TestHost
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with an empty list and
    /// attaches its own handlers in the constructor.
    /// </summary>
    private List<string> m_lEvents = new List<string>();

    public ChartboostTests()
    {
        CM_ChartBoostWrapper.AddDidCacheInterstitialEvent(strLocation => m_lEvents.Add("cached"));
        CM_ChartBoostWrapper.AddDidFailToLoadInterstitialEvent(strLocation => m_lEvents.Add("failed"));
        CM_ChartBoostWrapper.AddDidShowInterstitialEvent(strLocation => m_lEvents.Add("shown"));
        CM_ChartBoostWrapper.AddDidFinishInterstitialEvent(strLocation => m_lEvents.Add("finished"));
    }

    [Fact]
    public void InterstitialIsCachedShownClosedAndTheNextCached()
    {
        CM_ChartBoostWrapper.Initialize();
        CM_ChartBoostWrapper.CacheInterstitial();
        Assert.True(CM_ChartBoostWrapper.HasCachedInterstitial());
        CM_ChartBoostWrapper.ShowInterstitial();
        ChartboostAndroid.closeInterstitial();

        // The close caches the next interstitial before the finish event, so it is still cached
        // afterwards.
        Assert.Equal(new string[] { "cached", "shown", "cached", "finished" }, m_lEvents);
        Assert.True(CM_ChartBoostWrapper.HasCachedInterstitial());
    }

    [Fact]
    public void CachingBeforeInitializeFailsToLoad()
    {
        // Before Initialize the load fails, and showing with nothing cached raises no event.
        CM_ChartBoostWrapper.CacheInterstitial();
        CM_ChartBoostWrapper.ShowInterstitial();

        Assert.Equal(new string[] { "failed" }, m_lEvents);
        Assert.False(CM_ChartBoostWrapper.HasCachedInterstitial());
    }
}

public class SPenTests : TestHost
{
    /// <summary>
    /// The device size and two pointers are set before Awake: id 7 at (100, 200) and id 8 at (300,
    /// 900).
    /// </summary>
    private CM_SPenPlugin CreateSPen(int iWidth, int iHeight)
    {
        UnityPlayerActivity.m_siScreenWidth = iWidth;
        UnityPlayerActivity.m_siScreenHeight = iHeight;
        UnityPlayerActivity.m_slPointers.Add(new UnityPlayerActivity.Pointer(7, 100.0f, 200.0f, 0.0f));
        UnityPlayerActivity.m_slPointers.Add(new UnityPlayerActivity.Pointer(8, 300.0f, 900.0f, 0.4f));
        CM_SPenPlugin rSPen = new CM_SPenPlugin();
        rSPen.Awake();
        return (rSPen);
    }

    [Fact]
    public void TouchesOfADeviceReportingNoSizeFollowTheHostOnA800x1280Screen()
    {
        CM_SPenPlugin rSPen = CreateSPen(0, 0);
        // Set after Awake yet reported, so the plug-in reads the ringer mode from the stub when
        // asked.
        UnityPlayerActivity.m_sbRingerModeNormal = false;

        Assert.Equal(800, rSPen.ScreenWidth);
        Assert.Equal(2, rSPen.PointerCount);
        Assert.Equal(8, rSPen.GetPointerId(1));
        Assert.Equal(300.0f, rSPen.GetX(1));
        // 1280 - 200 = 1080: with no reported size, y is flipped by the host screen height.
        Assert.Equal(1080.0f, rSPen.GetY(0));
        Assert.True(rSPen.IsStylusTouch);
        Assert.False(rSPen.isRingerModeNormal);
        // The stub counts every call; reading the count first keeps the check independent of
        // earlier tests.
        int iSCanvasCalls = UnityPlayerActivity.m_siSCanvasCalls;
        rSPen.goToSCanvas();
        Assert.Equal(iSCanvasCalls + 1, UnityPlayerActivity.m_siSCanvasCalls);
    }

    [Fact]
    public void ADeviceReportingItsSizeFlipsByItsHeightAndAFingerFirstIsNoStylus()
    {
        CM_SPenPlugin rSPen = CreateSPen(720, 1184);
        UnityPlayerActivity.m_slPointers.Reverse();

        Assert.Equal(720, rSPen.ScreenWidth);
        // After Reverse, pointer 7 is at index 1, and 1184 - 200 = 984.
        Assert.Equal(984.0f, rSPen.GetY(1));
        // The reverse after Awake changes the result, so the plug-in sees the pointer list as it
        // is when asked.
        Assert.False(rSPen.IsStylusTouch);
    }
}
