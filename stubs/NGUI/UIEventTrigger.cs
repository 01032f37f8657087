// Stand-in for the UI kit (NGUI): UIEventTrigger, runs EventDelegate lists for the events UICamera sends to its object.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	// The trigger whose delegates are running.
	public static UIEventTrigger current;

	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onDoubleClick = new List<EventDelegate>();

	void Run(List<EventDelegate> list)
	{
		if (current != null || !enabled)
		{
			return;
		}
		current = this;
		try
		{
			EventDelegate.Execute(list);
		}
		finally
		{
			current = null;
		}
	}

	protected void OnPress(bool pressed)
	{
		Run(pressed ? onPress : onRelease);
	}

	protected void OnClick()
	{
		Run(onClick);
	}

	protected void OnDoubleClick()
	{
		Run(onDoubleClick);
	}
}
