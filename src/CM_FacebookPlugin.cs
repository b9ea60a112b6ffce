using Prime31;

/// <summary>
/// File        :   CM_FacebookPlugin.cs
/// Description :   Manage Facebook actions
/// </summary>
public class CM_FacebookPlugin : CM_BasePlugin
{
    private CM_MessageHandler m_rMessageHandler = null;

    /// <summary>
    /// Static so Instance() can reach the component; the last object to run Awake wins if more than
    /// one exists.
    /// </summary>
    private static CM_FacebookPlugin m_rPluginReference = null;

    public CM_MessageHandler MessageHandler { get { return (m_rMessageHandler); } }

    public void Awake()
    {
        // The reference is set in Awake so other components can call Instance() from their own
        // Start onward.
        m_rPluginReference = this;
        // The handler is created here, so MessageHandler is null for anything that reads it before
        // Awake runs.
        m_rMessageHandler = new CM_MessageHandler();
    }

    public void OnDestroy()
    {
        // Unregisters from the dispatcher so a destroyed plugin is no longer sent messages.
        m_rMessageHandler.RemoveFromDispatcher();
    }

    private void EnableListener()
    {
    }

    private void DisableListener()
    {
    }

    public void ToggleFacebookUse()
    {
    }

    public void LoginToFacebook()
    {
    }

    public void LogoutFromFacebook()
    {
    }

    bool HasPublishingPermissions()
    {
        // Always reports true, so callers never take a path that asks for publishing permissions.
        return (true);
    }

    public void ReportAchievementStatus(Achievements eAchievementId, double dProgress)
    {
    }

    public void CompletionHandler(string strError, object rResult)
    {
    }

    public void PublishLevelScoreAndTime(string strMessage = "", string strCaption = "")
    {
    }

    #region Session Callbacks
    /**
	 * Called when a successful connection is established with Facebook
	 */
    public void SessionOpenedEvent()
    {
    }

    /**
	 * Called when an error prevents the Facebook login from succeeding
	 */
    public void LoginFailedEvent(P31Error rError)
    {
    }
    #endregion Session Callbacks

    #region Dialog Callbacks
    /**
	 * Called when a dialog completes. The url will contain the return params specified by the dialog
	 */
    public void DialogCompletedEvent(string strUrl)
    {
    }

    /**
	 * Called when a dialog fails due to a P31Error
	 */
    public void DialogFailedEvent(P31Error rError)
    {
    }
    #endregion Dialog Callbacks

    #region Graph Api Callbacks
    /**
	 * Called when a graph request completes.
	 */
    public void GraphRequestCompletedEvent(object rObj)
    {
    }

    /**
	 * Called when a graph request fails.
	 */
    public void FacebookCustomRequestFailed(P31Error rError)
    {
    }
    #endregion

    #region Rest Callbacks
    /**
	 * Called when a rest request completes
	 */
    public void RestRequestCompletedEvent(object rObj)
    {
    }

    /**
	 * Called when a rest request fails
	 */
    public void RestRequestFailedEvent(string strError)
    {
    }
    #endregion

    #region Facebook Composer Callbacks

    public void FacebookComposerCompletedEvent(bool bSucceed)
    {
    }
    #endregion

    #region Reauthorization Callbacks
    /*
     * Called when the session is reauthorized successfully
     */
    public void ReauthorizationSucceededEvent()
    {
    }

    private void CheckNewVersion()
    {
    }
    /**
	 * Called when the session reauthorization fails
	 */
    public void ReauthorizationFailedEvent(P31Error rError)
    {
    }
    #endregion

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static CM_FacebookPlugin Instance() { return (m_rPluginReference); }
}
