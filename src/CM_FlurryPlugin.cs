/*
 * Reports gameplay and social analytics to Flurry by polling the shared message system in each
 * FixedUpdate and turning each message into a Flurry event through CM_FlurryWrapper. A level start
 * opens a timed event and stores the event base name, and the later end, stats and abandon
 * messages reuse that name, so a start must come before them for the names to match. The
 * Play-button counter is reset at level start and reported in both kinds of stats event. OnResume
 * and OnPause keep one Flurry session open at a time, guarded by m_bSessionStarted.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// File        :   CM_FlurryPlugin.cs
/// Description :   Flurry plugin to send events and metrics
/// </summary>
public class CM_FlurryPlugin : CM_BasePlugin
{
    /// <summary>
    /// True between a StartSession and its EndSession; it stops a second start, or an end with no
    /// open session.
    /// </summary>
    private bool m_bSessionStarted = false;

    private const string m_strLevelSessionSuffix = "_session";
    private const string m_strStatsSuffix = "_stats";
    /// <summary>
    /// Number of MSGID_GAME_START_RUN_PHASE messages since the last level start, sent as
    /// play_clicks.
    /// </summary>
    private int m_iPlayTimesPerLevel = 0;
    private const string m_strPlayClicks = "play_clicks";
    private const string m_strStarsCount = "stars_count";
    private const string m_strLevelTime = "level_time";
    private const string m_strTimeImproved = "time_improved";
    private const string m_strStarsImproved = "stars_improved";
    private const string m_strAbandon = "abandon";
    private const string m_strPlayCount = "play_count";
    private const string m_strAbandonCount = "abandon_count";
    private const string m_strLevelName = "level_name";

    /// <summary>
    /// Set at each level start; for example, world 3 level 7 gives "world_03_level_07". Until a
    /// start arrives it stays empty, so event names would be just "_session" or "_stats".
    /// </summary>
    private string m_strEventBaseName = string.Empty;

    /// <summary>
    /// Event names and parameter keys are sent to Flurry as these literal strings.
    /// </summary>
    private const string m_strFacebookButtonEventName = "facebook_button";
    private const string m_strFacebookLoginEventName = "facebook_login";
    private const string m_strFacebookSharingEventName = "facebook_sharing";
    private const string m_strFacebookButtonLogin = "login";
    private const string m_strFacebookButtonLogout = "logout";
    private const string m_strFacebookLoginSucced = "succeded";
    private const string m_strFacebookLoginFailed = "failed";

    private const string m_strKamcordSharingEventName = "kamcord_sharing";
    private const string m_strKamcordTitle = "message_title";
    private const string m_strKamcordDescription = "message_description";

    private const string m_strRatePromptEventName = "rating_prompt";
    private const string m_strRatePromptCount = "prompt_count";
    private const string m_strRatePromptButton = "prompt_button";

    /// <summary>
    /// Created in Awake; FixedUpdate reads every incoming message through it.
    /// </summary>
    private CM_MessageHandler m_rMessageHandler = null;

    private static CM_FlurryPlugin m_rPluginReference = null;

    public CM_MessageHandler MessageHandler { get { return (m_rMessageHandler); } }

    public void Awake()
    {
        m_rPluginReference = this;
        m_rMessageHandler = new CM_MessageHandler();
    }

    public void Start()
    {
        // Opens the session when the component starts; the guard in OnResume makes any later call
        // with a session already open do nothing.
        OnResume();
    }

    public void OnDestroy()
    {
        // Closes the session before the handler is detached from the dispatcher.
        OnPause();
        m_rMessageHandler.RemoveFromDispatcher();
    }

    public override void OnResume()
    {
        // Acts only when no session is open, so repeated resumes still start just one session.
        if (m_bSessionStarted == false)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin.OnResume() -> Starting session");
            }

            m_bSessionStarted = true;

            CM_FlurryWrapper.StartSession();
        }
    }

    public override void OnPause()
    {
        // Ends only an open session; a pause with none open does nothing.
        if (m_bSessionStarted == true)
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin.OnPause() -> Closing session");
            }

            m_bSessionStarted = false;

            CM_FlurryWrapper.EndSession();
       }
    }

    /// <summary>
    /// Each block below checks for its own message independently, so several events can be logged
    /// in one step, in the order written. A start and an end arriving together open and close the
    /// timed event in the same step.
    /// </summary>
    public void FixedUpdate()
    {
        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_START_LEVEL_SESSION) != null)
        {
            // ToString("D2") pads to at least two digits: 3 becomes "03", while 12 stays "12" and
            // 123 stays "123".
            m_strEventBaseName = "world_" + CM_AppDataManager.Instance().CurrentWorld.ToString("D2") + "_level_" + CM_AppDataManager.Instance().CurrentLevel.ToString("D2");
            string strEventName = m_strEventBaseName + m_strLevelSessionSuffix;

            // Incremented before the parameters are read, so play_count includes this start; a
            // first play reports 1.
            CM_AppDataManager.Instance().IncrementPlayCount (CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel);
            
            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            // Indexes CM_SceneData.m_WorldsLevelsData by the current world and level, so both must
            // be in range.
            dictParameters.Add(m_strLevelName, CM_SceneData.m_WorldsLevelsData[CM_AppDataManager.Instance().CurrentWorld][CM_AppDataManager.Instance().CurrentLevel].m_eLevelName.ToString());
            dictParameters.Add (m_strPlayCount, CM_AppDataManager.Instance().GetPlayCount(CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel).ToString());
            dictParameters.Add (m_strAbandonCount, CM_AppDataManager.Instance().GetAbandonCount(CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel).ToString());

            // Opened as a timed event, which the end and abandon block closes with EndTimedEvent
            // under the same name.
            CM_FlurryWrapper.LogTimedEvent(strEventName, dictParameters);

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> start " + strEventName + " timed event - played " + dictParameters[m_strPlayCount] + " times - abandoned " + dictParameters[m_strAbandonCount] + " times");
            }

            // Reset after the start is logged, so the Play presses are counted per level session.
            m_iPlayTimesPerLevel = 0;
        }

        // An abandon both closes the timed event here and logs the abandon stats below, in the
        // same step.
        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_END_LEVEL_SESSION) != null
            || MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_ABANDON_LEVEL_SESSION) != null)
        {
            // Built from the stored base name, not the current world and level, so it names the
            // event opened at the last start.
            string strEventName = m_strEventBaseName + m_strLevelSessionSuffix;

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> end " + strEventName + " timed event");
            }

            CM_FlurryWrapper.EndTimedEvent(strEventName);
        }

        // Counts Play presses; both stats blocks read this counter.
        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE) != null)
        {
            m_iPlayTimesPerLevel++;

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> Play button clicked " + m_iPlayTimesPerLevel + " times");
            }
        }

        // Completed-level stats: stars, time, cup status and star improvement come from
        // CM_AppDataManager for the current world and level, with abandon set to "false".
        if (MessageHandler.ReceivedMessageWithID (MessageID.MSGID_FLURRY_STATS_LEVEL_SESSION) != null)
        {
            string strEventName = m_strEventBaseName + m_strStatsSuffix;
            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            dictParameters.Add (m_strLevelName, CM_SceneData.m_WorldsLevelsData[CM_AppDataManager.Instance().CurrentWorld][CM_AppDataManager.Instance().CurrentLevel].m_eLevelName.ToString());
            dictParameters.Add(m_strPlayClicks, m_iPlayTimesPerLevel.ToString());
            dictParameters.Add(m_strStarsCount, CM_AppDataManager.Instance().GetLevelEarnedStars(CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel, false).ToString());
            dictParameters.Add(m_strLevelTime, CM_AppDataManager.Instance().GetCurrentLevelTime().ToString());
            // The time_improved key takes HasCup's result for the current level.
            dictParameters.Add(m_strTimeImproved, CM_AppDataManager.Instance().HasCup(CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel, false).ToString());
            dictParameters.Add(m_strStarsImproved, CM_AppDataManager.Instance().StarScoreImproved.ToString());
            dictParameters.Add(m_strAbandon, "false");

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + strEventName + ": " + dictParameters[m_strLevelName] + " - " + dictParameters[m_strPlayClicks] + " - " + dictParameters[m_strStarsCount] + " - " +
                    dictParameters[m_strLevelTime] + " - " + dictParameters[m_strTimeImproved] + " - " + dictParameters[m_strStarsImproved] + " - " + dictParameters[m_strAbandon]);
            }

            CM_FlurryWrapper.LogEvent(strEventName, dictParameters);
        }

        // Abandon stats share the _stats event name with completed runs but send -1 for stars and
        // time and false for both improvements; the abandon key tells the two apart.
        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_ABANDON_LEVEL_SESSION) != null)
        {
            string strEventName = m_strEventBaseName + m_strStatsSuffix;

            // Incremented after the last start already read abandon_count, so the new total is
            // reported at the next level start.
            CM_AppDataManager.Instance().IncrementAbandonCount(CM_AppDataManager.Instance().CurrentWorld, CM_AppDataManager.Instance().CurrentLevel);

            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            dictParameters.Add(m_strLevelName, CM_SceneData.m_WorldsLevelsData[CM_AppDataManager.Instance().CurrentWorld][CM_AppDataManager.Instance().CurrentLevel].m_eLevelName.ToString());
            dictParameters.Add(m_strPlayClicks, m_iPlayTimesPerLevel.ToString());
            dictParameters.Add(m_strStarsCount, "-1");
            dictParameters.Add(m_strLevelTime, "-1");
            dictParameters.Add(m_strTimeImproved, "false");
            dictParameters.Add(m_strStarsImproved, "false");
            dictParameters.Add(m_strAbandon, "true");
            
            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + strEventName + ": " + dictParameters[m_strLevelName] + " - " + dictParameters[m_strPlayClicks] + " - " + dictParameters[m_strStarsCount] + " - " +
                    dictParameters[m_strLevelTime] + " - " + dictParameters[m_strTimeImproved] + " - " + dictParameters[m_strStarsImproved] + " - " + dictParameters[m_strAbandon]);
            }

            CM_FlurryWrapper.LogEvent(strEventName, dictParameters);
        }

        // Success and failure are merged into one facebook_login event; if both messages arrive in
        // one step, both keys are "True".
        bool bFacebookLoginSucceded = false;
        bool bFacebookLoginFailed = false;

        if (MessageHandler.ReceivedMessageWithID (MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_SUCCEDED) != null)
            bFacebookLoginSucceded = true;

        if (MessageHandler.ReceivedMessageWithID (MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_FAILED) != null)
            bFacebookLoginFailed = true;

        if (bFacebookLoginSucceded == true || bFacebookLoginFailed == true)
        {
            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            // bool.ToString gives "True" or "False".
            dictParameters.Add(m_strFacebookLoginSucced, bFacebookLoginSucceded.ToString());
            dictParameters.Add(m_strFacebookLoginFailed, bFacebookLoginFailed.ToString());

            CM_FlurryWrapper.LogEvent(m_strFacebookLoginEventName, dictParameters);

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + m_strFacebookLoginEventName + ": " + dictParameters[m_strFacebookLoginSucced] + " - " + dictParameters[m_strFacebookLoginFailed]);
            }
        }

        // Login and logout presses are merged the same way, into one facebook_button event.
        bool bFacebookButtonLogin = false;
        bool bFacebookButtonLogout = false;

        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGIN) != null)
            bFacebookButtonLogin = true;

        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGOUT) != null)
            bFacebookButtonLogout = true;

        if (bFacebookButtonLogin == true || bFacebookButtonLogout == true)
        {
            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            dictParameters.Add(m_strFacebookButtonLogin, bFacebookButtonLogin.ToString());
            dictParameters.Add(m_strFacebookButtonLogout, bFacebookButtonLogout.ToString());

            CM_FlurryWrapper.LogEvent(m_strFacebookButtonEventName, dictParameters);

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + m_strFacebookButtonEventName + ": " + dictParameters[m_strFacebookButtonLogin] + " - " + dictParameters[m_strFacebookButtonLogout]);
            }
        }

        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_FACEBOOK_SHARING) != null)
        {
            // Sharing carries no parameters, so an empty dictionary is passed.
            Dictionary<string, string> dictParameters = new Dictionary<string, string>();

            CM_FlurryWrapper.LogEvent (m_strFacebookSharingEventName, dictParameters );

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + m_strFacebookSharingEventName);
            }
        }

        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_KAMCORD_SHARING) != null)
        {
            // The lookup is repeated to get the message itself. The cast requires every message
            // sent with this ID to be a CM_KamcordFlurryMessage, or it throws
            // InvalidCastException.
            CM_KamcordFlurryMessage rMessage = (CM_KamcordFlurryMessage)MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_KAMCORD_SHARING);

            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            dictParameters.Add(m_strKamcordTitle, rMessage.m_strTitle);
            dictParameters.Add(m_strKamcordDescription, rMessage.m_strDescription);

            CM_FlurryWrapper.LogEvent(m_strKamcordSharingEventName, dictParameters);

            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + m_strKamcordSharingEventName + ": " + dictParameters[m_strKamcordTitle] + " - " + dictParameters[m_strKamcordDescription]);
            }
        }

        if (MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_RATING_PROMPT) != null)
        {
            // Same pattern; the message must be a CM_RatingPromptFlurryMessage.
            CM_RatingPromptFlurryMessage rMessage = (CM_RatingPromptFlurryMessage)MessageHandler.ReceivedMessageWithID(MessageID.MSGID_FLURRY_RATING_PROMPT);

            Dictionary<string, string> dictParameters = new Dictionary<string, string>();
            dictParameters.Add(m_strRatePromptCount, rMessage.m_iPromptCount.ToString());
            dictParameters.Add(m_strRatePromptButton, rMessage.m_eButtonName.ToString());

            CM_FlurryWrapper.LogEvent(m_strRatePromptEventName, dictParameters);
        
            if (Debug.isDebugBuild)
            {
                Debug.Log("CM_FlurryPlugin -> " + m_strRatePromptEventName + ": " + dictParameters[m_strRatePromptCount] + " - " + dictParameters[m_strRatePromptButton]);
            }    
        }
    }

    /// <summary>
    /// Returns the instance that last ran Awake, or null before any has.
    /// </summary>
    public static CM_FlurryPlugin Instance() { return (m_rPluginReference); }
}
