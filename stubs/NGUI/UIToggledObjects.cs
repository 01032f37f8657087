// Stand-in for the UI kit (NGUI): UIToggledObjects, shows its activate objects while the toggle on its object is on and hides them while it is off.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();

	UIToggle mToggle;

	protected void Awake()
	{
		mToggle = GetComponent<UIToggle>();
		EventDelegate.Add(mToggle.onChange, Toggle);
	}

	// The objects follow the toggle's first value (its startsActive until it is set).
	protected void Start()
	{
		Toggle();
	}

	public void Toggle()
	{
		foreach (GameObject go in activate)
		{
			go.SetActive(mToggle.value);
		}
	}
}
