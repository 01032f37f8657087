// Stand-in for the UI kit (NGUI): UIRect, the base of widgets and panels (cached object, alpha, OnAwake).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject
	{
		get { return gameObject; }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public abstract float alpha { get; set; }


	protected void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}
}
