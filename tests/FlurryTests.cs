/*
 * Checks the Flurry plug-in against the Flurry stub: its app session over start, pause, resume and
 * destroy, the key it uses, level-session timed events and stats, the social events, and the
 * message handler's rule for when a message is seen. Tests send messages through the dispatcher,
 * run the plug-in with Run for a frame time, and compare FlurryCalls(), which returns the calls
 * logged since the previous read.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FlurryTests : TestHost
{
    private CM_FlurryPlugin CreateFlurry()
    {
        CM_FlurryPlugin rFlurry = new CM_FlurryPlugin();
        rFlurry.Awake();
        rFlurry.Start();
        return (rFlurry);
    }

    [Fact]
    public void SessionOpensOnStartClosesOncePerPauseReopensOnResumeAndEndsOnDestroy()
    {
        CM_FlurryPlugin rFlurry = CreateFlurry();
        rFlurry.OnApplicationPause(true);
        // The repeated pause and resume are ignored: the expected list has one end per pause and
        // one start per resume.
        rFlurry.OnApplicationPause(true);
        rFlurry.OnApplicationPause(false);
        rFlurry.OnApplicationPause(false);
        rFlurry.OnDestroy();

        Assert.Equal(new string[] { "startSession FLURRY_ANDROID_KEY", "endSession FLURRY_ANDROID_KEY", "startSession FLURRY_ANDROID_KEY", "endSession FLURRY_ANDROID_KEY" }, FlurryCalls());

        // Destroyed, the plug-in has left the dispatcher.
        Send(MessageID.MSGID_FLURRY_FACEBOOK_SHARING);
        // Nothing is logged, because the destroyed plug-in no longer receives the message.
        Run(m_fFrameTime, rFlurry);
        Assert.Empty(FlurryCalls());
    }

    [Fact]
    public void FreeVersionOpensItsSessionWithTheFreeKey()
    {
        // Set before the plug-in is created and started.
        CM_GameConfig.Instance().FreeVersion = true;
        CreateFlurry();
        Assert.Equal(CM_GameConfig.FlurryApiKey_AndroidFree, FlurryAndroid.m_sstrSessionKey);
    }

    [Fact]
    public void LevelSessionLogsItsTimedEventStatsAndAbandon()
    {
        CM_FlurryPlugin rFlurry = CreateFlurry();
        CM_AppDataManager.Instance().CurrentWorld = 1;
        CM_AppDataManager.Instance().CurrentLevel = 2;
        CM_Level rLevel = new CM_Level();
        rLevel.Start();
        // Discards the startSession call, so the asserts below see only level events.
        FlurryCalls();

        Send(MessageID.MSGID_FLURRY_START_LEVEL_SESSION);
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Run(m_fFrameTime, rFlurry);
        Send(MessageID.MSGID_GAME_START_RUN_PHASE);
        Run(m_fFrameTime, rFlurry);
        CM_AppDataManager.Instance().SetLevelResult(1, 2, 2, 41.5f, true);
        Send(MessageID.MSGID_FLURRY_STATS_LEVEL_SESSION);
        Run(m_fFrameTime, rFlurry);
        Send(MessageID.MSGID_FLURRY_END_LEVEL_SESSION);
        Run(m_fFrameTime, rFlurry);
        // The first play gives play_count=1, and a first result counts as an improvement of both
        // time and stars.
        Assert.Equal(new string[]
        {
            "timedEvent world_01_level_02_session level_name=LEVEL_W2_L3 play_count=1 abandon_count=0",
            "event world_01_level_02_stats level_name=LEVEL_W2_L3 play_clicks=2 stars_count=2 level_time=41.5 time_improved=True stars_improved=True abandon=false",
            "endTimedEvent world_01_level_02_session"
        }, FlurryCalls());

        Send(MessageID.MSGID_FLURRY_START_LEVEL_SESSION);
        Run(m_fFrameTime, rFlurry);
        Send(MessageID.MSGID_FLURRY_ABANDON_LEVEL_SESSION);
        Run(m_fFrameTime, rFlurry);
        Send(MessageID.MSGID_FLURRY_START_LEVEL_SESSION);
        Run(m_fFrameTime, rFlurry);
        // The abandon ends the timed event and logs stats with -1 for stars and time, and the next
        // start counts play_count=3 and abandon_count=1.
        Assert.Equal(new string[]
        {
            "timedEvent world_01_level_02_session level_name=LEVEL_W2_L3 play_count=2 abandon_count=0",
            "endTimedEvent world_01_level_02_session",
            "event world_01_level_02_stats level_name=LEVEL_W2_L3 play_clicks=0 stars_count=-1 level_time=-1 time_improved=false stars_improved=false abandon=true",
            "timedEvent world_01_level_02_session level_name=LEVEL_W2_L3 play_count=3 abandon_count=1"
        }, FlurryCalls());
    }

    [Fact]
    public void SocialMessagesLogTheirEventsWithTheValuesSentInOneStepOnly()
    {
        CM_FlurryPlugin rFlurry = CreateFlurry();
        FlurryCalls();

        Send(MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_SUCCEDED);
        Send(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGOUT);
        Send(MessageID.MSGID_FLURRY_FACEBOOK_SHARING);
        CM_MessageDispatcher.Instance().SendMessage(new CM_KamcordFlurryMessage("My run", "Level cleared"));
        CM_MessageDispatcher.Instance().SendMessage(new CM_RatingPromptFlurryMessage(3, CM_RatingPromptFlurryMessage.ButtonName.BUTTON_NEVER));
        // Two frame times pass, yet each event appears once, so a message is handled in one step
        // only.
        Run(2 * m_fFrameTime, rFlurry);
        Send(MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_FAILED);
        Send(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGIN);
        Run(m_fFrameTime, rFlurry);

        Assert.Equal(new string[]
        {
            "event facebook_login succeded=True failed=False",
            "event facebook_button login=False logout=True",
            "event facebook_sharing",
            "event kamcord_sharing message_title=My run message_description=Level cleared",
            "event rating_prompt prompt_count=3 prompt_button=BUTTON_NEVER",
            "event facebook_login succeded=False failed=True",
            "event facebook_button login=True logout=False"
        }, FlurryCalls());
    }

    [Fact]
    public void EveryHandlerSeesAMessageInTheNextStepOnly()
    {
        // The handlers receive the message without being given to AddHandler here.
        CM_MessageHandler rFirst = new CM_MessageHandler();
        CM_MessageHandler rSecond = new CM_MessageHandler();
        CM_Message rMessage = new CM_Message(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE);
        CM_MessageDispatcher.Instance().SendMessage(rMessage);

        Time.time = 1.00f;
        // At Time.time 1.00 this read begins rFirst's step, and a message stays readable for the
        // whole step.
        Assert.Same(rMessage, rFirst.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE));
        Assert.Same(rMessage, rFirst.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE));
        Assert.Null(rFirst.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE));
        // Sent after the first handler's step began: it sees it in its next step; the second
        // handler, whose step begins now, in this one.
        Send(MessageID.MSGID_GAME_START_RUN_PHASE);
        Assert.Null(rFirst.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE));
        Assert.Same(rMessage, rSecond.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE));
        Assert.NotNull(rSecond.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE));

        // A new time begins new steps, so messages from the previous step are gone for both
        // handlers.
        Time.time = 1.02f;
        Assert.Null(rFirst.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE));
        Assert.NotNull(rFirst.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE));
        Assert.Null(rSecond.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE));
        Assert.Null(rSecond.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE));
    }
}
