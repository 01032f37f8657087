/*
 * Creates and initialises a social platform wrapper on Awake, keeps it across scene loads, and
 * opens the store page for reviews.
 */
using UnityEngine;
using IXROREL.SocialPlatforms;

public class GPGAndGameCenterManager : MonoSingleton<GPGAndGameCenterManager>
{
	public SocialPlatformBase SPBase;
    protected override void Awake()
    {
        base.Awake();
		
		SPBase = new SPGooglePlay ();

		SPBase.Init ();

        // Stays alive across scene loads so SPBase is initialised only once.
        DontDestroyOnLoad(this);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    public void StoreReviewPopupOn()
    {
        Application.OpenURL("market://details?id=com.velrovo.rush");
    }
}
