/*
 * Loads remote weapon effect prefabs by integer index and caches them in a dictionary. Init must
 * run before LoadRemoteEffect: it disables the component and builds an 18-slot path table in which
 * only indices 2, 3 and 10 have paths. UnLoad empties the cache so later requests load again.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponManager : MonoSingleton<WeaponManager>
{
    public enum REMOTE_EFFECT_ID
    {
        REMOTE_ARROW = 2,
        REMOTE_GUN = 3,
        REMOTE_HOLYBALL = 10,
        REMOTEEFFECT_MAX = 18,
    }

    private string[] EffectDir;

    private int REMOTEEFFECT_MAX = (int)WeaponManager.REMOTE_EFFECT_ID.REMOTEEFFECT_MAX;
    Dictionary<int, GameObject> RemoteEffect = new Dictionary<int, GameObject>();
    
    public WeaponManager()
    {
    }
	// Use this for initialization
	public override void Init ()
	{
        enabled = false;

        EffectDir = new string[REMOTEEFFECT_MAX];
        EffectDir[(int)WeaponManager.REMOTE_EFFECT_ID.REMOTE_ARROW] = "Prefab/Weapon/Arrow_WeaponEffect";
        EffectDir[(int)WeaponManager.REMOTE_EFFECT_ID.REMOTE_GUN] = "Prefab/Weapon/Gun_WeaponEffect";
        EffectDir[(int)WeaponManager.REMOTE_EFFECT_ID.REMOTE_HOLYBALL] = "Prefab/Weapon/efx_common_holyball_new_p";
	}

    public override void Load()
    {
		base.Load ();
    }
    public override void UnLoad()
    {
        for (int i = RemoteEffect.Count, index = 0; index < i; index++)
        {
            if (RemoteEffect.ContainsKey(index))
            {
                RemoteEffect.Remove(index);
                RemoteEffect[index] = null;
            }
        }

        RemoteEffect.Clear();

		base.UnLoad ();
    }

    public GameObject LoadRemoteEffect(int index)
    {
        GameObject newObj = null;
        bool isDIC = RemoteEffect.TryGetValue(index, out newObj);
        if (!isDIC)
        {
            // An out-of-range index returns null and caches nothing. An in-range slot with no
            // path, such as index 5, caches null, so later calls return null from the cache
            // without another lookup.
            if (index >= 0 && index < EffectDir.Length)
            {
                string effectPath = EffectDir[index];
                if (!string.IsNullOrEmpty(effectPath))
                {
                    // The as cast yields null if the loaded object is not a GameObject, and that
                    // null is cached too.
                    newObj = SR_Global.Resource_Load(effectPath, true) as GameObject;
                }

                RemoteEffect[index] = newObj;
            }
        }

        return newObj;
    }
}
