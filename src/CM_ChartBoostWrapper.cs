using UnityEngine;

/// <summary>
/// Purpose :   Wraps Chartboosts functionality into a static
///             class for simpler access
/// </summary>
public class CM_ChartBoostWrapper
{

    /// <summary>
    /// Initializes the Chartboost ad client.
    /// </summary>
    public static void Initialize()
    {
        // The third argument is passed as true to the plugin's init, so any change to it alters
        // startup behaviour of the ad client for every caller.
        ChartboostAndroid.init(CM_GameConfig.ChartBoostAppId, CM_GameConfig.ChartBoostAppSignature, true);
    }

    /// <summary>
    /// Determines whether ads are cached.
    /// </summary>
    /// <returns><c>true</c> if interstitials are cached; otherwise, <c>false</c>.</returns>
    public static bool HasCachedInterstitial()
    {
        // The value comes straight from the plugin on each call and is never cached here, so
        // callers may poll it as often as they need.
        return (ChartboostAndroid.hasCachedInterstitial());
    }

    /// <summary>
    /// Cache an interstitial.
    /// </summary>
    public static void CacheInterstitial()
    {
        // Caching is asynchronous; completion or failure arrives later through the did-cache or
        // did-fail-to-cache events, not as a return value.
        ChartboostAndroid.cacheInterstitial();
    }

    /// <summary>
    /// Try to show a cached interstitial.
    /// 
    /// Note: will cache automatically after showing.
    /// </summary>
    public static void ShowInterstitial()
    {
        // Showing without a cached interstitial is left to the plugin; callers that need certainty
        // should check HasCachedInterstitial first.
        ChartboostAndroid.showInterstitial();
    }

    /// <summary>
    /// Sets the on did cache Interstitial event handler.
    /// </summary>
    /// <param name="evtDidCacheInterstitialEvent">Event to handle when the CacheInterstitial finalizes.</param>
    public static void AddDidCacheInterstitialEvent(System.Action<string> evtDidCacheInterstitialEvent)
    {
        // Handlers are added with +=, so adding the same delegate twice makes it run twice; each
        // Add needs a matching Remove.
        ChartboostAndroidManager.didCacheInterstitialEvent += evtDidCacheInterstitialEvent;
    }

    /// <summary>
    /// Sets the on did finish Interstitial event handler.
    /// </summary>
    /// <param name="evtDidFinishInterstitialEvent">Event to handle when the user has closed the Interstitial.</param>
    public static void AddDidFinishInterstitialEvent(System.Action<string> evtDidFinishInterstitialEvent)
    {
        ChartboostAndroidManager.didFinishInterstitialEvent += evtDidFinishInterstitialEvent;
    }

    /// <summary>
    /// Sets the on did fail to load Interstitial event handler.
    /// </summary>
    /// <param name="evtDidFailToLoadInterstitialEvent">Event to handle when we could not load the Interstitial from the Chartboost servers.</param>
    public static void AddDidFailToLoadInterstitialEvent(System.Action<string> evtDidFailToLoadInterstitialEvent)
    {
        // The public name says "load" but this binds the plugin's fail-to-cache event, so it fires
        // for failed CacheInterstitial calls.
        ChartboostAndroidManager.didFailToCacheInterstitialEvent += evtDidFailToLoadInterstitialEvent;
    }

    /// <summary>
    /// Sets the on did show Interstitial event handler.
    /// </summary>
    /// <param name="evtDidShowInterstitialEvent">Event to handle when we get a callback from ChartBoost saying an Interstitial has been shown.</param>
    public static void AddDidShowInterstitialEvent(System.Action<string> evtDidShowInterstitialEvent)
    {
        ChartboostAndroidManager.didShowInterstitialEvent += evtDidShowInterstitialEvent;
    }

    /// <summary>
    /// Removes the on did cache Interstitial event handler.
    /// </summary>
    /// <param name="evtDidCacheInterstitialEvent">Event to handle when the CacheInterstitial finalizes.</param>
    public static void RemoveDidCacheInterstitialEvent(System.Action<string> evtDidCacheInterstitialEvent)
    {
        // Removal must pass the same delegate instance that was added, or the handler stays
        // subscribed to the static event.
        ChartboostAndroidManager.didCacheInterstitialEvent -= evtDidCacheInterstitialEvent;
    }

    /// <summary>
    /// Removes the on did finish Interstitial event handler.
    /// </summary>
    /// <param name="evtDidFinishInterstitialEvent">Event to handle when the user has closed the Interstitial.</param>
    public static void RemoveDidFinishInterstitialEvent(System.Action<string> evtDidFinishInterstitialEvent)
    {
        ChartboostAndroidManager.didFinishInterstitialEvent -= evtDidFinishInterstitialEvent;
    }

    /// <summary>
    /// Removes the on did fail to load Interstitial event handler.
    /// </summary>
    /// <param name="evtDidFailToLoadInterstitialEvent">Event to handle when we could not load the Interstitial from the Chartboost servers.</param>
    public static void RemoveDidFailToLoadInterstitialEvent(System.Action<string> evtDidFailToLoadInterstitialEvent)
    {
        // Mirrors the Add above and unbinds from the fail-to-cache event, not a separate load
        // event.
        ChartboostAndroidManager.didFailToCacheInterstitialEvent -= evtDidFailToLoadInterstitialEvent;
    }

    /// <summary>
    /// Removes the on did show Interstitial event handler.
    /// </summary>
    /// <param name="evtDidShowInterstitialEvent">Event to handle when we get a callback from ChartBoost saying an Interstitial has been shown.</param>
    public static void RemoveDidShowInterstitialEvent(System.Action<string> evtDidShowInterstitialEvent)
    {
        ChartboostAndroidManager.didShowInterstitialEvent -= evtDidShowInterstitialEvent;
    }

}
