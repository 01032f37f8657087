/*
 * Lobby unit panel that switches between the card list and a card info view loaded on first need.
 * eState records the current mode; OpenPanel resets it to CARD_LIST_INIT unless it is returning,
 * and Refresh replays SetPanelState with it. CARD_LIST_REF goes back from the info view to the
 * list, passing the PID that was shown so the list can refresh around it. When the info view's own
 * ESC handling returns false, ESC moves back to the list on the next frame. The top bar is
 * refreshed after every state change.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;

using Debug = UnityEngine.Debug;

public class UI_Unit_Manager : PanelBase 
{
	public enum	EUNIT_PANEL_STATE
	{
		CARD_LIST_INIT,
		CARD_LIST_REF,
		CARD_INFO,
	};

	[SerializeField]
	private UI_Unit_CardList	script_CardList	= null;

	private UI_Unit_CardInfo	script_CardInfo	= null;
	
	/// <summary>
	/// Logs an error while the info view has not been created yet, but still returns the null
	/// reference.
	/// </summary>
	public	UI_Unit_CardInfo	CardInfo		{ get { if (script_CardInfo == null) UnityEngine.Debug.LogError("UI_Unit_Manager Error : CardInfo is do not initialized."); return script_CardInfo; } }

	/// <summary>
	/// The card last opened in the info view; it is kept when the UI is restored.
	/// </summary>
	private int					iLastSelectPID;

	private EUNIT_PANEL_STATE	eState;				// 현재 Panel상태
	
	public void	SetSelectPID(int pid)
	{
		iLastSelectPID = pid;
	}

	public bool activeCardList	{ get { return script_CardList.activeSelf; } }
	public bool activeCardInfo	{ get { return script_CardInfo == null ? false : script_CardInfo.activeSelf; } }

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void OnDestroy()
	{
		script_CardList		= null;
		script_CardInfo		= null;

		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);

		// Artifact slot equip states are revalidated on every opening, before any state is
		// applied.
		Info_Manager.instance.Card.ValidateArtifactSlotEquipStates();

		if (_bOnRetrun == false)
		{
			eState = EUNIT_PANEL_STATE.CARD_LIST_INIT;
		}

		Refresh();
	}
	
	public override void Refresh()
	{
		// Reapplies the stored state, passing the base class's return flag so CARD_INFO can reopen
		// iLastSelectPID.
		SetPanelState(eState, 0, bReturn);
	}

	IEnumerator MovePanel()
	{
		// Waits one frame before switching back to the list.
		yield return null;
		SetPanelState(EUNIT_PANEL_STATE.CARD_LIST_REF, 0);
	}
	
	protected override void CloseEvent()
	{
		script_CardList.ClosePopups();
		Info_Manager.instance.Map.sAppearPlaceInfo.InitAppearPlace();
		PanelManager.instance.Top.SetTopInfo();
	}

	public override void ESCCloseEvent ()
	{
		// ESC is ignored when Util.GetCameraTouchState returns false.
		if (Util.GetCameraTouchState() == false)	return;

		if(activeCardInfo)
		{
			if( script_CardInfo.ESCCloseEvent() == false )
			{
				StartCoroutine( MovePanel() );
			}	
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	//-------------------------------------------------------------------------------------------------------------------------
	// Class Load
	private void CreateCardInfo()
	{
		// The info view prefab is instantiated once, parented under this panel with unit scale and
		// a small vertical offset. Later CARD_INFO calls reuse it.
		GameObject asset = SR_Global.Resource_Load("Prefab/UI/Lobby/Lobby_Unit/Unit_CardInfo", true) as GameObject;
		GameObject go = Instantiate(asset) as GameObject;
		Transform t = go.transform;
		t.parent = cachingTR;
		t.localScale = Vector3.one;
		t.localPosition = new Vector3(0f, -2f);

		script_CardInfo = go.GetComponent<UI_Unit_CardInfo>();
	}

	// 상태에 따른 셋팅
	public void SetPanelState(EUNIT_PANEL_STATE _Type, int _iValue = 0, bool bNeedToRestoreUI = false)
	{
		eState = _Type;			// 현재상태 저장

		switch (_Type)
		{							// CardList, Bottom, Top은 내부에서 Refresh함수를 통해 갱신함 
			case EUNIT_PANEL_STATE.CARD_LIST_INIT:
				script_CardList.OpenCardList(bNeedToRestoreUI);

				if (script_CardInfo != null && script_CardInfo.gameObject.activeSelf==true)
				{
					script_CardInfo.SetActive(false);
				}
				break;

			case EUNIT_PANEL_STATE.CARD_LIST_REF:
				// 유닛 정보가 띄워져 있으면 체크
				int cachedPID = 0;
				// cachedPID stays 0 when no info view is visible; otherwise it carries the card
				// that was being shown.
				if (script_CardInfo != null && script_CardInfo.gameObject.activeSelf == true)
				{
					cachedPID = script_CardInfo.iCardPID;
					script_CardInfo.CloseUnitInfo();
				}

				script_CardList.SetActive(true);
				script_CardList.RefreshCardData(cachedPID);
				break;

			case EUNIT_PANEL_STATE.CARD_INFO:
				if (script_CardInfo == null)
				{
					CreateCardInfo();
				}

				// A restore reuses iLastSelectPID; otherwise _iValue becomes the new selection.
				// SetPanelState(CARD_INFO, 1001) opens card 1001, and a later refresh with the
				// restore flag reopens 1001.
				if (bNeedToRestoreUI == false)
				{
					iLastSelectPID = _iValue;
				}

				script_CardList.SetActive(false);
				script_CardInfo.OpenUnitInfo(iLastSelectPID);
				
				if (script_CardList.activeSelf)
				{
					script_CardList.SetActive(false);
				}
				break;
		}

		PanelManager.instance.Top.SetTopInfo();
	}

	// 메신저 콜용 함수
	public void SetPanelState_list(List<object> _object)
	{
		Info_Manager.instance.Card.ValidateArtifactSlotEquipStates();
		// Entry point for messenger calls: element 0 must be a boxed EUNIT_PANEL_STATE and element
		// 1 a boxed int, or the casts throw.
		SetPanelState((EUNIT_PANEL_STATE)_object[0], (int)_object[1]);
	}
}
