/*
 * Runs the unit card detail screen that appears after the card selection screen. OpenUnitInfo
 * builds the tab button list once, creates a UI_Unit_CardInfoData for the chosen PID, fills the
 * base info panel and selects tab 0. SetTab recolors the tab buttons, stores the resolved index in
 * _iCurrTabIndex and dispatches to one of three Init*Tab methods; each opens its own panel and
 * closes the other two. Card switching and refreshes reuse _iCurrTabIndex, so the same tab stays
 * on screen. The static script_CardInfo is set on first open, cleared on destroy, and also serves
 * as the "already initialized" test in OpenUnitInfo.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using EUNIT_TAB = UI_Unit_CardInfo.EUNIT_TAB;

/** 
 * @file	UI_Unit_CardInfo.cs
 * @brief	유니트 카드 정보 컨트롤(카드 선택창 뒤에 뜨는 화면) 
 */
public partial class UI_Unit_CardInfo : CachingMonoBehaviour
{
	private static UI_Unit_CardInfo	script_CardInfo;

	// base info
	[SerializeField] private UI_Unit_BaseInfo		script_BaseInfo;
	/// <summary>
	/// Lazy accessor: the base info panel runs InitObject the first time it is reached
	/// uninitialized. The property and skill tab accessors below work the same way, but the stone
	/// tab accessor returns its field without any init.
	/// </summary>
	public UI_Unit_BaseInfo		m_BasInfo		{ get { if (!script_BaseInfo.initialized) script_BaseInfo.InitObject(); return script_BaseInfo; } }
	
	[SerializeField] private UI_Unit_PropertyTab	script_PropertyTab;
	public UI_Unit_PropertyTab	m_Property		{ get { if (!script_PropertyTab.m_CheckInit) script_PropertyTab.InitObject(); return script_PropertyTab; } }
	
	[SerializeField] private UI_Unit_SkillTab		script_SkillTab;
	public UI_Unit_SkillTab		m_SkillTab		{ get { if (!script_SkillTab.m_CheckInit) script_SkillTab.InitObject(); return script_SkillTab; } }
	
	[SerializeField] private UI_Unit_StoneTab		script_StoneTab;
	public UI_Unit_StoneTab		m_StoneTab		{ get { return script_StoneTab; } }

	[SerializeField] private UI_Unit_PopupBackground	_uiPopupBG;

#region [ variables ]
    /// <summary>
    /// Holds the on and off sprite objects and the label of one tab button, plus the tab's enum
    /// value, which decides whether the unowned-card dimming applies.
    /// </summary>
    struct SUNIT_TAB
    {
        public GameObject Sprite_On;
        public GameObject Sprite_Off;
        public UILabel Label_Text;
        private byte    byType;
        bool            m_HaveCard;
        
        /// <summary>
        /// The tab transform must have children named exactly "Sprite_On", "Sprite_Off" and
        /// "Label_Text"; FindChild returns null for a missing child, and the member access that
        /// follows then throws.
        /// </summary>
        public SUNIT_TAB(Transform trTab, byte _byType, bool bHaveCard = false)
        {
            byType = _byType;
            this.Sprite_On = trTab.FindChild("Sprite_On").gameObject;
            this.Sprite_Off = trTab.FindChild("Sprite_Off").gameObject;
            this.Label_Text = trTab.FindChild("Label_Text").GetComponent<UILabel>();
            m_HaveCard = bHaveCard;
        }

        public void SetTabSelected()
        {            
            Sprite_On.SetActive(true);
            Sprite_Off.SetActive(false);
            Label_Text.color = Color.white;
            Label_Text.effectStyle = UILabel.Effect.Shadow;
        }
        
        public void SetTabUnSelected(bool bHaveCard = true)
        {
            m_HaveCard = bHaveCard;            
            
            Sprite_On.SetActive(false);
            UISprite _Sprite_Off = Sprite_Off.GetComponent<UISprite>();
            // Only the SKILL tab gets the darker label and tinted off sprite, and only when the
            // card is not owned. Every other unselected tab gets the normal colors with a white
            // off sprite.
            if (byType == (byte)EUNIT_TAB.SKILL && bHaveCard == false)
            {
                Label_Text.color = new Color32(100, 100, 100, 255);
                _Sprite_Off.color = new Color32(150, 150, 150, 255);
            }
            else
            {
                Label_Text.color = new Color32(155, 146, 123, 255);
                _Sprite_Off.color = Color.white;
            }

            Sprite_Off.SetActive(true);
            Label_Text.effectStyle = UILabel.Effect.None;
        }
        public bool IsHaveCard()
        {
            return m_HaveCard;
        }
    };

    /// <summary>
    /// Each value is both an index into lstTab and the digit suffix of a "Button_Tab_" object. END
    /// is the tab count (3) and has no button.
    /// </summary>
    public enum EUNIT_TAB : byte
    {	PROPERTY = 0
    ,	SKILL
    ,	SUMMONSTONE
    ,	END
    };

    List<SUNIT_TAB>	lstTab = new List<SUNIT_TAB>();
    int				_iCurrTabIndex;
	
	UI_Unit_CardInfoData	_cardData;
	/// <summary>
	/// Both return 0 before any card data is loaded. SetTab and OnClickTabButton treat lCardUID
	/// &lt;= 0 as "card not owned".
	/// </summary>
	public int		iCardPID		{ get { return (_cardData == null ? 0 : _cardData.iCardPID); } }
	public long		lCardUID		{ get { return (_cardData == null ? 0 : _cardData.lCardUID); } }
	public UI_Unit_CardInfoData		sCharInfo		{ get { return _cardData; } }

#endregion

	/// <summary>
	/// Returns null until the first OpenUnitInfo call, and again after OnDestroy.
	/// </summary>
	public static UI_Unit_CardInfo GetUnitScript()
	{
		return script_CardInfo;
	}

#region [상속함수]
	/// <summary>
	/// Clearing the static stops GetUnitScript from returning a destroyed instance. _lstOpenPopup
	/// is nulled here, and OnDisable checks for null before using it.
	/// </summary>
	protected override void OnDestroy()
	{
		script_CardInfo = null;

		this.script_BaseInfo = null;
		this.script_PropertyTab = null;
		this.script_SkillTab = null;
		this.script_StoneTab = null;

		this._uiPopupBG = null;
		_gPopupRoot = null;
		_ItemUsePopup = null;
		_cardState = null;
		_EquipPreview = null;
		_equipPopup = null;
		_lstOpenPopup.Clear();
		_lstOpenPopup = null;
		Util.ListDeleteAll(lstTab);

		if(_cardData != null) {
		    _cardData.Clear();
		    _cardData = null;
		}
		base.OnDestroy();
	}
#endregion
	
#region [명령함수]
	void InitObject()
	{
        script_CardInfo = this;
        Transform trRoot = cachingTR;
		// lstTab is filled in enum order from "TabInfo/TabButton_List/Button_Tab_0" up to
		// "Button_Tab_2". For example, i = 1 looks up "Button_Tab_1", which becomes the SKILL
		// entry.
		Transform trTabRoot = trRoot.FindChild("TabInfo/TabButton_List");
		string strTabPath = "Button_Tab_";
		for(byte i = 0; i < (byte)EUNIT_TAB.END; ++i)
		{
			Transform trTab = trTabRoot.FindChild(string.Format("{0}{1}", strTabPath, i));
			lstTab.Add(new SUNIT_TAB(trTab, i));
		}

		InitPopups();
	}
	
	// 캐릭터 선택창에서 열림
	public void OpenUnitInfo(object iPID)
	{
        SetActive(true);
		if(script_CardInfo == null)
			InitObject();

		// iPID must be a boxed int; the cast throws InvalidCastException for any other boxed type.
		initCardInfo((int)iPID);
        PanelManager.instance.Top.SetTopInfo();

        // Every open starts on the PROPERTY tab, whichever tab was last shown.
        SetTab(0);
	}

	void initCardInfo(int iPID)
	{
		// SelectPID 값 변경
		PanelManager.instance.Unit.SetSelectPID(iPID);
		
		// info
		_cardData = new UI_Unit_CardInfoData(iPID);
		// A new data object replaces the previous one on every call, so each tab and the base
		// panel read the freshly built values.
		m_BasInfo.SetBaseInfo(_cardData);
	}
	
	// 캐릭터 선택창으로 이동
	public void CloseUnitInfo()
	{
		m_BasInfo.CloseBaseInfo();
		SetActive(false);
	}
	
	// 캐릭터 탭 창 refresh
	public void UnitPanel_Refresh()
	{
		// Re-applying the stored index rechecks ownership, so a SKILL index falls back to PROPERTY
		// if the card has no UID.
		SetTab(_iCurrTabIndex);
		m_BasInfo.RefreshBaseInfo();
	}
	
	// 캐릭터 이동
	public void MoveToLeftCard()
	{
		// GetPrevOrNextCard gets false for the previous card here and true for the next card in
		// MoveToRightCard.
		int newCardPID = UI_Unit_CardList.GetScript().GetPrevOrNextCard(iCardPID, false);
		MoveOtherCard(iCardPID, newCardPID);
	}
	
	public void MoveToRightCard()
	{
		int newCardPID = UI_Unit_CardList.GetScript().GetPrevOrNextCard(iCardPID, true);
		MoveOtherCard(iCardPID, newCardPID);
	}
	
	public void MoveOtherCard(int iOldCardPID, int iNewCardPID)
	{
		// When the list gives back the same PID, for example when it has only one card, nothing is
		// rebuilt.
		if(iOldCardPID == iNewCardPID) return;
		
		// Card를 변경할 때 현재 설정된 Tab에 따라 정보 노출
		initCardInfo(iNewCardPID);
		SetTab(_iCurrTabIndex);
	}
	
	public void SetTab(int iTabIndex)
	{
		bool bHaveCard = true;

		// Example: an unowned card (lCardUID 0) with iTabIndex 1 is switched to 0. The PROPERTY
		// button is selected, the SKILL button is dimmed, and _iCurrTabIndex stores 0 rather than
		// 1.
		if(lCardUID <= 0)
		{
			bHaveCard = false;
			
			if(iTabIndex == (int)EUNIT_TAB.SKILL)
				iTabIndex = (int)EUNIT_TAB.PROPERTY;
		}

		for(int i = 0; i < lstTab.Count; ++i)
		{
			if(i == iTabIndex)
			{
				lstTab[i].SetTabSelected();
			}
			else
			{
				lstTab[i].SetTabUnSelected(bHaveCard);
			}
		}
		_iCurrTabIndex = iTabIndex;

		SetTabInfo(iTabIndex);
	}
	
	public void SetTabInfo(int iTabIndex)
	{
		// An index outside 0..2 opens no panel, although SetTab has already updated the button
		// visuals and _iCurrTabIndex.
		switch((EUNIT_TAB)iTabIndex)
		{	case EUNIT_TAB.PROPERTY			: InitPropertyTab();		break;
			case EUNIT_TAB.SKILL			: InitSkillTab();			break;
			case EUNIT_TAB.SUMMONSTONE		: InitSummonStoneTab();		break;
		}
	}
	
	public void OnClickTabButton(GameObject gTab)
	{
		string strPath = gTab.name;
		// Only the last character of the object name is parsed, so "Button_Tab_2" gives 2 and
		// indices are limited to one digit.
		int _iTabIndex = Convert.ToInt32(strPath[strPath.Length - 1].ToString());

		// The SKILL tab does nothing for an unowned card and shows a toast when the user level is
		// below 7. Other tabs switch without any check.
		if(_iTabIndex == (int)EUNIT_TAB.SKILL)
		{
			if(lCardUID <= 0) return;

			if(Info_Manager.instance.User.GetLevel() < 7)
			{
				UI_PopupManager.instance.OpenLevelLimitToastMsg(7);
				return;
			}
		}

		SetTab(_iTabIndex);
	}

	// Property Tab
	void InitPropertyTab()
	{
		// The chosen panel is opened first, and only the other panels that are currently active
		// get closed.
		m_Property.SetPropertyTab(_cardData);

		if(m_SkillTab.activeSelf) m_SkillTab.CloseSkillTab();
		if(m_StoneTab.activeSelf) m_StoneTab.CloseStoenTab();
	}

	// Skill Tab
	void InitSkillTab()
	{
		m_SkillTab.OpenSkillTab(_cardData);

		if(m_StoneTab.activeSelf) m_StoneTab.CloseStoenTab();
		if(m_Property.activeSelf) m_Property.ClosePropertyTab();
	}

	// SummonStone Tab
	void InitSummonStoneTab()
	{
		m_StoneTab.OpenStoneTab(_cardData);

		if(m_Property.activeSelf) m_Property.ClosePropertyTab();
		if(m_SkillTab.activeSelf) m_SkillTab.CloseSkillTab();
	}
#endregion
}
