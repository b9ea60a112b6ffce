// Stand-in for the Chartboost ad SDK for Android (ChartboostAndroid, ChartboostAndroidManager):
// there is no ad service here, so an interstitial is a flag: caching sets it (once the client is
// initialised), showing clears it and caches the next, and closing it is the user's act, which the
// host plays with closeInterstitial.
using System;

public class ChartboostAndroid
{
    private const string m_strLocation = "Default";

    public static bool m_sbInitialized = false;
    public static bool m_sbCached = false;
    public static bool m_sbShowing = false;

    public static void init(string strAppId, string strAppSignature, bool bShouldRequestInterstitialsInFirstSession)
    {
        m_sbInitialized = true;
    }

    public static void cacheInterstitial()
    {
        if (!m_sbInitialized)
        {
            ChartboostAndroidManager.Raise(ChartboostAndroidManager.didFailToCacheInterstitialEvent, m_strLocation);
            return;
        }
        m_sbCached = true;
        ChartboostAndroidManager.Raise(ChartboostAndroidManager.didCacheInterstitialEvent, m_strLocation);
    }

    public static bool hasCachedInterstitial()
    {
        return (m_sbCached);
    }

    public static void showInterstitial()
    {
        if (!m_sbCached)
            return;
        m_sbCached = false;
        m_sbShowing = true;
        ChartboostAndroidManager.Raise(ChartboostAndroidManager.didShowInterstitialEvent, m_strLocation);
        cacheInterstitial();
    }

    /// <summary>
    /// The user closes the interstitial on screen.
    /// </summary>
    public static void closeInterstitial()
    {
        if (!m_sbShowing)
            return;
        m_sbShowing = false;
        ChartboostAndroidManager.Raise(ChartboostAndroidManager.didFinishInterstitialEvent, m_strLocation);
    }
}

public class ChartboostAndroidManager
{
    public static Action<string> didCacheInterstitialEvent;
    public static Action<string> didFailToCacheInterstitialEvent;
    public static Action<string> didShowInterstitialEvent;
    public static Action<string> didFinishInterstitialEvent;

    internal static void Raise(Action<string> evtEvent, string strLocation)
    {
        if (evtEvent != null)
            evtEvent(strLocation);
    }
}
