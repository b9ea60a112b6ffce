/*
 * Connects the game to Facebook through CM_FacebookWrapper. Awake initializes the SDK and
 * subscribes this component's callbacks, and OnDestroy unsubscribes them and detaches the message
 * handler. Login, logout and sharing actions also post Flurry-tagged messages to
 * CM_MessageDispatcher so the analytics plugin can count them. Posting a level result needs the
 * publish_actions permission; when it is missing the post is replaced by a permission prompt, and
 * the ReauthorizationSucceededEvent callback runs the post again. Achievement and feed posts go
 * straight to Facebook.graphRequest and report back through CompletionHandler, which only logs in
 * debug builds.
 */
using System.Collections.Generic;
using Prime31;

/// <summary>
/// The game's Facebook achievements.
/// </summary>
public enum Achievements
{
    /// <summary>
    /// The only member; ReportAchievementStatus sends its ToString() name,
    /// "ACHIEVEMENT_PLACEHOLDER", as the achievement value.
    /// </summary>
    ACHIEVEMENT_PLACEHOLDER
}

/// <summary>
/// File        :   CM_FacebookPlugin.cs
/// Description :   Manage Facebook actions
/// </summary>
public class CM_FacebookPlugin : CM_BasePlugin
{
    /// <summary>
    /// Created in Awake, so MessageHandler returns null until then; OnDestroy detaches it from the
    /// dispatcher.
    /// </summary>
    private CM_MessageHandler m_rMessageHandler = null;

    /// <summary>
    /// Set by Awake; with more than one instance, Instance() returns whichever woke last.
    /// </summary>
    private static CM_FacebookPlugin m_rPluginReference = null;

    public CM_MessageHandler MessageHandler { get { return (m_rMessageHandler); } }

    public void Awake()
    {
        m_rPluginReference = this;
        m_rMessageHandler = new CM_MessageHandler();

        // The SDK is initialized before EnableListener attaches the callbacks.
        CM_FacebookWrapper.Init();
        EnableListener();
    }

    public void OnDestroy()
    {
        DisableListener();
        m_rMessageHandler.RemoveFromDispatcher();
    }

    /// <summary>
    /// Each handler added here has a matching removal in DisableListener; keep the two lists in
    /// step when adding a callback, or a destroyed component stays attached to the static
    /// FacebookManager events.
    /// </summary>
    private void EnableListener()
    {
        CM_FacebookWrapper.AddSessionOpenedEvent(SessionOpenedEvent);
        CM_FacebookWrapper.AddLoginFailedEvent(LoginFailedEvent);
        CM_FacebookWrapper.AddDialogCompletedEvent(DialogCompletedEvent);
        CM_FacebookWrapper.AddDialogFailedEvent(DialogFailedEvent);
        CM_FacebookWrapper.AddGraphRequestCompletedEvent(GraphRequestCompletedEvent);
        CM_FacebookWrapper.AddFacebookCustomRequestFailed(FacebookCustomRequestFailed);
        CM_FacebookWrapper.AddFacebookComposerCompletedEvent(FacebookComposerCompletedEvent);
        CM_FacebookWrapper.AddReauthorizationSucceededEvent(ReauthorizationSucceededEvent);
        CM_FacebookWrapper.AddReauthorizationFailedEvent(ReauthorizationFailedEvent);
    }

    private void DisableListener()
    {
        CM_FacebookWrapper.RemoveSessionOpenedEvent(SessionOpenedEvent);
        CM_FacebookWrapper.RemoveLoginFailedEvent(LoginFailedEvent);
        CM_FacebookWrapper.RemoveDialogCompletedEvent(DialogCompletedEvent);
        CM_FacebookWrapper.RemoveDialogFailedEvent(DialogFailedEvent);
        CM_FacebookWrapper.RemoveGraphRequestCompletedEvent(GraphRequestCompletedEvent);
        CM_FacebookWrapper.RemoveFacebookCustomRequestFailed(FacebookCustomRequestFailed);
        CM_FacebookWrapper.RemoveFacebookComposerCompletedEvent(FacebookComposerCompletedEvent);
        CM_FacebookWrapper.RemoveReauthorizationSucceededEvent(ReauthorizationSucceededEvent);
        CM_FacebookWrapper.RemoveReauthorizationFailedEvent(ReauthorizationFailedEvent);
    }

    /// <summary>
    /// Chooses by session state: a valid session logs out, and anything else starts a login.
    /// </summary>
    public void ToggleFacebookUse()
    {
        if (CM_FacebookWrapper.IsSessionValid())
        {
            LogoutFromFacebook();
        }
        else
        {
            LoginToFacebook();
        }
    }

    public void LoginToFacebook()
    {
        // The analytics message is sent before the login request, so it counts button presses, not
        // successful logins; the outcome is reported separately by SessionOpenedEvent and
        // LoginFailedEvent.
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGIN));
        // Asks only for public_profile; publish rights are requested later, by
        // PublishLevelScoreAndTime.
        CM_FacebookWrapper.LoginWithReadPermissions();
    }

    public void LogoutFromFacebook()
    {
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(MessageID.MSGID_FLURRY_FACEBOOK_BUTTON_LOGOUT));
        CM_FacebookWrapper.Logout();
    }

    bool HasPublishingPermissions()
    {
        // List<object>.Contains compares each element with Equals, so a stored "publish_actions"
        // string matches by value.
        return (CM_FacebookWrapper.GetSessionPermissions().Contains("publish_actions"));
    }

    public void ReportAchievementStatus(Achievements eAchievementId, double dProgress)
    {
        // Nothing is sent below 100. For example, progress 99.9 is dropped, and 100.0 posts the
        // achievement on that call.
        if (dProgress >= 100.0)
        {
            Dictionary<string, object> dictParameters = new Dictionary<string, object>();
            dictParameters.Add("achievement", eAchievementId.ToString());

            Facebook.graphRequest("me/achievements", "POST", dictParameters, CompletionHandler);
        }
    }

    /// <summary>
    /// A null strError is logged as Done, and anything else as an error; rResult is not read.
    /// </summary>
    public void CompletionHandler(string strError, object rResult)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.CompletionHandler() -> " + (strError != null ? "Error: " + strError : "Done"));
        }
    }

    /// <summary>
    /// Builds a feed post for the current world and level from CM_AppDataManager and CM_SceneData.
    /// </summary>
    public void PublishLevelScoreAndTime(string strMessage = "", string strCaption = "")
    {
        // When the permission is missing, ReauthorizationSucceededEvent later calls this method
        // with no arguments, so the message and caption from the first call are not carried over
        // and both are empty strings.
        if (!HasPublishingPermissions())
        {
            // Publishes once the permission is granted, from ReauthorizationSucceededEvent.
            CM_FacebookWrapper.AskForWritePermissions();
            return;
        }

        int iWorld = CM_AppDataManager.Instance().CurrentWorld;
        int iLevel = CM_AppDataManager.Instance().CurrentLevel;

        Dictionary<string, object> dictParameters = new Dictionary<string, object>();
        dictParameters.Add("message", strMessage);
        dictParameters.Add("caption", strCaption);
        // World and level index CM_SceneData.m_WorldsLevelsData directly, so both must be in range
        // of its arrays.
        dictParameters.Add("name", CM_SceneData.m_WorldsLevelsData[iWorld][iLevel].m_eLevelName.ToString());
        // Concatenates the star count and the current level time, giving text such as "Stars: 3 -
        // Time: " followed by the time value.
        dictParameters.Add("description", "Stars: " + CM_AppDataManager.Instance().GetLevelEarnedStars(iWorld, iLevel, false) + " - Time: " + CM_AppDataManager.Instance().GetCurrentLevelTime());

        Facebook.graphRequest("me/feed", "POST", dictParameters, CompletionHandler);

        // Sent right after the request is issued, before CompletionHandler reports the outcome, so
        // the count includes posts that later fail.
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(MessageID.MSGID_FLURRY_FACEBOOK_SHARING));
    }

    #region Session Callbacks
    /**
	 * Called when a successful connection is established with Facebook
	 */
    public void SessionOpenedEvent()
    {
        // Only forwards the event to analytics; no other state changes here.
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_SUCCEDED));
    }

    /**
	 * Called when an error prevents the Facebook login from succeeding
	 */
    public void LoginFailedEvent(P31Error rError)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.LoginFailedEvent() -> " + rError);
        }

        // Logged in debug builds first, then counted as a failed login.
        CM_MessageDispatcher.Instance().SendMessage(new CM_Message(MessageID.MSGID_FLURRY_FACEBOOK_LOGIN_FAILED));
    }
    #endregion Session Callbacks

    #region Dialog Callbacks
    /**
	 * Called when a dialog completes. The url will contain the return params specified by the dialog
	 */
    public void DialogCompletedEvent(string strUrl)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.DialogCompletedEvent() -> " + strUrl);
        }
    }

    /**
	 * Called when a dialog fails due to a P31Error
	 */
    public void DialogFailedEvent(P31Error rError)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.DialogFailedEvent() -> " + rError);
        }
    }
    #endregion Dialog Callbacks

    #region Graph Api Callbacks
    /**
	 * Called when a graph request completes.
	 */
    public void GraphRequestCompletedEvent(object rObj)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.GraphRequestCompletedEvent() -> " + rObj);
        }
    }

    /**
	 * Called when a graph request fails.
	 */
    public void FacebookCustomRequestFailed(P31Error rError)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.FacebookCustomRequestFailed() -> " + rError);
        }
    }
    #endregion

    #region Rest Callbacks
    /**
	 * Called when a rest request completes
	 */
    public void RestRequestCompletedEvent(object rObj)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.RestRequestCompletedEvent() -> " + rObj);
        }
    }

    /**
	 * Called when a rest request fails
	 */
    public void RestRequestFailedEvent(string strError)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.RestRequestFailedEvent() -> " + strError);
        }
    }
    #endregion

    #region Facebook Composer Callbacks

    public void FacebookComposerCompletedEvent(bool bSucceed)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.FacebookComposerCompletedEvent() -> " + bSucceed);
        }
    }
    #endregion

    #region Reauthorization Callbacks
    /*
     * Called when the session is reauthorized successfully
     */
    public void ReauthorizationSucceededEvent()
    {
        // Runs for every successful reauthorization that reaches this handler, and posts the
        // current level's result with empty message and caption.
        PublishLevelScoreAndTime();
    }

    private void CheckNewVersion()
    {
    }
    /**
	 * Called when the session reauthorization fails
	 */
    public void ReauthorizationFailedEvent(P31Error rError)
    {
        if (UnityEngine.Debug.isDebugBuild)
        {
            UnityEngine.Debug.Log("CM_FacebookPlugin.ReauthorizationFailedEvent() -> " + rError);
        }
    }
    #endregion

    /// <summary>
    /// Returns the instance that last ran Awake, or null before any has.
    /// </summary>
    public static CM_FacebookPlugin Instance() { return (m_rPluginReference); }
}
