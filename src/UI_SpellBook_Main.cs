/*
 * Hosts the spell book main view: a summoner list and the spell cards of the selected summoner.
 * Both read from one summoner data object owned here. The manager calls InitObject once, then
 * InitData and OpenSpellBookPanel each time the panel opens. Choosing another summoner rebuilds
 * the card list from the data. Server replies go to the data object first, and its result then
 * drives the card list.
 */
using UnityEngine;


public class UI_SpellBook_Main : CachingMonoBehaviour
{
	// [IN UI]
	[SerializeField] private UI_SpellBook_List _spellList = null;
	[SerializeField] private UI_SpellBook_SummonerList _summonerList = null;

	#region [CLASS PRIVATE DATA]
	private UI_SpellBook_Manager _uiSpellBookMgr;

	private UI_SpellBook_SummonerData _dataSummoner = new UI_SpellBook_SummonerData();
	/// <summary>
	/// Reads through the data object, so a selection made by SetCurrSummoner is seen here
	/// immediately.
	/// </summary>
	private int iCurrSummonerPID { get { return _dataSummoner.iCurrSummonerCardPID; } }
	#endregion
	#region [GET FROM _dataSummoner]
	public string summonerClassName { get { return _dataSummoner.summonerClassName; } }
	#endregion

	#region [MonoBehaviour]
	protected override void OnDestroy() 
	{
		_spellList = null;
		_summonerList = null;

		// Takes the field by ref so the helper can release the data and reset this reference.
		UI_SpellBook_SummonerData.Destroy(ref _dataSummoner);

		base.OnDestroy();
	}
	#endregion

	#region [CLASS PUBLIC METHOD]
	public void InitObject(UI_SpellBook_Manager uiSpellBookMgr) 
	{
		_uiSpellBookMgr = uiSpellBookMgr;

		if( _summonerList != null ) 
			_summonerList.InitObject(this);

		if( _spellList != null ) 
			_spellList.InitObject(uiSpellBookMgr);
	}

	public void InitData() 
	{
		_dataSummoner.InitSummonerList();
	}

	public void OpenSpellBookPanel() 
	{
		SetActive(true);

		if( _summonerList != null ) 
			_summonerList.SetSummonerList(_dataSummoner.lstSummonerSpell, iCurrSummonerPID);

		SetSpellCardList();

		// FTUE : SpellEngraveAble Check.
		int iFindFirstEngraveSpellPID = MonoSingleton<Info_Manager>.instance.Spell.FindSpellBookSealEnablePID(iCurrSummonerPID);
		// Finds the first spell of the current summoner that can be sealed, where -1 means none.
		// Its row index in the card list is passed to the navigation condition, which is raised
		// only when it is not already met.
		if( iFindFirstEngraveSpellPID != -1 ) 
		{
			int idxFindCard = _spellList.FindSpellIndex(iFindFirstEngraveSpellPID);
			if( idxFindCard != -1 ) 
			{
				if( !LobbyNaviSystem.current.CheckCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.SPELL_ENGRAVE_ABLE) ) 
					LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.SPELL_ENGRAVE_ABLE, idxFindCard);
			}
		}
	}

	public void CloseSpellBookPanel() 
	{
		if( _summonerList != null ) 
			_summonerList.OnCloseList();

		if( _spellList != null ) 
			_spellList.OnCloseList();

		SetActive(false);
	}

	public void OnCloseSpellBookMgr() 
	{
		// The data is cleared before the subviews close.
		_dataSummoner.Clear();

		CloseSpellBookPanel();
	}

	public void SetSpellCardList() 
	{
		if( _spellList != null ) 
			_spellList.SetSpellCardList(_dataSummoner.GetSpellList());
	}

	
	public void OnSummonerChanged(int iNewSummonerPID) 
	{
		// 다른 소환사 선택했을 경우, 원래 선택되어 있던 소환사와 다르다면, 리스트 업데이트.
		if( this.iCurrSummonerPID != iNewSummonerPID ) 
		{
			_dataSummoner.SetCurrSummoner(iNewSummonerPID);

			SetSpellCardList();
		}
	}

	public void OnClickSummonerTraining() 
	{
		// Requires a selected summoner (PID above 0) and a manager. When no next spell is left to
		// unlock, the completion popup is shown instead of the training view.
		if( iCurrSummonerPID > 0 && _uiSpellBookMgr != null ) 
		{
			// 소환사 능력 강화 정보 팝업.
			if( _dataSummoner.infoNextOpenSpell != null ) 
				_uiSpellBookMgr.OpenSummonerTraining(_dataSummoner);
			else 
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Popup84");	// 모든 강화완료라는 팝업 띄우기.
		}
	}

	// 서버에서 답장이 온 경우.
	public bool Recv_Rpy_Spell_Train(int iTrain_Exp) 
	{
		// The manager refreshes the training view on true and returns to the main list on false.
		return _dataSummoner.Recv_Rpy_Spell_Train(iTrain_Exp);
	}

	// 스펠 각인.
	public void Recv_Rpy_Spell_Inprint(int iSpell_PID) 
	{
		if( _spellList != null ) 
		{
			// When the data returns null, the card list keeps its current contents.
			var lstSpellSorted = _dataSummoner.Recv_Rpy_Spell_Inprint();
			if( lstSpellSorted != null ) 
				_spellList.Recv_Rpy_Spell_Inprint(lstSpellSorted, iSpell_PID);
		}
	}

	// 스펠 강화.
	public void Recv_Rpy_Spell_Enhance(int iSpell_PID) 
	{
		if( _spellList != null ) 
			_spellList.Recv_Rpy_Spell_Enhance(iSpell_PID);
	}

	// 스펠 진화.
	public void Recv_Rpy_Spell_Evolution(int iSpell_PID) 
	{
		if( _spellList != null ) 
			_spellList.Recv_Rpy_Spell_Evolution(iSpell_PID);
	}

	#endregion
}
