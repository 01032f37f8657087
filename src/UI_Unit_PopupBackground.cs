/*
 * Moves the shared popup background under the over-popup or under-popup root, depending on the top
 * popup. It reparents only when the root changes, then tells NGUI that the parent changed.
 */
using UnityEngine;

public class UI_Unit_PopupBackground : CachingMonoBehaviour
{
	[SerializeField]
	private Transform _rootUnderPopup;
	[SerializeField]
	private Transform _rootOverPopup;

	private Transform _currParent;

	protected override void OnDestroy()
	{
		_rootUnderPopup = null;
		_rootOverPopup = null;

		_currParent = null;
		
		base.OnDestroy();
	}


	public void SetTopPopup(UnitPopupBase popup)
	{
		Transform parent = popup.isOverPopup ? _rootOverPopup : _rootUnderPopup;
		// Comparing with _currParent avoids reparenting, and NGUI refreshing, when the top popup
		// stays on the same layer.
		if (_currParent != parent)
		{
			_currParent = parent;
			SetParent(_currParent);

			NGUITools.MarkParentAsChanged(cachingGO);
		}
	}

}
