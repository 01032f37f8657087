/*
 * Base component for tagged UI objects. It holds four single-slot callbacks fired by the OnClick,
 * OnPress and OnDragEnd messages, and switches the object between layer 9 and layer 8 while
 * disabling or re-enabling any UIDragScrollView on it. Most callbacks are one-shot: they are
 * cleared before being invoked.
 */
using UnityEngine;

public abstract class MLTag : CachingMonoBehaviour {

	public delegate void delEvent(MLTag tag);

	delEvent clickEvent;
	delEvent pressEvent;
	delEvent dragEvent;
	delEvent clickOrdragEvent;

    public abstract Vector2 GetSize();
	//=================================Event============================================
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Dropping the callbacks releases the objects they reference once the tag is destroyed.
		clickEvent = null;
		pressEvent = null;
		clickOrdragEvent = null;
		dragEvent = null;
	}

    void OnClick()
    {
        // Runs on every click, even when no callback is set, restoring layer 8 and drag scrolling.
        OffPicking();
        if (clickEvent != null)
        {
            // Clearing the slot before the call lets the callback register a new handler without
            // it being wiped afterward.
            delEvent func = clickEvent;
            clickEvent = null;
            func(this);
        }
        else if (clickOrdragEvent != null)
        {
            // Click takes priority over click-or-drag, and this path leaves the click-or-drag
            // callback in place, so it can fire again on a later click or drag end.
            clickOrdragEvent(this);
        }
    }

    void OnPress()
    {
        if (pressEvent != null)
        {
            OffPicking();
            delEvent func = pressEvent;
            pressEvent = null;
            func(this);
        }
    }

    void OnDragEnd()
    {
        // A drag callback takes priority; the click-or-drag callback is used and cleared only when
        // no drag callback is set.
        if (dragEvent != null)
        {
            OffPicking();
            delEvent func = dragEvent;
            dragEvent = null;
            func(this);
        }
        else if (clickOrdragEvent != null)
        {
            OffPicking();
            delEvent func = clickOrdragEvent;
            clickOrdragEvent = null;
            func(this);
        }
    }

	public void AddClickEvent(delEvent eventStack)
	{
        // Assignment replaces any earlier callback rather than adding to it; passing null clears
        // the slot.
        clickEvent = eventStack;
	}

    public void AddPressEvent(delEvent eventStack)
    {
        pressEvent = eventStack;
    }

    public void AddDragEvent(delEvent eventStack)
    {
        dragEvent = eventStack;
    }

    public void AddClickOrDragEvent(delEvent eventStack)
    {
        clickOrdragEvent = eventStack;
    }
	//=================================Event============================================

    public void OnPicking()
    {
        // Layer 9 is paired with disabling the drag scroll view; OffPicking reverses both.
        gameObject.layer = 9;
        UIDragScrollView dragScroll = cachingTR.GetComponent<UIDragScrollView>();
        if (null != dragScroll)
        {
            dragScroll.enabled = false;
        }
    }

    public void OffPicking()
    {
        gameObject.layer = 8;
        UIDragScrollView dragScroll = cachingTR.GetComponent<UIDragScrollView>();
        if (null != dragScroll)
        {
            dragScroll.enabled = true;
        }
    }

	public void AddDialogEvent(Info_Dialog.EBUBBLE_EVENT_TYPE type, delEvent eventStack)
	{
		// Event types not listed here are ignored.
		switch (type)
		{
		case Info_Dialog.EBUBBLE_EVENT_TYPE.CLICK:
			AddClickEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.DRAG:
			AddDragEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.PRESS:
			AddPressEvent(eventStack);
			break;
		case Info_Dialog.EBUBBLE_EVENT_TYPE.CLICK_AND_DRAG:
			AddClickOrDragEvent(eventStack);
			break;
		}
	}

    public Vector3 GetWorldPosition()
    {
        return transform.position;
    }

    public void ClearEvent()
    {
        clickEvent = null;
        pressEvent = null;
        dragEvent = null;
        clickOrdragEvent = null;
    }
}
