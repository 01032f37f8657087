// Stand-in for the UI kit (NGUI): UIButtonMessage, sends a named message to a target object when clicked.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	public bool includeChildren;

	protected void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName))
		{
			return;
		}
		GameObject go = target != null ? target : gameObject;
		if (includeChildren)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				UICamera.Notify(t.gameObject, functionName, gameObject);
			}
		}
		else
		{
			UICamera.Notify(go, functionName, gameObject);
		}
	}
}
