// Stand-in for the UI kit (NGUI): UIEventListener, hands the events UICamera sends to its object on to delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

	public object parameter;

	public VoidDelegate onSubmit;
	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;
	public FloatDelegate onScroll;
	public VoidDelegate onDragStart;
	public VectorDelegate onDrag;
	public VoidDelegate onDragEnd;
	public ObjectDelegate onDrop;
	public KeyCodeDelegate onKey;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}

	protected void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	protected void OnClick() { if (onClick != null) onClick(gameObject); }
	protected void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	protected void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	protected void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	protected void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	protected void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
	protected void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	protected void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	protected void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
	protected void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
	protected void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }
}
