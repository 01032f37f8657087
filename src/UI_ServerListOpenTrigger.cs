/*
 * Hides the assigned ServerIP object when this component wakes, if one is set.
 */
using UnityEngine;

public class UI_ServerListOpenTrigger : MonoBehaviour
{
	[SerializeField]
	private GameObject ServerIP;

	void Awake ()
	{
		if (ServerIP != null)
		{
			ServerIP.SetActive(false);
		}
	}
}
