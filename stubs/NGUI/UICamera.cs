// Stand-in for the UI kit (NGUI): UICamera, the event sender; Notify hands an event to the components of an object as the kit does.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	// The enabled event cameras, first one first.
	public static List<UICamera> list = new List<UICamera>();

	// The event camera handling the current event.
	public static UICamera current;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;
	public static Vector2 lastTouchPosition;

	// The layers (bit mask) whose objects receive events.
	public int eventReceiverMask = -1;
	public bool useMouse = true;
	public bool useTouch = true;

	public static Camera mainCamera
	{
		get
		{
			UICamera handler = eventHandler;
			return handler != null ? handler.GetComponent<Camera>() : null;
		}
	}

	public static UICamera eventHandler
	{
		get
		{
			foreach (UICamera cam in list)
			{
				if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy)
				{
					return cam;
				}
			}
			return null;
		}
	}

	protected void Awake()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected void OnDisable()
	{
		list.Remove(this);
	}

	// Sends funcName to the components of an active object, as the engine's SendMessage does: a component
	// with a method of that name gets it (with obj as its argument when it takes one).
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy || string.IsNullOrEmpty(funcName))
		{
			return;
		}
		UICamera prev = current;
		if (current == null)
		{
			current = eventHandler;
		}
		try
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			current = prev;
		}
	}
}
