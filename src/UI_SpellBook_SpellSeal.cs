/*
 * Popup for imprinting a spell: it shows the card, spirit and spell names, skill icon and
 * description, plus the gold and dia costs. UpDateSealPopup recomputes two affordability flags
 * from the user's current balances. The two seal buttons read those flags to either send an
 * imprint request or open a purchase popup.
 */
using UnityEngine;
using BrivaFen;

public class UI_SpellBook_SpellSeal : CachingMonoBehaviour
{
	// CachingMonoBehaviour abstract method
	#region [Required] Frequently Accessed UI Object
	[SerializeField] private SRCardObjectCreator _uiCard;
	[SerializeField] private UILabel Label_SpellName;
	[SerializeField] private UILabel Label_SkillName;
	[SerializeField] private UITexture Tex_Skill;
	[SerializeField] private UILabel Label_SkillDesc;
	[SerializeField] private UILabel Label_CostGold;
	[SerializeField] private UILabel Label_CostDia;
	#endregion

	private Info_Spell.Master_Spell _spellInfo;
	/// <summary>
	/// Set only in UpDateSealPopup, so these reflect balances at the last refresh, not at the
	/// click.
	/// </summary>
	private bool _bHaveGold;
	private bool _bHaveDia;

	#region [System] Unity
	// CachingMonoBehaviour abstract method
	protected override void OnDestroy()
	{
		this._uiCard = null;
		this.Label_SpellName = null;
		this.Label_SkillName = null;
		this.Tex_Skill = null;
		this.Label_SkillDesc = null;
		this.Label_CostGold = null;
		this.Label_CostDia = null;

		this._spellInfo = null;
		base.OnDestroy();
	}
	#endregion

	#region [Interface]
	public void OpenSealPopup(Info_Spell.Master_Spell spellInfo)
	{
		this._spellInfo = spellInfo;

		// 팝업 갱신
		this.UpDateSealPopup();

		// Widgets are filled before the popup is shown.
		this.SetActive(true);
	}
	public void UpDateSealPopup()
	{
		this._uiCard.SetCardData(SRCardObject.ECARD_TYPE.SUMMONER, this._spellInfo.iPID, 0, 0, 1, true);

		MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_SpellName, this._spellInfo.strSpiritName);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_SkillName, this._spellInfo.strSpellName);

		IconUtil.SetSpellIcon(this._spellInfo, this.Tex_Skill);
		UI_SpellBook_Tooltip.SetSpellDesc(this.Label_SkillDesc, this._spellInfo, 1);

		Info_User user = MonoSingleton<Info_Manager>.instance.User;

		this._bHaveGold = this.CheckCost(this.Label_CostGold, user.sUser.Gold, this._spellInfo.iInprintCost_Gold);
		this._bHaveDia = this.CheckCost(this.Label_CostDia, user.sUser.Dia, this._spellInfo.iInprintCost_Dia);
	}
	/// <summary>
	/// Equal amounts count as affordable, so 100 held against a cost of 100 returns true. The label
	/// always shows the needed amount, not the held one.
	/// </summary>
	private bool CheckCost(UILabel Label_Cost, int haveCoin, int needCoin)
	{
		bool bHaveCost = false;
		// 보유 코인이 각인 비용보다 적다면
		if(haveCoin < needCoin)
		{
			bHaveCost = false;
			// 라벨 텍스트 색상 붉은색 변경
			Label_Cost.color = new Color32(255, 0, 0, 255);
		}
		else
		{
			bHaveCost = true;
			// 라벨 텍스트 색상 흰색 변경
			Label_Cost.color = new Color32(255, 255, 255, 255);
		}
		// 해당 코인 보유량 텍스트 갱신
		Util.SetLabelTextAsSortOfMoney(Label_Cost, needCoin);

		return bHaveCost;
	}
	#endregion

	#region [UGUI Callback]
	public void OnNormalSeal()
	{
		// The flag comes from the last UpDateSealPopup. Request type 0 here is the gold imprint
		// and type 1 in OnPremiumSeal is the premium one.
		if (this._bHaveGold == true)
		{
			// 골드 각인 요청
			Singleton<NetManager_GS>.instance.Send_Req_Spell_Inprint(this._spellInfo.iPID, (byte)0);
		}
		else
		{
			// UpDateSealPopup is handed to OpenBuyGold as its callback so the flags and cost
			// colors can be recomputed.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.YES_NO, this.UpDateSealPopup);
		}
	}
	public void OnPremiumSeal()
	{
		if (_bHaveDia == true)
		{
			// 프리미엄 각인권 요청
			Singleton<NetManager_GS>.instance.Send_Req_Spell_Inprint(this._spellInfo.iPID, (byte)1);
		}
		else
		{
			//다이아 부족시 충전
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.YES_NO);
		}
	}
	public void OnCloseSeal() { this.SetActive(false); }
	#endregion
}
