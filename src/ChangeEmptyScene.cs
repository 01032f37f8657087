/*
 * On click, tears down the battle state held by the manager singletons and then switches to the
 * empty scene.
 */
using UnityEngine;

public class ChangeEmptyScene : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (UICamera.mainCamera != null)
        {
        }
	}

	/// <summary>
	/// Teardown runs before ChangeScene, and spawned objects are deleted before SpawnObjectManager
	/// unloads, so ChangeScene must stay the last call.
	/// </summary>
	void OnClick()
	{
        MonoSingleton<WeaponManager>.instance.UnLoad();
        MonoSingleton<StageManager>.instance.UnLoad();
		MonoSingleton<SkillManager>.instance.UnLoad();
		MonoSingleton<SkillObjectPauseManager>.instance.UnLoad();
        MonoSingleton<TouchManager>.instance.UnLoad();
        MonoSingleton<CharManager>.instance.DeleteAllChars();
        MonoSingleton<SpawnObjectManager>.instance.DeleteAllObject();
		MonoSingleton<SpawnObjectManager>.instance.UnLoad();
        
		MonoSingleton<SR_SceneManager>.instance.ChangeScene(SR_SceneManager.E_TYPE.EmptyScene);
	}
}
