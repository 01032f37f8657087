/*
 * Shows one card's property tab: race and class, six stat counters, level and experience, skill
 * slot icons, battle-cry and ability panels, and an experience-item button. InitObject must run
 * once before any update. It builds the skill icon list through a callback, wraps the battle-cry
 * and ability textures, creates the item-button helper and attaches a TweenCount to each stat
 * label. SetPropertyTab stores the card data in _cardDataRef and calls UpdatePropertyTab, which
 * refreshes every section from that shared reference. A click on a skill icon is mapped back to
 * its slot through the icon GameObject's name, and the tooltip then opens for that slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_PropertyTab : CachingMonoBehaviour
{
	// ==================================== Member Field ===================================

    [SerializeField]
    private SRCardObjectCreator _uiCard;
    [SerializeField]
    private FlexibleList2D _uiSkillList;
    [SerializeField]
    private UI_Unit_SkillTooltip _uiSkillTooltip;
    [SerializeField]
    private Transform _trButtonItemUse;

    /// <summary>
    /// Guards InitObject so components and helpers are created only once, and is exposed through
    /// m_CheckInit.
    /// </summary>
    private bool m_isInitObject = false;

	// -------------------------------- Base Info ------------------------------------

	private enum ESTAT_LABEL_TYPE : byte
	{
		/// <summary>
		/// Each value is used as an index into lstStatLabelTweenCount, so lstStatLabel must be
		/// ordered HEALTH, ATK, DEF, BATTLE, MATK, MDEF in the inspector, with at least six
		/// entries.
		/// </summary>
		HEALTH		= 0,
		ATK			,
		DEF			,
		BATTLE		,
		MATK		,
		MDEF		,

		END			,
	}

    [SerializeField]
    private UILabel Label_Level;
    [SerializeField]
    private UILabel Label_Exp;
    [SerializeField]
    private UIProgressBar Bar_Exp;
    [SerializeField]
    private Transform _trLabel_Class;
    [SerializeField]
    private Transform _trLabel_Race;
    [SerializeField]
    private GameObject _goLabel_Race;
    [SerializeField]
    private UISprite Sprite_Class;
    [SerializeField]
    private UISprite Sprite_Race;
    [SerializeField]
    private UILabel Label_Class;
    [SerializeField]
    private UILabel Label_Race;

    [SerializeField]
    private List<UILabel> lstStatLabel = new List<UILabel>();
    /// <summary>
    /// Filled by InitObject in the same order as lstStatLabel, one TweenCount per label, so indexes
    /// match ESTAT_LABEL_TYPE.
    /// </summary>
    private List<TweenCount> lstStatLabelTweenCount = new List<TweenCount>();

    // -------------------------------- Skill Info ------------------------------------
    private List<UI_Unit_SkillIcon> lstSkillIcon = new List<UI_Unit_SkillIcon>();
    [SerializeField]
    private UIWidget BattleCryAlphaCtrl;
    [SerializeField]
    private GameObject BattleCryTitle;
    [SerializeField]
    private UILabel Label_Battle_Description;
    [SerializeField]
    private UITexture texBattleCry;
    /// <summary>
    /// Wraps texBattleCry and is created in InitObject, so it is null until then.
    /// </summary>
    private UITextureColorScaled Tex_BattleCry;

    [SerializeField]
    private UIWidget AbilityAlphaCtrl;
    [SerializeField]
    private GameObject AbilityTitle;
    [SerializeField]
    private UILabel Label_Ability_Description;
    [SerializeField]
    private UITexture texAbility;
    private UITextureColorScaled Tex_Ability;

    /// <summary>
    /// Created in InitObject from _trButtonItemUse; UpdatePropertyTab calls Init on it, so that
    /// method needs InitObject to have run.
    /// </summary>
    private CButton_CardItemUse m_UseItemButton = null;
    /// <summary>
    /// Drives the experience-item button: whether it is shown, and whether it is clickable or drawn
    /// with its off sprite, from the card's experience and the user's items.
    /// </summary>
    public class CButton_CardItemUse
    {
        private UIButton            _button;
        private GameObject          gOff;
        private PlayerMyCharInfo    cardInfo;

        public CButton_CardItemUse(Transform _trans)
        {
            _button = _trans.GetComponent<UIButton>();
            // The button transform must have a child named "Sprite_Off", or FindChild returns null
            // and the .gameObject access throws.
            gOff = _trans.FindChild("Sprite_Off").gameObject;
        }

        public void Dispose()
        {
            _button = null;
            gOff = null;
        }

        /// <summary>
        /// Stores the card and re-evaluates the button state at once; UpdatePropertyTab calls this
        /// on every refresh.
        /// </summary>
        public void Init(PlayerMyCharInfo _cardInfo)
        {
            cardInfo = _cardInfo;

            SetButtonState();
        }

        private void SetButtonState()
        {
            // The button is shown only for a card with a positive UID whose experience is still
            // below the user's maximum character experience; otherwise it is hidden and the item
            // check is skipped.
            bool bExpActive = cardInfo.nCard_UID > 0 && cardInfo.iExp < MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp();
            _button.SetActive(bExpActive);

            // 활성화일때인것만 실행
            if (bExpActive)
            {
                Info_Item.HaveItemInfo haveItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem_Terms(
                    (Info_Item.HaveItemInfo item) =>
                    {
                        return item.CheckItemType(Info_Item.EITEM_TYPE.EXP, 0);
                    });
                // With no EXP-type item found, or one whose PID is 0, the off sprite is shown and
                // the button is disabled, but it stays visible.
                bool bItemActive = haveItem == null || haveItem.PID == 0;
                gOff.SetActive(bItemActive);
                _button.enabled = !bItemActive;
            }
        }
    }

    // ==================================== Property ===================================

    // -------------------------------- Base Info ------------------------------------

    public bool m_CheckInit
    {
        get { return m_isInitObject; }
    }

    // ==================================== Member Func ===================================

    // ------------------------- base func ------------------------
    protected override void OnDestroy()
    {
		Util.ListDeleteAll(lstStatLabel);
		Util.ListDeleteAll(lstStatLabelTweenCount);
        Label_Level = null;
        Label_Exp = null;
        Bar_Exp = null;
        Sprite_Class = null;
        Sprite_Race = null;
        Label_Class = null;
        _trLabel_Class = null;
        Label_Race = null;
        _goLabel_Race = null;
        _trLabel_Race = null;
        Util.ListDeleteAll(lstSkillIcon);
        BattleCryAlphaCtrl = null;
        BattleCryTitle = null;
        UITextureColorScaled.CleanUp(ref Tex_BattleCry);
        Label_Battle_Description = null;
        AbilityAlphaCtrl = null;
        AbilityTitle = null;
        UITextureColorScaled.CleanUp(ref Tex_Ability);
        Label_Ability_Description = null;
        // m_UseItemButton is only created in InitObject, so it is null if InitObject never ran.
        if (m_UseItemButton != null)
            m_UseItemButton.Dispose();
        m_UseItemButton = null;

        _cardDataRef = null;
        _uiCard = null;
        _uiSkillList = null;
        _uiSkillTooltip = null;
        _trButtonItemUse = null;

        base.OnDestroy();
    }

    // ------------------------- logic func ------------------------
    void OnDisable()
	{
		// Closes any open tooltip when the tab is hidden so that it does not stay on screen
		// without its tab.
		if (_uiSkillTooltip != null)
			_uiSkillTooltip.CloseTooltip();
	}

    public void InitObject()
    {
        if (m_isInitObject) return;
        m_isInitObject = true;

        // create skill list
        if (_uiSkillList != null)
        {
            // The list calls OnCreateSkillIcon once per cell with its slot index; this fills
            // lstSkillIcon in slot order.
            _uiSkillList.Create(OnCreateSkillIcon);
        }

        if (_uiSkillTooltip != null)
        {
            _uiSkillTooltip.Init();
        }

        Tex_BattleCry = new UITextureColorScaled(texBattleCry);
        Tex_Ability = new UITextureColorScaled(texAbility);
        m_UseItemButton = new CButton_CardItemUse(_trButtonItemUse);
        // Adds a TweenCount to each stat label's GameObject so stat values can count up or down
        // instead of jumping.
        foreach ( UILabel uiLabel in lstStatLabel )
        {
            TweenCount tc = uiLabel.cachedGameObject.AddComponent<TweenCount>();
            tc.uiText = uiLabel;
            lstStatLabelTweenCount.Add(tc);
        }
    }

    /// <summary>
    /// Sets up each created cell as a skill icon for its slot. InitObject on the icon renames the
    /// GameObject to idxSlot, which OnClickSkillIcon parses later.
    /// </summary>
    private void OnCreateSkillIcon(int idxSlot, GameObject goCell)
    {
        UI_Unit_SkillIcon uiSkill = goCell.GetComponent<UI_Unit_SkillIcon>();
        uiSkill.InitObject(idxSlot);
        lstSkillIcon.Add(uiSkill);
    }

    // -------------------------------- base UI ------------------------------------

    void SetBaseInfo( bool bPlayAniStatCount )
    {
        // Fills the six stat counters. Five read their values from myCharStat; BATTLE uses the
        // card's computed battle power.
        SetRaceAndClass();
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.HEALTH)], Info_Stat.ECHAR_STAT_TYPE.HP, bPlayAniStatCount );
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.ATK)], Info_Stat.ECHAR_STAT_TYPE.ATK, bPlayAniStatCount );
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.DEF)], Info_Stat.ECHAR_STAT_TYPE.DEF, bPlayAniStatCount );
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.BATTLE)], _cardDataRef.myCharInfo.Calc_BattlePower_Card(), bPlayAniStatCount );
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.MATK)], Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK, bPlayAniStatCount );
		setStatLabel( lstStatLabelTweenCount[(int)(ESTAT_LABEL_TYPE.MDEF)], Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF, bPlayAniStatCount );
    }

	void setStatLabel(TweenCount tc, Info_Stat.ECHAR_STAT_TYPE type, bool bPlayAniStatCount)
    {
		// The stat value is converted to int with Convert.ToInt32, which rounds a fractional value
		// to the nearest integer.
		setStatLabel( tc, System.Convert.ToInt32( _cardDataRef.myCharStat[type] ), bPlayAniStatCount );
    }

	void setStatLabel(TweenCount tc, int toVal, bool bPlayAniStatCount)
	{
		// When animating, the counter starts from the value it last showed. For example, a
		// previous value of 120 and a new value of 150 counts from 120 to 150; without animation
		// from and to are both 150.
		if ( bPlayAniStatCount )
		{	
			tc.from = tc.to; 
			tc.to = toVal;
			tc.ResetToBeginning();
		}
		else
			tc.from = tc.to = toVal;

		// Plays in both branches, so the label text is also updated when no animation is wanted,
		// because from equals to.
		tc.PlayForward();
	}

    void SetRaceAndClass()
    {
        IconUtil.SetCharClassIcon( Sprite_Class, _cardDataRef.masterCharInfo.CardType.JobClassType );
        IconUtil.SetCharTribeIcon( Sprite_Race, _cardDataRef.masterCharInfo.CardType.TribeType );

		Label_Class.text = MonoSingleton<Info_Manager>.instance.String.GetClassString( _cardDataRef.masterCharInfo.CardType.JobClassType );

		// Summoners show no race label; for other classes, the race label is filled and placed to
		// the right of the class label.
		if (_cardDataRef.masterCharInfo.CardType.JobClassType == Info_Char.E_JOB_CLASS.SUMMONER)
		{
			_goLabel_Race.SetActive(false);
		}
		else
		{
			Label_Race.text = MonoSingleton<Info_Manager>.instance.String.GetTribeString(_cardDataRef.masterCharInfo.CardType.TribeType);

			// The race label is moved to class x + class label width + 54. For a class label at x
			// 10 with width 80, the race label goes to x 144, and its own y is kept.
			Vector3 vx = _trLabel_Class.localPosition;
			float fWidth = Label_Class.width;
			_trLabel_Race.localPosition = new Vector3(vx.x + fWidth + 54, _trLabel_Race.localPosition.y);

			_goLabel_Race.SetActive(true);
		}
    }

    void SetLevelInfo()
    {
		// Level data is looked up only for an owned card; for a card not owned, or when no level
		// matches the experience, the level, experience label and bar are all hidden.
		LevelData levelData = _cardDataRef.bHaveCard ? MonoSingleton<Info_Manager>.instance.Card.TryGetLevelInfoByExp( _cardDataRef.myCharInfo.iExp ) : null;
		if ( levelData != null )
		{
			Label_Level.enabled = Label_Exp.enabled = true;
			Bar_Exp.SetActive(true);

			int nLv = levelData.Level;
			Label_Level.text = Info_String.FormatLevelString( nLv );

            // Below the user's maximum character experience the label and bar show progress within
            // the current level; at or above it they show the max string and a full bar.
            if (_cardDataRef.myCharInfo.iExp < MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp())
            {
                Label_Exp.text = levelData.FormatExpString(_cardDataRef.myCharInfo.iExp);
                Bar_Exp.value = levelData.GetExpRatio(_cardDataRef.myCharInfo.iExp);
            }
            else
            {
                Label_Exp.text = Info_String.FormatExpMaxString();
                Bar_Exp.value = 1.0f;
            }
		}
		else		
		{
			Label_Level.enabled = Label_Exp.enabled = false;
			Bar_Exp.SetActive(false);
		}
    }

    void SetSkillInfo()
    {
        Info_Skill infoSkill = MonoSingleton<Info_Manager>.instance.Skill;
        bool bHaveCard = _cardDataRef.bHaveCard;
        int nTotalIconCount = lstSkillIcon.Count;                                       // 최대 카드 슬롯 수
        int nValidSkillCount = Mathf.Min(nTotalIconCount, _cardDataRef.iSkillCount);    // 실제 존재하는 카드 슬롯 수(무조건 nTotalIconCount와 같거나 하위이다.)

        // 실제 존재하는 개수 만큼
        for (int i = 0; i < nValidSkillCount; ++i)
        {
            UI_Unit_CardInfoData.SkillData skillData = _cardDataRef[i];
            // A slot is usable only if the card is owned and its enhancement reaches the slot's
            // requirement. For example, a requirement of 2 with byEnhance 1 shows the slot as not
            // usable. Cards not owned display level 0.
            int nNeedEnhance = Info_Skill.GetNeedEnhance(i);
            int nDisplayLevel = bHaveCard ? skillData.iSkillLevel : 0;
            bool bSkillUsable = bHaveCard && (nNeedEnhance <= _cardDataRef.byEnhance);
            lstSkillIcon[i].SetSkillIcon(skillData.iSkillPID, nDisplayLevel, bSkillUsable);
        }
        // 존재하지 않는 부분도 초기화한다.
        for (int i = nValidSkillCount; i < nTotalIconCount; ++i)
        {
            // Slots beyond the card's skill count are cleared with PID 0. For example, with 5
            // icons and 3 skills, slots 3 and 4 are cleared here.
            lstSkillIcon[i].SetSkillIcon(0, 0, false);
        }

        int nBattleCrySkillPID = _cardDataRef.masterCharInfo.BattleCrySkillPID;
        // Stays 0.2, which dims the panel and hides its title, when there is no battle-cry PID or
        // its master data is not found; it becomes 1 only on a successful lookup.
        float fBattleCryAlpha = 0.2f;
        Info_Skill.Master_Skill battleSkill = null;
        if (nBattleCrySkillPID > 0
            && infoSkill.TryGetSkillData(nBattleCrySkillPID, out battleSkill))
        {
            fBattleCryAlpha = 1.0f;
            Tex_BattleCry.SetSkillIcon(battleSkill.strIconName);
            // The icon is drawn in colour only when the card is owned.
            Tex_BattleCry.SetActiveColored(bHaveCard);
            Label_Battle_Description.text = battleSkill.GetSkillDesc();
        }
        else
        {
            Tex_BattleCry.SetTexture(null);
            Label_Battle_Description.text = string.Empty;
        }
        BattleCryAlphaCtrl.alpha = fBattleCryAlpha;
        BattleCryTitle.SetActive(fBattleCryAlpha >= 1.0f);

        int nAbilitySkillPID = _cardDataRef.masterCharInfo.AbilitySkillPID;
        // Same rule as the battle-cry panel: dimmed to 0.2 with an empty icon and description
        // unless the ability skill is found.
        float fAbilityAlpha = 0.2f;
        Info_Skill.Master_Skill abilitySkill = null;
        if (nAbilitySkillPID > 0
            && infoSkill.TryGetSkillData(nAbilitySkillPID, out abilitySkill))
        {
            fAbilityAlpha = 1.0f;
            Tex_Ability.SetSkillIcon(abilitySkill.strIconName);
            Tex_Ability.SetActiveColored(bHaveCard);
            Label_Ability_Description.text = abilitySkill.GetSkillDesc();
        }
        else
        {
            Tex_Ability.SetTexture(null);
            Label_Ability_Description.text = string.Empty;
        }
        AbilityAlphaCtrl.alpha = fAbilityAlpha;
        AbilityTitle.SetActive(fAbilityAlpha >= 1.0f);
    }

    // ------------------------- 외부호출 ------------------------
    private UI_Unit_CardInfoData _cardDataRef = null;    // 별도의 refrecne로 inst를 만들지 않도록 한다.
    public void SetPropertyTab(UI_Unit_CardInfoData cardData)
    {
        // Compares references, so stat counters animate only when the same data object is passed
        // again; a different card's data sets the counters directly to their new values.
        bool bSameData = (_cardDataRef == cardData);
        _cardDataRef = cardData;
        SetActive(true);
		UpdatePropertyTab( bSameData );
    }

    public void ClosePropertyTab()
    {
        SetActive(false);
    }

	public void UpdatePropertyTab( bool bPlayAniStatCount = true )
	{
		SetBaseInfo(bPlayAniStatCount);
		SetLevelInfo();
		SetSkillInfo();

        // Needs InitObject to have run, because m_UseItemButton is created there.
        m_UseItemButton.Init(_cardDataRef.myCharInfo);

		// The large card view receives the card's PID, level, enhancement, evolution and owned
		// flag.
		if(_uiCard != null)
			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.LARGE,
								_cardDataRef.iCardPID,
								_cardDataRef.iCharLevel,				// Char_Level.
								_cardDataRef.byEnhance,
								_cardDataRef.byEvolution,
                                _cardDataRef.bHaveCard);
	}

    // ------------------------- signal ------------------------
	public void OnClickSkillIcon(GameObject gIcon)
	{
		if (_uiSkillTooltip == null)
			return;
		// The icon's GameObject name was set to its slot index by UI_Unit_SkillIcon.InitObject, so
		// a name that is not numeric makes Convert.ToInt32 throw.
		int idx = System.Convert.ToInt32(gIcon.name);
		UI_Unit_CardInfoData.SkillData skillData = _cardDataRef[idx];
		// No tooltip opens when the data has no skill for that index.
		if (skillData != null)
			_uiSkillTooltip.OpenSkillToolTip(_cardDataRef, skillData, gIcon.transform);
	}

	public void OnReleaseSkillIcon()
	{
		if (_uiSkillTooltip != null)
			_uiSkillTooltip.CloseTooltip();
	}
}
