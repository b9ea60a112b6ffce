using System;
using System.Collections.Generic;
using Prime31;

/// <summary>
/// File    :   CM_FacebookWrapper.cs
/// Purpose :   Wraps Facebook functionality into a static
///             class for simpler access
/// </summary>
public class CM_FacebookWrapper
{
    /// <summary>
    /// Check if there is an active Facebook session.
    /// </summary>
    /// <returns><c>true</c>, if session is valid, <c>false</c> otherwise.</returns>
    public static bool IsSessionValid()
    {
        return (FacebookAndroid.isSessionValid());
    }

    /// <summary>
    /// Init this instance.
    /// </summary>
    public static void Init()
    {
        FacebookAndroid.init();
    }

    /// <summary>
    /// Login a user with minimum permissions
    /// </summary>
    public static void LoginWithReadPermissions()
    {
        FacebookAndroid.loginWithReadPermissions(new string[] { "public_profile" });
    }

    /// <summary>
    /// Logout from Facebook.
    /// </summary>
    public static void Logout()
    {
        FacebookAndroid.logout();
    }

    /// <summary>
    /// Gets the permissions granted to the current session.
    /// </summary>
    public static List<object> GetSessionPermissions()
    {
        return (FacebookAndroid.getSessionPermissions());
    }

    /// <summary>
    /// Asks for the Facebook write permissions.
    /// </summary>
    public static void AskForWritePermissions()
    {
        FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_actions" });
    }

    #region EventHandles

    /// <summary>
    /// Adds the session opened event handler (connection succeded).
    /// </summary>
    /// <param name="evtSessionOpenedEvent">Execute when connection completed.</param>
    public static void AddSessionOpenedEvent(System.Action evtSessionOpenedEvent)
    {
        FacebookManager.sessionOpenedEvent += evtSessionOpenedEvent;
    }

    /// <summary>
    /// Adds the login failed event handler (connection unsuccessful).
    /// </summary>
    /// <param name="evtLoginFailedEvent">Execute when connection failed.</param>
    public static void AddLoginFailedEvent(System.Action<P31Error> evtLoginFailedEvent)
    {
        FacebookManager.loginFailedEvent += evtLoginFailedEvent;
    }

    /// <summary>
    /// Adds the dialog completed with URL event handler.
    /// </summary>
    /// <param name="evtDialogCompletedWithUrlEvent">Execute when message sent.</param>
    public static void AddDialogCompletedEvent(System.Action<String> evtDialogCompletedWithUrlEvent)
    {
        FacebookManager.dialogCompletedWithUrlEvent += evtDialogCompletedWithUrlEvent;
    }

    /// <summary>
    /// Adds the dialog failed event handler.
    /// </summary>
    /// <param name="evtDialogFailedEvent">Execute when message send failed.</param>
    public static void AddDialogFailedEvent(System.Action<P31Error> evtDialogFailedEvent)
    {
        FacebookManager.dialogFailedEvent += evtDialogFailedEvent;
    }

    /// <summary>
    /// Adds the graph request completed event handler.
    /// </summary>
    /// <param name="evtGraphRequestCompletedEvent">Execute when graph request completed.</param>
    public static void AddGraphRequestCompletedEvent(System.Action<Object> evtGraphRequestCompletedEvent)
    {
        FacebookManager.graphRequestCompletedEvent += evtGraphRequestCompletedEvent;
    }

    /// <summary>
    /// Adds the graph request failed event handler.
    /// </summary>
    /// <param name="evtGraphRequestFailedEvent">Execute when graph requets couldnt be processed.</param>
    public static void AddFacebookCustomRequestFailed(System.Action<P31Error> evtGraphRequestFailedEvent)
    {
        FacebookManager.graphRequestFailedEvent += evtGraphRequestFailedEvent;
    }

    /// <summary>
    /// Adds the facebook composer completed event handler.
    /// </summary>
    /// <param name="evtFacebookComposerCompletedEvent">Execute when facebook composer is completed.</param>
    public static void AddFacebookComposerCompletedEvent(System.Action<bool> evtFacebookComposerCompletedEvent)
    {
        FacebookManager.facebookComposerCompletedEvent += evtFacebookComposerCompletedEvent;
    }

    /// <summary>
    /// Adds the reauthorization failed event handler.
    /// </summary>
    /// <param name="evtReauthorizationFailedEvent">Execute when reauthorization failed.</param>
    public static void AddReauthorizationFailedEvent(System.Action<P31Error> evtReauthorizationFailedEvent)
    {
        FacebookManager.reauthorizationFailedEvent += evtReauthorizationFailedEvent;
    }

    /// <summary>
    /// Adds the reauthorization succeeded event handler.
    /// </summary>
    /// <param name="evtReauthorizationSucceededEvent">Execute when reauthorization succeeded.</param>
    public static void AddReauthorizationSucceededEvent(System.Action evtReauthorizationSucceededEvent)
    {
        FacebookManager.reauthorizationSucceededEvent += evtReauthorizationSucceededEvent;
    }

    /// <summary>
    /// Removes the session opened event handler (connection succeded).
    /// </summary>
    /// <param name="evtSessionOpenedEvent">Execute when connection completed.</param>
    public static void RemoveSessionOpenedEvent(System.Action evtSessionOpenedEvent)
    {
        FacebookManager.sessionOpenedEvent -= evtSessionOpenedEvent;
    }

    /// <summary>
    /// Removes the login failed event handler (connection unsuccessful).
    /// </summary>
    /// <param name="evtLoginFailedEvent">Execute when connection failed.</param>
    public static void RemoveLoginFailedEvent(System.Action<P31Error> evtLoginFailedEvent)
    {
        FacebookManager.loginFailedEvent -= evtLoginFailedEvent;
    }

    /// <summary>
    /// Removes the dialog completed with URL event handler.
    /// </summary>
    /// <param name="evtDialogCompletedWithUrlEvent">Execute when message sent.</param>
    public static void RemoveDialogCompletedEvent(System.Action<String> evtDialogCompletedWithUrlEvent)
    {
        FacebookManager.dialogCompletedWithUrlEvent -= evtDialogCompletedWithUrlEvent;
    }

    /// <summary>
    /// Removes the dialog failed event handler.
    /// </summary>
    /// <param name="evtDialogFailedEvent">Execute when message send failed.</param>
    public static void RemoveDialogFailedEvent(System.Action<P31Error> evtDialogFailedEvent)
    {
        FacebookManager.dialogFailedEvent -= evtDialogFailedEvent;
    }

    /// <summary>
    /// Removes the graph request completed event handler.
    /// </summary>
    /// <param name="evtGraphRequestCompletedEvent">Execute when graph request completed.</param>
    public static void RemoveGraphRequestCompletedEvent(System.Action<Object> evtGraphRequestCompletedEvent)
    {
        FacebookManager.graphRequestCompletedEvent -= evtGraphRequestCompletedEvent;
    }

    /// <summary>
    /// Removes the graph request failed event handler.
    /// </summary>
    /// <param name="evtGraphRequestFailedEvent">Execute when graph requets couldnt be processed.</param>
    public static void RemoveFacebookCustomRequestFailed(System.Action<P31Error> evtGraphRequestFailedEvent)
    {
        FacebookManager.graphRequestFailedEvent -= evtGraphRequestFailedEvent;
    }

    /// <summary>
    /// Removes the facebook composer completed event handler.
    /// </summary>
    /// <param name="evtFacebookComposerCompletedEvent">Execute when facebook composer is completed.</param>
    public static void RemoveFacebookComposerCompletedEvent(System.Action<bool> evtFacebookComposerCompletedEvent)
    {
        FacebookManager.facebookComposerCompletedEvent -= evtFacebookComposerCompletedEvent;
    }

    /// <summary>
    /// Removes the reauthorization failed event handler.
    /// </summary>
    /// <param name="evtReauthorizationFailedEvent">Execute when reauthorization failed.</param>
    public static void RemoveReauthorizationFailedEvent(System.Action<P31Error> evtReauthorizationFailedEvent)
    {
        FacebookManager.reauthorizationFailedEvent -= evtReauthorizationFailedEvent;
    }

    /// <summary>
    /// Removes the reauthorization succeeded event handler.
    /// </summary>
    /// <param name="evtReauthorizationSucceededEvent">Execute when reauthorization succeeded.</param>
    public static void RemoveReauthorizationSucceededEvent(System.Action evtReauthorizationSucceededEvent)
    {
        FacebookManager.reauthorizationSucceededEvent -= evtReauthorizationSucceededEvent;
    }

    #endregion EventHandles
}
