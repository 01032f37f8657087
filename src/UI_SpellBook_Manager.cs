/*
 * Top-level spell book panel that owns five subviews and switches among them: main list, summoner
 * training, seal popup, spell info and enhance popup. Opening the panel reloads summoner data and
 * shows the main list with the others closed. Subviews call back here to open training, seal or
 * info. Server replies enter here and fan out to the subviews in a fixed order. ESC closes the
 * first open subview in priority order before it closes the panel itself.
 */
using UnityEngine;

using BrivaFen;


// 스펠 북 패널.
public class UI_SpellBook_Manager : PanelBase
{
	[SerializeField] private UI_SpellBook_Main _uiSpellMain = null;
	[SerializeField] private UI_SpellBook_Training _uiSpellTraining = null;
	[SerializeField] private UI_SpellBook_SpellSeal _uiSpellSeal = null;
	[SerializeField] private UI_SpellBook_SpellInfo _uiSpellInfo = null;
	[SerializeField] private UI_SpellBook_Enhance _uiSpellEnhance = null;


	#region [MonoBehaviour]
	protected override void Awake() 
	{
		base.Awake();
		// Gives the main view and its card list the manager reference before any open, since their
		// buttons call back into this panel.
		_uiSpellMain.InitObject(this);
	}

	protected override void OnDestroy()
	{
		_uiSpellMain = null;
		_uiSpellSeal = null;
		_uiSpellInfo = null;
		_uiSpellTraining = null;
		_uiSpellEnhance = null;
		
		base.OnDestroy();
	}
	#endregion

	#region [PanelBase] virtual function override
	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);
		
		// Data is reloaded before OpenMainList, so the summoner list and cards show current
		// values.
		_uiSpellMain.InitData();

		OpenMainList();
	}
	#endregion
	#region [CLASS - OPEN/CLOSE]
	public void OpenMainList() 
	{
		_uiSpellMain.OpenSpellBookPanel();
		_uiSpellSeal.OnCloseSeal();
		_uiSpellInfo.CloseSpellInfo();
		_uiSpellTraining.CloseUpgradePanel();
	}

	// [BTN]:[Spell] 소환사 강화 버튼 - UI_SpellBook_Main.
	public void OpenSummonerTraining(UI_SpellBook_SummonerData data)
	{
		// Opening training closes the main, seal and info views.
		_uiSpellTraining.OpenUpgradeInfo(data);

		_uiSpellMain.CloseSpellBookPanel();
		_uiSpellSeal.OnCloseSeal();
		_uiSpellInfo.CloseSpellInfo();
	}

	// [BTN]:[Spell] 마스터 스펠카드 봉인 버튼 - UI_SpellBook_CardListManager.
	public void OpenSpellSealPop(Info_Spell.Master_Spell spellInfo) 
	{
		// The seal popup opens over the current view without closing anything.
		_uiSpellSeal.OpenSealPopup(spellInfo);
	}

	// [BTN]:[Spell] 마스터 스펠카드 보기버튼 - UI_SpellBook_CardListManager.
	public void OpenSpellInfoPop(Info_Spell.Master_Spell spellInfo) 
	{
		_uiSpellSeal.OnCloseSeal();

		// The info view receives the enhance popup so it can open it for the shown spell.
		_uiSpellInfo.OpenSpellInfo(spellInfo, _uiSpellEnhance);
		_uiSpellTraining.CloseUpgradePanel();
	}
	#endregion

	protected override void CloseEvent()
	{
		// Closing the panel clears the summoner data and closes the main view and its lists.
		_uiSpellMain.OnCloseSpellBookMgr();
	}

	public override void ESCCloseEvent()
	{
		// While camera touch is off, ESC does nothing.
		if ( !Util.GetCameraTouchState( ) )
		{
			return;
		}

		// One view closes per press, checked in this order: seal, enhance, info, training. The
		// panel closes only when none of them is open.
		if( _uiSpellSeal.activeSelf ) 
			_uiSpellSeal.OnCloseSeal();
		else if( _uiSpellEnhance.activeSelf ) 
			_uiSpellEnhance.OnCloseEnhance();
		else if( _uiSpellInfo.activeSelf ) 
			_uiSpellInfo.CloseSpellInfo();
		else if( _uiSpellTraining.activeSelf ) 
		{
			// Leaving training reactivates the panel and reopens the main list.
			_uiSpellTraining.CloseUpgradePanel();
			SetActive(true);
			_uiSpellMain.OpenSpellBookPanel();
		}
		else 
			base.ESCCloseEvent();
	}

	#region [RECV]
	public bool IsOnSpellMain() 
	{
		return _uiSpellMain.activeSelf;
	}

	// Server Reply.
	public void Recv_Rpy_Spell_Train(int iTrain_Exp) 
	{
		// True means the training view is current, so it is refreshed in place.
		if( _uiSpellMain.Recv_Rpy_Spell_Train(iTrain_Exp) )
			_uiSpellTraining.Recv_Rpy_Spell_Train();
		else 
			// 소환사 강화 정보창이 안띄워진 상태이면 Main 으로 이동.
			OpenMainList();
	}

	public void Recv_Rpy_Spell_Inprint(int iSpell_PID) 
	{
		_uiSpellMain.Recv_Rpy_Spell_Inprint(iSpell_PID);
		// The seal popup is closed after the card list has been updated.
		_uiSpellSeal.OnCloseSeal();
	}

	// 스펠 강화.
	public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy, PlayerSpellInfo mySpell) 
	{
		// The card slot and the info view refresh first. The enhance popup then stores the new
		// spell and may play the effect and reopen for the next level.
		_uiSpellMain.Recv_Rpy_Spell_Enhance(mySpell.iSpell_PID);
		_uiSpellInfo.RefreshSpellInfo();

		_uiSpellEnhance.Recv_Rpy_Spell_Enhance(rpy, mySpell);
	}

	// 스펠 진화.
	public void Recv_Rpy_Spell_Evolution(int iSpell_PID) 
	{
		_uiSpellMain.Recv_Rpy_Spell_Evolution(iSpell_PID);
		_uiSpellInfo.Recv_Rpy_Spell_Evolution(iSpell_PID);
	}
	#endregion
}
