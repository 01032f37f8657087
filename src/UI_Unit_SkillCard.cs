/*
 * Shows one skill as a row in the skill tab's scroll list, with its icon, name, level, maximum
 * level, gold cost and a locked or unlocked layout chosen from the card's enhancement.
 * SetSkillCard stores the card, the skill and the shared tooltip, and works out whether the user
 * has enough gold. OnClickSkillUp checks gold, skill points and maximum level in that order before
 * it plays effects and sends the skill-up request. Pressing the icon opens the shared tooltip at
 * _tooltipPos.
 */
using UnityEngine;

public class UI_Unit_SkillCard : UIScrollCell
{
	// ==================================== Member Field ===================================
	[SerializeField]
	private GameObject				_rootUnLockedObj;
	[SerializeField]
	private GameObject				_rootLockedObj;
	[SerializeField]
	private Transform				_tooltipPos;

    [SerializeField]
    private UITexture               Tex_Skill;
    [SerializeField]
    private UILabel                 Label_PID;
    [SerializeField]
    private UILabel                 Label_Name;
    [SerializeField]
    private UILabel                 Label_Level;
    [SerializeField]
    private UILabel                 Label_Maxlevel;
    [SerializeField]
    private UILabel                 Label_Gold;
    [SerializeField]
    private UILabel                 Label_Lock;

	[SerializeField]
	private NcEffectEventCatcher	_efx_SkillIcon;
	[SerializeField]
	private NcEffectEventCatcher	_efx_SkillUpButton;

	// ==================================== Member Function ===================================
	private Color					_defGoldColor;

	private UI_Unit_CardInfoData	_cardData;
	private UI_Unit_CardInfoData.SkillData	_skillData;
	private UI_Unit_SkillTooltipSimple		_uiSkillTooltip;

	/// <summary>
	/// Starts true, so a click before SetSkillCard has run opens the buy-gold popup.
	/// </summary>
	private bool		_isNotEnoughGold = true;

	void Awake()
	{
		// Reads the colour in Awake, before SetSkillCard can turn the label red.
		_defGoldColor = Label_Gold.color;
        Label_PID.cachedGameObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_rootUnLockedObj = null;
		_rootLockedObj = null;
		_tooltipPos = null;

		Tex_Skill = null;
		Label_PID = null;
		Label_Name = null;
		Label_Level = null;
		Label_Maxlevel = null;
		Label_Gold = null;
		Label_Lock = null;

		_efx_SkillIcon = null;
		_efx_SkillUpButton = null;

		_skillData = null;
		_cardData = null;
		_uiSkillTooltip = null;

		base.OnDestroy();
	}

	public void SetSkillCard(UI_Unit_CardInfoData cardData, UI_Unit_CardInfoData.SkillData skillData, UI_Unit_SkillTooltipSimple uiSkillTooltip)
	{
		_cardData = cardData;
		_skillData = skillData;
		_uiSkillTooltip = uiSkillTooltip;

		IconUtil.SetSkillIcon(Tex_Skill, skillData.strIconName);
		Label_Name.text = _skillData.strSkillName;
		Label_Level.text = _skillData.iSkillLevel + "";
		Label_Maxlevel.text = string.Format("/ {0}", _skillData.iSkillMaxLevel);
		Util.SetLabelTextAsSortOfMoney(Label_Gold, _skillData.iNeedGold);

		// The cost is compared with the user's gold at the time this runs. For example, a cost of
		// 500 with 300 gold turns the label red and routes clicks to the buy-gold popup.
		_isNotEnoughGold = _skillData.iNeedGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold;
		Label_Gold.color = _isNotEnoughGold ? Color.red : (Label_Gold.color = _defGoldColor);

		CheckLock(_skillData.byNeedEnhance, cardData.byEnhance);
	}

	private void CheckLock(int byNeedEnhance, byte byNowEnhnace)
	{
		// Locked when the required enhancement is above the card's current one. For example, a
		// requirement of 3 with enhancement 2 shows the locked root, with 3 formatted into the
		// lock text.
		if (byNeedEnhance > byNowEnhnace)
		{
			_rootLockedObj.SetActive(true);
			_rootUnLockedObj.SetActive(false);
			Label_Lock.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Unit27"), byNeedEnhance);

			Label_Name.color = new Color32(190, 66, 23, 255);
			Label_Name.effectStyle = UILabel.Effect.None;
		}
		else
		{
			_rootLockedObj.SetActive(false);
			_rootUnLockedObj.SetActive(true);

			Label_Name.color = new Color32(255, 211, 75, 255);
			Label_Name.effectStyle = UILabel.Effect.Shadow;
		}
	}

	// 스킬 업
	public void OnClickSkillUp()
	{
		if (_isNotEnoughGold)
		{
			// The refresh callback passed with the popup re-runs RefreshSkillTab, so the gold
			// colours and lock states are recalculated after gold is bought.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OK_CANCEL, UI_Unit_CardInfo.GetUnitScript().m_SkillTab.RefreshSkillTab);
			return;
		}
		if (MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast10");
			return;
		}
		if (_skillData.iSkillMaxLevel <= _skillData.iSkillLevel)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast11");
			return;
		}

		// 이펙트 출력
		if (_efx_SkillIcon != null)
		{
			_efx_SkillIcon.PlayEffect();
		}
		if (_efx_SkillUpButton != null)
		{
			_efx_SkillUpButton.PlayEffect();
		}

		// 스킬 증가 요청
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Char_SkillUp(_cardData.lCardUID, _cardData.iCardPID, (byte)_skillData.iSlotIndex, _skillData.iSkillPID, MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint, _skillData.iNeedGold);
	}

	// 스킬 툴팁 설명 창 열기
	public void OnPressSkillIcon()
	{
		if (_uiSkillTooltip != null)
		{
			_uiSkillTooltip.OpenSkillToolTip(_cardData, _skillData, _tooltipPos);
		}
	}
}
