using UnityEngine;

/// <summary>
/// File        :   CM_BasePlugin.cs
/// Description :   Base of the plugins: the application's pause and resume reach them here
/// </summary>
public class CM_BasePlugin : MonoBehaviour
{
    public virtual void OnResume()
    {
    }

    public virtual void OnPause()
    {
    }

    /// <summary>
    /// Called by Unity when the application is paused (sent to the background) or resumed.
    /// </summary>
    public void OnApplicationPause(bool bPaused)
    {
        if (bPaused)
        {
            OnPause();
        }
        else
        {
            OnResume();
        }
    }
}
