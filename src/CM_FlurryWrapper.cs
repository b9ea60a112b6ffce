using System.Collections.Generic;

/// <summary>
/// File    :   CM_FlurryWrapper.cs
/// Purpose :   Wraps Flurry functionality into a static
///             class for simpler access
/// </summary>
public class CM_FlurryWrapper
{
    /// <summary>
    /// Starts a new Flurry session to report user metrics
    /// </summary>
    public static void StartSession()
    {
        // The paid-build key is the default; the free build replaces it below.
        string strApiKey = CM_GameConfig.FlurryApiKey_Android;

        if (CM_GameConfig.Instance().FreeVersion == true)
            strApiKey = CM_GameConfig.FlurryApiKey_AndroidFree;

        // Both flags are passed as false to the plugin's session start.
        FlurryAndroid.onStartSession(strApiKey, false, false);
    }

    /// <summary>
    /// Ends a new Flurry session 
    /// </summary>
    public static void EndSession()
    {
        FlurryAndroid.onEndSession();
    }

    /// <summary>
    /// Logs a timed event.
    /// </summary>
    /// <param name="strEventName"> The unique event name of up to 255 characters </param>
    /// <param name="dictParameters"> Parameters of key/value pair of strings </param>
    public static void LogTimedEvent(string strEventName, Dictionary<string, string> dictParameters)
    {
        // The trailing true marks the event as timed, so it stays open until EndTimedEvent is
        // called with the same name.
        FlurryAndroid.logEvent(strEventName, dictParameters, true);
    }

    /// <summary>
    /// Ends a timed event.
    /// </summary>
    /// <param name="strEventName"> The unique event name of up to 255 characters </param>
    public static void EndTimedEvent(string strEventName)
    {
        // The name must match the one given to LogTimedEvent exactly, or no open event is closed.
        FlurryAndroid.endTimedEvent(strEventName);
    }

    /// <summary>
    /// Logs an event.
    /// </summary>
    /// <param name="strEventName"> The unique event name of up to 255 characters </param>
    /// <param name="dictParameters"> Parameters of key/value pair of strings </param>
    public static void LogEvent(string strEventName, Dictionary<string, string> dictParameters)
    {
        // Logged as an untimed event; nothing later ends it.
        FlurryAndroid.logEvent(strEventName, dictParameters);
    }
}
