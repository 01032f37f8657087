/*
 * Instantiates HUD prefabs, gets or adds the requested HudInstBase component and runs its Init
 * hook. The GameObject overload parents the copy through NGUITools and activates it. The Transform
 * overload instantiates the copy first and reparents it only after Init.
 */
using System;
using UnityEngine;

public class HudInstBase : CachingMonoBehaviour
{
	public static T CreateInst<T>(GameObject goParent, GameObject prefab, bool ifNotExistAddComponent = true) where T : HudInstBase
	{
		T inst = default(T);
		
		if(prefab != null)
		{
			GameObject go = NGUITools.AddChild(goParent, prefab);
			
			go.SetActive(true);
			
			inst = GetComponentAndInit<T>(go, ifNotExistAddComponent);
		}
		
		return inst;
	}
	
	public static T CreateInst<T>(Transform trParent, GameObject prefab, bool ifNotExistAddComponent = true) where T : HudInstBase
	{
		T inst = default(T);
		
		if(prefab != null)
		{
			GameObject go = UnityEngine.Object.Instantiate<GameObject>(prefab);
			
			inst = GetComponentAndInit<T>(go, ifNotExistAddComponent, trParent);
		}
		
		return inst;
	}

	static T GetComponentAndInit<T>(GameObject go, bool ifNotExistAddComponent, Transform trParent = null) where T : HudInstBase
	{
		T comp = go.GetComponent<T>();
		
		// If the component is missing and adding is not allowed, the new GameObject is destroyed
		// and null is returned, so callers must check the result.
		if(comp == null && ifNotExistAddComponent)
		{
			comp = go.AddComponent<T>();
		}
		
		if(comp != null)
		{
			comp.Init();
			if(trParent != null)
				comp.SetParent(trParent);
		}
		else
		{
			UnityEngine.GameObject.Destroy(go);
		}
		
		return comp;
	}

	/// <summary>
	/// Subclasses override this to fetch their own components or to set their starting state.
	/// </summary>
	protected virtual void onInit()
	{}

	public void Init()
	{
		onInit();
	}

}
