/*
 * Lets the player spread experience potions over characters before committing. Each scroll cell
 * represents a character, and each tap adds or removes one potion for it. CardInfo previews each
 * character's level and experience as potions change. The popup itself keeps the total assigned
 * count, a per-target list of counts, and a callback that reports the total to its opener. Nothing
 * reaches the server until Use sends the accumulated list, and Cancel drops it. OpenUseToCardPopup
 * must run before cells are filled, because it loads the character list that SetCellData reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Inventory_ItemUse : UI_Inventory_PopBase, IScrollCellDataLinker
{
    [SerializeField]
    GameObject						goRoot					= null;

    [SerializeField]
    UIScrollPanel					_cardScrollPanel		= null;
    [SerializeField]
    UILabel							Label_AccumQty			= null;
    [SerializeField]
    UIButton						Button_Use				= null;
    [SerializeField]
    UILabel							Label_Button_Use		= null;

    /// <summary>
    /// UID of the potion stack in use, sent with the final request.
    /// </summary>
    long							_nItemUID				= 0;
    /// <summary>
    /// Potions held when the popup opened; this caps the total assigned across all characters.
    /// </summary>
    int								_iItemMaxQty			= 0;
    /// <summary>
    /// Experience that one potion gives, added or removed on each tap.
    /// </summary>
    int								_iItemConsumValue		= 0;
    /// <summary>
    /// Potions assigned so far, summed over all characters.
    /// </summary>
    int								_iAccumQty				= 0;

    FuncOnItemUsed                  _fnOnItemUsed           = null;

    List<CardInfo>					_lstCardInfo			= new List<CardInfo>();
	/// <summary>
	/// One entry per target character UID, holding its potion count; this list is what Use sends.
	/// </summary>
	List<SValue_UID>				_lstUsedItemByCard		= new List<SValue_UID>();


    public delegate void FuncOnItemUsed(int totQty);
    /// <summary>
    /// Preview state of one character. It starts from the character's real experience and moves one
    /// potion at a time, and it never drops below that real value.
    /// </summary>
    public class CardInfo
    {
        #region [CardInfo Data]
        readonly PlayerMyCharInfo _myCharRef;

        public CardInfo(PlayerMyCharInfo infoCard, int maxExp, int maxLevel)
        {
            _myCharRef      = infoCard;
            iCardMaxExp     = maxExp;
            iCardMaxLevel   = maxLevel;

            iUsedQty        = 0;
            iExpAccum       = infoCard.iExp;        // 일단 현재 경험치로 시작함.

            CalcLevel();
            SetPrevValues();
        }
        #endregion


        #region [Const Value(MyCharInfo Ref)]
        public long nUID
        {
            get { return _myCharRef.nCard_UID; }
        }

        public int iPID
        {
            get { return _myCharRef.iCard_PID; }
        }
        #endregion


        #region [Application Value(Diff by consum value)]
        public int iUsedQty;

        public bool isEnableAccumExp;

        public int iExpAccum;
        public int iLevel;
        public int iExp;

        /// <summary>
        /// Values from before the latest add or remove, stored by SetPrevValues.
        /// </summary>
        public int iLevelPrev;
        public int iExpPrev;
        public float fExpRatePrev;

        public int iNeedExpForLevelUp { get; private set; }


        // 테이블로 관리되긴 하지만 현재 레벨 시작 경험치를 그냥 알고 진행하도록 함.
        protected int iStartExp;

        private int iCardMaxExp;
        private int iCardMaxLevel;
        #endregion
        
        #region [Application Func]
        /// <summary>
        /// Experience gained within the current level. For example, exp 1500 in a level that starts
        /// at 1200 gives 300.
        /// </summary>
        public int iOffsetExp { get { return iExp - iStartExp; } }

        private int iFixedExp { get { return _myCharRef.iExp; } }
        
        /// <summary>
        /// Derives the level from iExpAccum. At or past the max exp, it pins to the max level and
        /// blocks further adds. Otherwise it reads the level table, and when no row is found it
        /// falls back to the character's stored level and also blocks adds.
        /// </summary>
        private void CalcLevel()
        {
            iExp = iExpAccum;
            if (iExp >= iCardMaxExp)
            {
                // 만랩보다 크면 만랩으로 정의
                iLevel = iCardMaxLevel;
                iExp = iCardMaxExp;

                iStartExp = iCardMaxExp;
                iNeedExpForLevelUp = 0;
                isEnableAccumExp = false;
            }
            else
            {
                LevelData cNowLvData = MonoSingleton<Info_Manager>.instance.Card.TryGetLevelInfoByExp(iExp);
                if (cNowLvData != null)    // 테이블 정보 있을 때
                {
                    iLevel = cNowLvData.Level;

                    iStartExp = cNowLvData.StartExp;
                    iNeedExpForLevelUp = cNowLvData.NeedExp;
                    isEnableAccumExp = true;
                }
                else                        // 테이블 정보 없으니 카드 정보 사용
                {
                    iLevel = _myCharRef.iLevel;

                    iStartExp = iNeedExpForLevelUp = 0;
                    isEnableAccumExp = false;
                }
            }
        }

        #region [Set Prev values]
        public void SetPrevValues()
        {
            iLevelPrev = iLevel;
            iExpPrev = iExp;
            fExpRatePrev = GetExpRate();
        }
        #endregion

        /// <summary>
        /// Refused once max exp is reached or no level row exists, so the caller can show a message
        /// and leave the potion uncounted.
        /// </summary>
        public bool AddExp(int addExp)
        {
            if (!isEnableAccumExp)
                return false;

            iUsedQty++;

            SetPrevValues();
            iExpAccum += addExp;
            CalcLevel();

            return true;
        }

        public bool DecExp(int decExp)
        {
            if (iUsedQty <= 0)
                return false;

            iUsedQty--;

            SetPrevValues();
            iExpAccum -= decExp;
            // Clamped at the character's real experience, so removing a potion never takes away
            // experience the character already had.
            if (iExpAccum < iFixedExp)
                iExpAccum = iFixedExp;

            CalcLevel();

            return true;
        }

        public float GetExpRate()
        {
            // Returns 1 at max level or when no level-up amount is known. For example,
            // iNeedExpForLevelUp 0 gives 1.
            float fRate = 1f;
            if( isEnableAccumExp && iNeedExpForLevelUp > 0 )
                fRate = LevelData.CalcExpRatio(iLevel, iExp, iStartExp, iNeedExpForLevelUp);

            return fRate;
        }
        #endregion
    }



	protected override void OnDestroy()
	{
        _cardScrollPanel = null;

        Label_AccumQty = null;
        Button_Use = null;
        Label_Button_Use = null;

		Util.ListDeleteAll(_lstCardInfo);
		Util.ListDeleteAll(_lstUsedItemByCard);

        _fnOnItemUsed = null;

        base.OnDestroy();
	}


    public override void InitObject()
    {
        _cardScrollPanel.InitScrollPanel(this);

        base.InitObject();
    }


	///<summary>경험치포션을 사용할 캐릭터 팝업 오픈 전 인벤토리 에서 과정</summary>
    public void OpenUseToCardPopup(Info_Item.HaveItemInfo haveItem, FuncOnItemUsed fn)
    {
        // Only experience potions are handled; any other item logs a warning and the popup stays
        // closed.
        if (!haveItem.CheckItemType(Info_Item.EITEM_TYPE.CONSUMABLE, (sbyte)Info_Item.EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP))
        {
            Debug.LogWarning("OpenUseToCardPopup() : 현재 경험치 물약만 지원!! 다른 것 추가해야하면 코드 전반 수정 필요하다!!");
            return;
        }

        SetActive(true);

        _nItemUID               = haveItem.nUID;
        // The whole stack count becomes the usage cap. For example, 5 potions allow at most 5 taps
        // across all characters.
        _iItemMaxQty            = haveItem.Qty;
        _iItemConsumValue       = haveItem.Consum_Value;
        _fnOnItemUsed           = fn;

        _lstCardInfo.Clear();

        // ResetAccumQty reports 0 through the callback stored just above, so the opener's count
        // starts fresh.
        ResetAccumQty();
		// The returned count sizes the scroll panel, which then asks SetCellData for each index.
		int cntItemUseCards = MonoSingleton<Info_Manager>.instance.Card.GetCardListForItemUse(ref _lstCardInfo);
		_cardScrollPanel.SetData(cntItemUseCards, 0);
	}

    #region [Popup Close Func]
    public override void SetActive(bool bActive)
    {
        goRoot.SetActive(bActive);
        base.SetActive(bActive);
    }

    public void OnButtonCancel()
    {
        CloseUseToCardPopup(false);
    }

    public void OnButtonUse()
    {
        CloseUseToCardPopup(true);
    }

    private void CloseUseToCardPopup(bool bUseItem)
    {
		// Nothing is sent or reset when no potion was assigned. On cancel, ResetAccumQty reports 0
		// through the callback before it is cleared below, so the opener shows the full stock
		// again.
		if( _lstUsedItemByCard.Count > 0 )
		{
            if (bUseItem)
                Singleton<NetManager_GS>.instance.Send_Req_Item_Use(_lstUsedItemByCard, _nItemUID);
			else
				ResetAccumQty();

			_lstUsedItemByCard.Clear();
		}

        _cardScrollPanel.OnClosePanel();
        // The callback is cleared only after the list handling, so the cancel path above can still
        // report to the opener.
        _fnOnItemUsed = null;

        SetActive(false);
    }
    #endregion

    #region [Use Item Func]
	private bool OnItemUsedByCard(CardInfo cardInfo)
    {
        // 총 사용할 수 있는 물약 한도 도달 시 특수 메시지를 띄운다.
        int iNewUsedQty = _iAccumQty + 1;
        // Example: with 3 potions held and 3 already assigned, the next tap asks for 4 and is
        // refused.
        if (iNewUsedQty > _iItemMaxQty)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24", 0.5f);        // 물약 사용 개수 초과
            return false;
        }

        // 이 캐릭터의 경험을 증가시킬 수 없으면 중지.
        if (cardInfo.AddExp(_iItemConsumValue) == false)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast25", 0.5f);        // 경험치 증가 불가
            return false;
        }
        
        // The total is updated only after the character has accepted the experience.
        SetAccumQty(iNewUsedQty);
		// Counts are merged per target UID, so tapping one character three times gives a single
		// entry with value 3.
		int findIdx = _lstUsedItemByCard.FindIndex((item) => item.lTarget_UID == cardInfo.nUID );
		if( findIdx < 0 )
		{
            SValue_UID useInfo = new SValue_UID();
			//리스트에 없으면 추가
            useInfo.iValue			= 1;
            useInfo.lTarget_UID		= cardInfo.nUID;
			_lstUsedItemByCard.Add(useInfo);
		}
		else
		{
			//리스트에 있으면 사용개수만 +1
            SValue_UID useInfo			= _lstUsedItemByCard[findIdx];
                        useInfo.iValue	+= 1;
			_lstUsedItemByCard[findIdx] = useInfo;
		}
        return true;
    }

	private bool OnItemUnusedByCard(CardInfo cardInfo)
    {
        // 사용된 물약 카운트가 0 이하일 때는 아무런 변화도 일으키지 않음.
        if (_iAccumQty <= 0)
            return false;

        // This fails when this character has no assigned potion, even if other characters do.
        bool bSucceedDec = cardInfo.DecExp(_iItemConsumValue);
            
        // 감소 성공했으면 총 사용 갯수 줄이고 & 리스트에서도 빼자.
        if (bSucceedDec)
        {
            SetAccumQty(_iAccumQty - 1);

            int findIdx = _lstUsedItemByCard.FindIndex((item) => item.lTarget_UID == cardInfo.nUID );
            if( findIdx >= 0 )
            {
                SValue_UID useInfo = _lstUsedItemByCard[findIdx];
                useInfo.iValue--;

                // An entry that drops to 0 is removed, so the request never lists a character with
                // zero potions.
                if( useInfo.iValue > 0 )
                    _lstUsedItemByCard[findIdx] = useInfo;
                else
                    _lstUsedItemByCard.RemoveAt( findIdx );
            }
            else
            {
                Debug.LogWarning( "OnItemUnusedByCard: Not exist using log!" );
            }
        }

        return bSucceedDec;
    }

    private void ResetAccumQty()
    {
        _lstUsedItemByCard.Clear();

        SetAccumQty(0);
    }

    /// <summary>
    /// Single place that updates the count label, the Use button and the opener's callback. For
    /// example, 2 shows x2 with Use enabled, while 0 blanks the label and disables and grays Use.
    /// </summary>
    private void SetAccumQty(int accumQty)
    {
        _iAccumQty = accumQty;
        
        String szAccmCount;
        bool bUsable;
        Color colorNotice;

        // 표시
        if (_iAccumQty > 0)
        {
            szAccmCount = String.Format("x{0}", _iAccumQty);

            bUsable     = true;
            colorNotice = Color.white;
        }
        else
        {
            szAccmCount = String.Empty;

            bUsable     = false;
            colorNotice = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        Label_AccumQty.text = szAccmCount;

        // 버튼
        Button_Use.enabled      = bUsable;
        Button_Use.defaultColor = colorNotice;
        Button_Use.hover        = colorNotice;
        Label_Button_Use.color  = colorNotice;

        // 캐릭터 슬롯에서 물약 사용 개수 표기
        if (_fnOnItemUsed != null)
            _fnOnItemUsed(_iAccumQty);
    }
    #endregion

    /// <summary>
    /// Called by the scroll panel for each visible cell. Indexes outside the card list leave the
    /// cell unchanged, and cells of another type are ignored.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
		UI_Inventory_UseToChar   uiItem = uiCell as UI_Inventory_UseToChar;
		if (uiItem == null)
			return;

        if (idxItem >= 0 && idxItem < _lstCardInfo.Count)
        {
            var cardInfo = _lstCardInfo[idxItem];
            // Taps on the cell call back into OnItemUsedByCard and OnItemUnusedByCard with this
            // CardInfo.
            uiItem.SetCharInfo( cardInfo, OnItemUsedByCard, OnItemUnusedByCard );
        }
    }
}
