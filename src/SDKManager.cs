/*
 * Creates a singleton that survives scene loads through DontDestroyOnLoad and logs its Awake and
 * Start.
 */
using UnityEngine;

public class SDKManager : MonoSingleton<SDKManager>
{
    public string GOOGLE_GCM_VALUE = string.Empty;

    protected override void Awake()
    {
        base.Awake();
        Debug.Log("SDKManager Awake()");
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("SDKManager Start()");
    }

}
