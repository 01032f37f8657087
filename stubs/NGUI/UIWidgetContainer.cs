// Stand-in for the UI kit (NGUI): UIWidgetContainer, the base of buttons and bars (cached object).
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
	public GameObject cachedGameObject
	{
		get { return gameObject; }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

}
