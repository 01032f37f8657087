/*
 * Keeps one analytics object alive across scene loads. It sends queued hits on start, forwards
 * screen names and disposes the tracker when it is destroyed.
 */
using UnityEngine;

public class GoogleAnalyticsManager : MonoSingleton<GoogleAnalyticsManager> 
{
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad( this );
    }
    
    private void Start() 
    {
        GoogleAnalyticsV3.instance.DispatchHits();
    }

    public void LogScreen(string title)
    {
        GoogleAnalyticsV3.instance.LogScreen(title);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GoogleAnalyticsV3.instance.Dispose();
    }
}
