/*
 * The base class for popups in the unit card screen. InitPopup stores an optional owner, runs the
 * InitEvent hook and hides the popup. OpenEvent and ClosePopup toggle visibility and report to the
 * owner when one is set.
 */
using UnityEngine;

public class UnitPopupBase : CachingMonoBehaviour
{
	private UI_Unit_CardInfo _unitCardInfo;

	virtual public bool isOverPopup => false;

	protected override void OnDestroy()
	{
		_unitCardInfo = null;
		base.OnDestroy();
	}

	public void InitPopup(UI_Unit_CardInfo unitCardInfo = null)
	{
		_unitCardInfo = unitCardInfo;
		InitEvent();

		SetActive(false);
	}
	virtual protected void InitEvent() {}

	protected void OpenEvent()
	{
		SetActive(true);

		if (_unitCardInfo != null)
		{
			_unitCardInfo.OnOpenPopup(this);
		}
	}

	public void ClosePopup()
	{
		// CloseEvent runs before the owner is told, so an override's work is finished by then.
		CloseEvent();

		if (_unitCardInfo != null)
		{
			_unitCardInfo.OnClosePopup(this);
		}
	}
	virtual protected void CloseEvent()
	{
		SetActive(false);
	}
}
