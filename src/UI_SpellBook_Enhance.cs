/*
 * Shows the enhance popup for one owned spell and sends gold or diamond enhance requests for it.
 * Opening it looks up the master row for the next enhance level, then fills in the card, the
 * current and next names, the required items, the success rate and both costs. The server reply
 * comes back through Recv_Rpy_Spell_Enhance. That method stores the updated spell, plays the
 * effect on success and reruns OpenEnhance, which shows the next level or hides the popup at the
 * cap. The button handlers read _enhanceInfo and _mySpellInfo, which OpenEnhance sets, so it must
 * have run first.
 */
using UnityEngine;

using BrivaFen;


public class UI_SpellBook_Enhance : CachingMonoBehaviour
{
	// [IN UI]
	[SerializeField] private SRCardObjectCreator _uiCard = null;
	[SerializeField] private UI_SpellBook_EnhanceItemList _uiNeedItemList = null;
	[SerializeField] private UILabel Label_CurrEnhance = null;
	[SerializeField] private UILabel Label_NextEnhance = null;
	[SerializeField] private UILabel Label_SuccPercentage = null;
	[SerializeField] private UILabel Label_GoldCost = null;
	[SerializeField] private UILabel Label_DiaCost = null;

	// [EFFECT]
	[SerializeField] private UI_SpellEffect _efxSpellEnhance = null;

	// [DATA]
	Info_Spell.Master_SpellEnhance _enhanceInfo;
	/// <summary>
	/// Replaced on every reply, so the cap checks in the button handlers compare against the level
	/// after the last upgrade.
	/// </summary>
	PlayerSpellInfo _mySpellInfo;


	#region [MonoBehaviour]
	protected override void OnDestroy() 
	{
		_uiCard = null;
		_uiNeedItemList = null;

		Label_CurrEnhance = 
		Label_NextEnhance = null;
		Label_GoldCost = 
		Label_DiaCost = null;
		Label_SuccPercentage = null;

		_efxSpellEnhance = null;
		
		base.OnDestroy();
	}
	#endregion

	#region [CLASS PRIVATE METHOD]
	/// <summary>
	/// Resolves the spell by PID from the owned spells. If the player does not own it, nothing
	/// opens and the stored state is left unchanged.
	/// </summary>
	public void OpenEnhance(int iSpellPID) 
	{
		PlayerSpellInfo mySpell;

		if( MonoSingleton<Info_Manager>.instance.Spell.TryGetMySpell(iSpellPID, out mySpell) )
			OpenEnhance(mySpell);
	}
	/// <summary>
	/// Shared exit for two cases: the spell is already capped, or no master row exists for the next
	/// level. Both show the toast and hide the popup.
	/// </summary>
	void openMsg_MaxEnhance()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Spell30", 0.5f, null);
		SetActive(false);
	}

	public void OpenEnhance(PlayerSpellInfo mySpell) 
	{
		if( Def.ValCheck.IsSpellFullEnhance(mySpell.byEnhance) ) 
		{
			openMsg_MaxEnhance();
			return;
		}

		// 강화될 수치.
		byte byEnhanceObject = (byte)(mySpell.byEnhance + 1);
		// The target level is the current level plus one, so a spell at 3 looks up the row for 4.
		// A missing row is handled the same way as the cap.
		if( !MonoSingleton<Info_Manager>.instance.Spell.TryGetMaster_SpellEnhance(byEnhanceObject, out _enhanceInfo) ) 
		{
			openMsg_MaxEnhance();
			return;
		}

		// The popup is activated and the spell stored only after both checks pass.
		SetActive(true);
		_mySpellInfo = mySpell;

		if( _uiCard != null ) 
			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.eSPELL, 
							_mySpellInfo.iSpell_PID, 0, 0, 
							_mySpellInfo.byEvolution, true);

		if( Label_CurrEnhance != null ) IconUtil.SetCardName(Label_CurrEnhance, _mySpellInfo.GetSpiritNameKey(), 
									_mySpellInfo.byEnhance, true);
		if( Label_NextEnhance != null ) IconUtil.SetCardName(Label_NextEnhance, _mySpellInfo.GetSpiritNameKey(), 
									byEnhanceObject, true);
		if( _uiNeedItemList != null ) _uiNeedItemList.SetNeedItem(_enhanceInfo.lstNeedItem);

		// A rate of exactly zero shows a localized text instead of a number. Any other rate is a
		// fraction scaled to a percentage, so 0.35 is shown as 35%.
		if( _enhanceInfo.fOpenProb == 0f ) 
		{
			Label_SuccPercentage.text = MonoSingleton<Info_Manager>.instance.String.GetString("Spell29");
		}
		else 
		{
			Label_SuccPercentage.text = string.Format("{0}%", _enhanceInfo.fOpenProb * 100f);
		}

		Util.SetLabelTextAsSortOfMoney(Label_GoldCost, _enhanceInfo.iGoldCost);
		Util.SetLabelTextAsSortOfMoney(Label_DiaCost, _enhanceInfo.iDiaCost);
	}

	/// <summary>
	/// Opens the result popup from the effect's completion callback. Without an effect object, the
	/// popup opens immediately.
	/// </summary>
	void OpenEnhanceEffect(int iSpellPID) 
	{
		if( _efxSpellEnhance != null ) 
			_efxSpellEnhance.Play(iSpellPID, new UI_SpellEffect.FuncOnEfxPlayDone(OnCloseEvolveEffect), null);
		else
			OnCloseEvolveEffect();
	}

	void OnCloseEvolveEffect()
	{
		// LevelUp Popup 을 강화 팝업으로 변경.
		MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenSpellBookEnhancePopup(_mySpellInfo);
	}

	/// <summary>
	/// Checks run in order: required items, then the enhance cap, then the gold balance. Too little
	/// gold opens the gold purchase flow instead of a toast. The request is sent with 0 here, while
	/// the diamond path sends 1.
	/// </summary>
	public void OnGoldEnhance() 
	{
		bool bItemEnough = (_enhanceInfo == null) ? true : _enhanceInfo.IsItemOn();

		if( !bItemEnough ) 
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast55");	// 재료 부족.
		else if( (int)MonoSingleton<Info_Manager>.instance.Spell.GetMaxSpellEnhance() <= _mySpellInfo.byEnhance ) 
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");	// 최대단계.
		else if( MonoSingleton<Info_Manager>.instance.User.sUser.Gold < _enhanceInfo.iGoldCost ) 
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold();
		else
			Singleton<NetManager_GS>.instance.Send_Req_Spell_Enhance(_mySpellInfo.lSpell_UID, 0);
	}

	/// <summary>
	/// Unlike the gold path, required items are not checked here. Only the cap and the diamond
	/// balance are.
	/// </summary>
	public void OnDiaEnhance() 
	{
		if( (int)MonoSingleton<Info_Manager>.instance.Spell.GetMaxSpellEnhance() <= _mySpellInfo.byEnhance ) 
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");	// 최대단계.
		else if( MonoSingleton<Info_Manager>.instance.User.sUser.Dia < _enhanceInfo.iDiaCost ) 
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia();
		else
			Singleton<NetManager_GS>.instance.Send_Req_Spell_Enhance(_mySpellInfo.lSpell_UID, 1);
	}

	public void OnCloseEnhance() 
	{
		SetActive(false);
	}

	public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy, PlayerSpellInfo mySpell) 
	{
		_mySpellInfo = mySpell;

		// A result of 1 plays the effect, and the result popup opens when the effect ends.
		if( rpy.byRet == 1 ) 
		{
			OpenEnhanceEffect(mySpell.iSpell_PID);
		}

		// Runs whether or not the enhance succeeded. It refreshes costs and items for the
		// following level, or shows the max toast and hides the popup once the new level is
		// capped.
		if( mySpell != null )
			OpenEnhance(mySpell);
	}
	#endregion
}
