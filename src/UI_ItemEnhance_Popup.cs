/*
 * Runs the enhancement popup for the artifact in one slot of a card. Opening reads the slot's
 * committed enhance point, the item from the card's enhance recipe and the rarity's enhancement
 * table. It then fills the material scroll, cost labels and stat text. Each material pick goes
 * through AddPoint, which updates lstUseItem and the preview point iVariableItemPoint and starts
 * SetGradePoint if it is not running; that coroutine steps the shown point toward the preview
 * every 0.02 s. The "Fixed" fields hold the committed state and the "Variable" fields the preview.
 * The enhance buttons send a request with either the chosen materials or an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using BrivaFen;

public class UI_ItemEnhance_Popup : PopupBase, IScrollCellDataLinker
{
    #region Field

    /// <summary>
    /// Set to the component found on this object by InitObjects and cleared in OnDestroy, so it is
    /// null until the first open.
    /// </summary>
    public static UI_ItemEnhance_Popup script_ItemEnhance_Popup;

    /// <summary>
    /// Also works as a flag: null means InitObjects has not run yet.
    /// </summary>
    UnityEngine.Transform   trans_This;

    UIProgressBar Bar_Enhance;

    UILabel Label_GradePoint;
    UILabel Label_StatusMenu;
    UILabel Label_Status;
    UILabel Label_DestItemName;
    UILabel Label_NeedGold;
    UILabel Label_NeedDia;

    UITexture Tex_Item;
    UITexture Tex_Frame;

    UnityEngine.GameObject gEnhance;
    UnityEngine.GameObject gButton_VIP_Enhance;

    UIScrollPanel Material_Scroll;


    /// <summary>
    /// Item PID taken from the card's enhance recipe at iSlot, or 0 when there is no recipe.
    /// </summary>
    int iDestItemPID   = 0;
    int iCardPID       = 0;

    /// <summary>
    /// The point currently drawn on the bar; SetGradePoint moves it toward iVariableItemPoint.
    /// </summary>
    int iPrevItemEnhancePoint   = 0;

    /// <summary>
    /// Preview level and point, including the materials picked so far.
    /// </summary>
    byte byVariableItemEnhance  = 0;
    int iVariableItemPoint      = 0;

    /// <summary>
    /// Committed level and point read from the card's artifact slot; changed only by
    /// RefreshEnhance_Popup.
    /// </summary>
    byte byFixedItemEnhance     = 0;
    int iFixedItemPoint         = 0;

    /// <summary>
    /// Top level of the rarity table; iItemEnhancePointMax is the accumulated point needed to reach
    /// it and caps every preview value.
    /// </summary>
    byte byItemEnhanceMax       = 0;

    int iItemEnhancePointMax    = 0;

    int iSlot       = 0;
    /// <summary>
    /// Signed change from the last AddPoint, clamped at the point cap; it sets the step size in
    /// SetGradePoint.
    /// </summary>
    int iChangeValue= 0;

    /// <summary>
    /// True while SetGradePoint runs, so AddPoint never starts a second copy.
    /// </summary>
    bool bMoveBar   = false;

    /// <summary>
    /// One entry per material PID with its chosen quantity; sent with a normal enhance.
    /// </summary>
    public List<SItem> lstUseItem = new List<SItem>();
    List<Info_Item.HaveItemInfo> lstMaterialItem = new List<Info_Item.HaveItemInfo>();

    Info_Item.Master_Item cDestItemInfo                 = null;
    PlayerMyCharInfo sCardInfo                          = null;
    Info_Item_Reference.Master_EnhanceArtifact          cEnhanceInfo;
    Info_Item.Master_ArtifactEnhanceStat                cArtifaceEnhance;

    /// <summary>
    /// Costs from the last SetNeedGold and SetNeedDia, checked against the user's gold and dia on
    /// click.
    /// </summary>
    int _needGold   = 0;
    int _needDia    = 0;

    #endregion

    #region Property

    public bool IsMoveBar { get { return bMoveBar; } }
    
    #endregion
    #region Unity Component

    void Awake()
    {
        // Only hides the object; the child lookups wait until the first open.
        SetActive(false);
    }
    #endregion

    #region InitObject

    /// <summary>
    /// Finds children by hierarchy path and name, so renaming or moving them in the prefab breaks
    /// these lookups.
    /// </summary>
    void InitObjects()
    {
        trans_This                  = transform;
        script_ItemEnhance_Popup    = trans_This.GetComponent<UI_ItemEnhance_Popup>();

        UnityEngine.Transform trans_Bar         = trans_This.FindChild("EnhanceBar");
        UnityEngine.Transform trans_BarStat     = trans_This.FindChild("ArtefactStatus");
        UnityEngine.Transform trans_Item        = trans_This.FindChild("SelectArtefact");
        UnityEngine.Transform trans_VIP         = trans_This.FindChild("Button_VIP_Enhance");

        Bar_Enhance         = trans_Bar.GetComponent<UIProgressBar>();

        Label_GradePoint    = trans_Bar.FindChild("Label_GradePoint").GetComponent<UILabel>();
        Label_StatusMenu    = trans_BarStat.FindChild("Label_StatusMenu").GetComponent<UILabel>();
        Label_Status        = trans_BarStat.FindChild("Label_Status").GetComponent<UILabel>();

        Label_DestItemName  = trans_This.FindChild("Label_DestItemName").GetComponent<UILabel>();
        Label_NeedGold      = trans_This.FindChild("Button_Enhance/Label_NeedGold").GetComponent<UILabel>();
        Label_NeedDia       = trans_VIP.FindChild("Label_NeedDia").GetComponent<UILabel>();
       
        Tex_Item            = trans_Item.FindChild("Tex_Item").GetComponent<UITexture>();
        Tex_Frame           = trans_Item.FindChild("Tex_Frame").GetComponent<UITexture>();

        gEnhance            = trans_Item.FindChild("Enhance").gameObject;
        gButton_VIP_Enhance = trans_VIP.gameObject;

        Material_Scroll     = trans_This.FindChild("Material_Scroll").GetComponent<UIScrollPanel>();
        // Registers this popup as the scroll's data linker, so the scroll calls SetCellData for
        // its cells.
        Material_Scroll.InitScrollPanel(this);
    }
    #endregion Init

    #region destory

    protected override void OnDestroy()
    {
        script_ItemEnhance_Popup = null;
        trans_This = null;

        Bar_Enhance = null;

        Label_GradePoint = null;
        Label_StatusMenu = null;
        Label_Status = null;
        Label_DestItemName = null;
        Label_NeedGold = null;
        Label_NeedDia = null;

        Tex_Item = null;
        Tex_Frame = null;

        gEnhance = null;
        gButton_VIP_Enhance = null;

        Material_Scroll = null;

        Util.ListDeleteAll(lstUseItem);
        Util.ListDeleteAll(lstMaterialItem);

        base.OnDestroy();
    }
    #endregion

    #region Open, Close, Refresh

    /// <summary>
    /// 아티펙트 강화 창을 연다.
    /// </summary>
    /// <param name="_iCardPID"> 강화 시킬 아티펙트가 장착된 카드의 PID </param>
    /// <param name="_iSlot"> 강화 시킬 아티펙트의 슬롯 </param>
    public void OpenItemEnhance_Popup(int _iCardPID, int _iSlot)
    {
        SetActive(true);

        if (trans_This == null)
            InitObjects();

        // Ends any bar animation left from an earlier open and clears the flag, so the next
        // AddPoint can start a fresh one.
        StopAllCoroutines();
        bMoveBar = false;

        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);

        // Sorting happens before RefreshEnhance_Popup fills the material scroll.
        MonoSingleton<Info_Manager>.instance.Item.SortHaveItemList();

        // Both values must be set before RefreshEnhance_Popup, which reads them.
        iSlot       = _iSlot;
        iCardPID    = _iCardPID;
        RefreshEnhance_Popup();

        gButton_VIP_Enhance.SetActive(true);
    }

    public override void ClosePopup()
    {
        // Material_Scroll is set only by InitObjects, so this guards a close that comes before the
        // first open.
        if (Material_Scroll != null)
            Material_Scroll.OnClosePanel();

        // Drops the picks, so nothing carries over to the next open.
        lstUseItem.Clear();

        base.ClosePopup();
    }
    #endregion

    #region Scroll

    /// <summary>
    /// 재료 아티팩트 리스트를 셋팅해준다.
    /// </summary>
    private void SetMaterial_ScrollList()
    {
        // Replaces the list that SetCellData indexes into, then tells the scroll how many cells it
        // has.
        lstMaterialItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemsWithArtifactEnhancMaterial();

        Material_Scroll.SetData(lstMaterialItem.Count, -1);
    }

    public void RefreshMarterial_ScrollList()
    {
        Material_Scroll.Refresh();
    }
    #endregion
    ////////////////////////////////////////////////////////////////////////////////////////////////
    #region Enhance

    public void RefreshEnhance_Popup()
    {
        #region Open

        Info_Item       cItem   = MonoSingleton<Info_Manager>.instance.Item;
        Info_Card       cCard   = MonoSingleton<Info_Manager>.instance.Card;
        Info_Card_Reference cCardRef    = MonoSingleton<Info_Manager>.instance.Card_Reference;

        Info_Item_Reference cItemRef    = MonoSingleton<Info_Manager>.instance.Item_Reference;

        // The recipe is looked up by the card's recipe PID and current enhance level; the item at
        // iSlot in it is the artifact being enhanced.
        sCardInfo       = cCard.GetMyCardByPID(iCardPID, false);
        Info_Card_Reference.Enhance_Source cSource   = cCardRef.GetCharEnhanceRecipe(sCardInfo.iRecipePID, sCardInfo.byEnhance);

        iDestItemPID    = cSource == null ? 0 : cSource[iSlot];
        cDestItemInfo   = cItem.FindItem(iDestItemPID);

        Info_Item.ERARITY_TYPE  eType   = cDestItemInfo.ItemRarityType;
        // The rarity picks the table that sets the levels, point thresholds and costs used
        // everywhere below.
        cEnhanceInfo                    = cItemRef.FincEnhanceArtifact(eType);
        cArtifaceEnhance                = cItem.Find_ArtifactEnhanceInfo(cDestItemInfo.PID);

        byItemEnhanceMax        = cEnhanceInfo.GetItemEnhanceMax();
        // For example, if the top level is 5, this is the accumulated point needed to reach level
        // 5.
        iItemEnhancePointMax    = cEnhanceInfo.GetAccumEnhancePoint(byItemEnhanceMax);

        iFixedItemPoint     = sCardInfo.ArtifactSlot[iSlot].iEnhancePoint;
        byFixedItemEnhance  = cItemRef.GetItemEnhance(eType, iFixedItemPoint);

        // The preview starts equal to the committed state, meaning no material is picked.
        iVariableItemPoint      = iFixedItemPoint;
        byVariableItemEnhance   = byFixedItemEnhance;

        // Matching the shown point to the preview leaves nothing to animate.
        iPrevItemEnhancePoint   = iVariableItemPoint;

        AsyncTextureLink cLinker    = Material_Scroll.asyncTextureLinker;
        cLinker.SetItemIcon(Tex_Item, Tex_Frame, iDestItemPID, Label_DestItemName, null);

		IconUtil.SetItemEnhance (gEnhance, iFixedItemPoint, cDestItemInfo, -5);

        // Draws the bar directly, with no animation.
        SetEnhanceBar(byFixedItemEnhance, iFixedItemPoint);

        // Clears earlier picks, so a refresh starts from an empty selection and the costs below
        // are computed from nothing picked.
        lstUseItem.Clear();
        #endregion

        #region Refresh

        SetMaterial_ScrollList();

        SetNeedGold();
        SetNeedDia();
        SetItemStat();
        #endregion
    }

    #region Material


    /// <summary>
    /// 재료 아티팩트를 선택했을 때, 브리핑 표시와 강화 수치를 계산한다.
    /// </summary>
    /// <param name="haveItem"> 재료 스크롤 리스트에서 선택한 아이템 </param>
    /// <param name="iAddQty"> 추가할 아이템 개수 </param>
    /// <param name="iUseQty"> 현재 사용 중인 아이템 개수 </param>
    public bool AddPoint(Info_Item.HaveItemInfo haveItem, int iAddQty, out int iUseQty)  // 예상 최대치를 같이 계산해서 넘겨주어야한다.
    {
        // iAddQty is signed: positive adds that many of the material, negative removes them.
        // iUseQty returns the material's new quantity, or 0 when the entry is removed or nothing
        // is added.
        iUseQty = 0;
        if (haveItem == null)
            return false;

        //예상 스탯치가 최고 랭크인 경우, 아아템 할당 불가
        if (iAddQty > 0)
        {
            int iMaxPoint = cEnhanceInfo.GetAccumEnhancePoint(byItemEnhanceMax);
            // Adding is blocked once the preview reaches the top level or the capped point;
            // removing is still allowed.
            if (byVariableItemEnhance == byItemEnhanceMax || iVariableItemPoint >= iMaxPoint)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48", 1, null);
                return false;
            }
        }

        // 원래 수치보다 낮추는 경우.
        if (iVariableItemPoint <= iFixedItemPoint && iAddQty < 0)
            return false;

        //선택한 아티팩트를 사용중인가
        int idx = lstUseItem.FindIndex(item => item.iPID == haveItem.PID);

        // Only a positive quantity creates a new entry.
        if (idx == -1)
        {
            //사용하지 않고 있으면서 할당
            if (iAddQty > 0)
            {
                SItem tInfo = new SItem();
                tInfo.iPID  = haveItem.PID;
                tInfo.lUID  = haveItem.nUID;
                tInfo.iQty  = iAddQty;

                lstUseItem.Add(tInfo);
                iUseQty = iAddQty;
            }
        }
        else
        {
            // 소유하고 있는 개수를 넘는 경우.
            if (lstUseItem[idx].iQty >= haveItem.Qty && iAddQty > 0)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast24", 1, null);
                return false;
            }

            //아티팩트 사용 해제
            if (lstUseItem[idx].iQty + iAddQty == 0)
            {
                lstUseItem.RemoveAt(idx);
            }
            // 할당.
            else if (lstUseItem[idx].iQty + iAddQty > 0)
            {
                // The entry is read, changed and written back; if SItem is a value type, the
                // indexer returns a copy and this write-back is what updates the list.
                SItem   tInfo   = lstUseItem[idx];
                tInfo.iQty  += iAddQty;
                lstUseItem[idx] = tInfo;

                iUseQty     = tInfo.iQty;
            }
        }

        //스탯 증가
        iPrevItemEnhancePoint  = iVariableItemPoint;
        // Moves the preview by the material's point times the signed quantity; for example,
        // EnhancePoint 30 and iAddQty -1 lower it by 30.
        iVariableItemPoint      += haveItem.EnhancePoint * iAddQty;

        // With a cap of 1000, a shown point of 950 and a preview of 1020, iChangeValue becomes 50,
        // so the bar animates only up to the cap.
        if (iVariableItemPoint > iItemEnhancePointMax)
            iChangeValue        = iItemEnhancePointMax - iPrevItemEnhancePoint;
        else
            iChangeValue        = (iVariableItemPoint - iPrevItemEnhancePoint);
        // A running coroutine rereads iVariableItemPoint and iChangeValue on each pass, so it
        // simply retargets.
        if (!bMoveBar)
            StartCoroutine(SetGradePoint());

        // Only the gold cost is recomputed here; the dia cost and stat text change only on a
        // refresh.
        SetNeedGold();

        return true;
    }
    #endregion

    #region Button Click
    /// <summary>
    /// 강화 버튼 클릭.
    /// </summary>
    public void OnClickEnhance()
    {
        Info_Manager cInfo  = MonoSingleton<Info_Manager>.instance;

        // The checks run in order: materials picked, enough gold, then not already at the top
        // level.
        if (lstUseItem == null || lstUseItem.Count == 0)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("NetworkMsg87", 1, null);
            return;
        }
        else
        {
            if (cInfo.User.sUser.Gold < _needGold)
            {
                // ClosePopup is passed to the buy-gold box as its callback.
                MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OPEN, ClosePopup);
                return;
            }
        }

        // Tests the committed level, not the preview.
        if (byFixedItemEnhance == byItemEnhanceMax)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48", 1, null);
            return;
        }

        Singleton<NetManager_GS>.instance.Send_Req_Artifact_Enhance(sCardInfo.nCard_UID, sCardInfo.iCard_PID,
                                                            iSlot,
                                                            iDestItemPID,
                                                            lstUseItem,
                                                            0);  //0 일반강화
    }

    /// <summary>
    /// VIP 강화 클릭.
    /// </summary>
    public void OnClickVIPEnhance()
    {
        Info_Manager cInfo  = MonoSingleton<Info_Manager>.instance;

        // The VIP path needs no materials, only enough dia and the VIP flag.
        if (cInfo.VIP.GetVIPInfo().bTF_Use_Artifact_Enhance)
        {
            if (cInfo.User.sUser.Dia < _needDia)
            {
                MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(UI_MsgBoxManager.EBOX_TYPE.OPEN);
                return;
            }

            if (byFixedItemEnhance == byItemEnhanceMax)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48", 1, null);
                return;
            }

            Singleton<NetManager_GS>.instance.Send_Req_Artifact_Enhance(sCardInfo.nCard_UID, sCardInfo.iCard_PID,
                                                                iSlot,
                                                                iDestItemPID,
                                                                new List<SItem>(),
                                                                1);  //VIP강화
        }
        else
        {
            // 크리스탈 강화 사용 불가능. => VIP보다
            int iVIPGrade   = cInfo.VIP.GetNextVIPGrade(Info_VIP.EVIP_TYPE.USE_ARTIFACT_ENHANCE);
            // The grade passed is the next VIP grade that unlocks this feature.
            MonoSingleton<UI_PopupManager>.instance.OpenNeedVIPGrade(iVIPGrade, null);
        }
    }
    #endregion
    #region Gradepoint

    /// <summary>
    /// enhance bar 셋팅.
    /// 강화/약화 상황에 따른 bar 셋팅.
    /// </summary>
    IEnumerator SetGradePoint()
    {
        // Marks the animation as running, so AddPoint won't start another.
        if (!bMoveBar)
            bMoveBar  = true;

        //강화, 약화 구분하여 변경.
        int iCulledVariableItemPoint  = UnityEngine.Mathf.Min(iVariableItemPoint, iItemEnhancePointMax);
        // The shown point can sit above the cap after an earlier add. For example, with a cap of
        // 1000, a shown 1050 and a new preview of 1020, it snaps to 1000 and the loop does not
        // run.
        if (iVariableItemPoint < iPrevItemEnhancePoint
            && iPrevItemEnhancePoint > iItemEnhancePointMax)
        {
            iPrevItemEnhancePoint = iCulledVariableItemPoint;
        }
        // The clamped target is recomputed on each pass, so picks made during the animation
        // retarget it.
        while (iPrevItemEnhancePoint != (iCulledVariableItemPoint = UnityEngine.Mathf.Min(iVariableItemPoint, iItemEnhancePointMax)))
        {
            //게이지 값 반영
            #region why i wrote this..
            if (iCulledVariableItemPoint > iPrevItemEnhancePoint)
            {
                //값이 최대일 때..
                if (Bar_Enhance.value >= 1.0f)
                {
                    // Below the top level, a full bar rolls over to the next level and restarts at
                    // zero; at the top it stays full and the loop ends.
                    if (byVariableItemEnhance != byItemEnhanceMax)
                    {
                        ++byVariableItemEnhance;
                        Bar_Enhance.value   = 0.0f;
                    }
                    else
                    {
                        Bar_Enhance.value   = 1.0f;
                        break;
                    }
                }
            }
            //강화인 상태에서 약화 된 경우..
            //현재의 게이지가 증가치보다 높으면 돌림.
            else if (iCulledVariableItemPoint < iPrevItemEnhancePoint)
            {
                if (Bar_Enhance.value <= 0.0f)
                {
                    // Going down, an empty bar refills while the preview is above the committed
                    // level; at the committed level the loop ends.
                    if(byVariableItemEnhance != byFixedItemEnhance)
                        Bar_Enhance.value   = 1.0f;
                    else
                        break;
                }
            }
            #endregion
            // Stepping stops once the preview level reaches the top; the code after the loop still
            // snaps to the target.
            if(byVariableItemEnhance	< 0 ||
               byVariableItemEnhance 	>= byItemEnhanceMax)
               break;

            //일정 타이밍에 iChangeValye를 더해준다.
            int iNeedEnhPointHalf   = cEnhanceInfo.GetNeedEnhancePoint(byVariableItemEnhance) >> 1;
            int iAbsChangeValue     = System.Math.Abs(iChangeValue);

            int iAddPoint           = 1;
			if(iAbsChangeValue > iNeedEnhPointHalf)
            {
                // A large change moves a quarter per step plus the remainder. For example, a
                // change of 123 with a half of 50 gives 30 + 3 = 33, so the steps go 33, 66, 99
                // and then snap to 123.
                iAddPoint   = iChangeValue >> 2;
                iAddPoint   += (iChangeValue % 4);//몫이 0이 됨으로, % 처리.
            }
            else if (iAbsChangeValue > 10)
            {
                const int reciprocal    = 5;
                // A medium change moves a fifth plus the remainder. For example, 23 gives 4 + 3 =
                // 7, so the steps go 7, 14, 21 and then snap to 23.
                iAddPoint   = iChangeValue / reciprocal;
                iAddPoint   += iChangeValue % reciprocal;//몫이 0이 됨으로, % 처리.
            }
            else
            {
                // A change of 10 or less moves one point per step toward the target.
                if (iPrevItemEnhancePoint < iCulledVariableItemPoint)
                    iAddPoint   = 1;
                else
                    iAddPoint   = -1;
            }
			// A step that would pass the target snaps to it. Going up it compares with the clamped
			// target; going down it compares with the unclamped preview.
			if(
				((iChangeValue > 0) && (iPrevItemEnhancePoint + iAddPoint > iCulledVariableItemPoint)) ||
				((iChangeValue <= 0) && (iPrevItemEnhancePoint + iAddPoint < iVariableItemPoint))
			)
				iPrevItemEnhancePoint	= iCulledVariableItemPoint;
			else
				iPrevItemEnhancePoint	+= iAddPoint;

            CalcEnhanceAndSetGradeBar();

            yield return new UnityEngine.WaitForSeconds(0.02f);				
        }

        // Snaps to the final target, redraws and clears the flag. StopAllCoroutines then ends
        // every coroutine on this component.
        iPrevItemEnhancePoint = iCulledVariableItemPoint;

        CalcEnhanceAndSetGradeBar();

        bMoveBar = false;

        StopAllCoroutines();
    }

    /// <summary>
    /// 계산하고 Bar연출
    /// </summary>
    private void CalcEnhanceAndSetGradeBar()
    {
        //현재 강화단계를 계산
        byVariableItemEnhance  = cEnhanceInfo.GetItemEnhance(iPrevItemEnhancePoint);
        // The level is derived from the shown point through the table before the bar is drawn.
        SetEnhanceBar(byVariableItemEnhance, iPrevItemEnhancePoint);
    }

    private void SetEnhanceBar(byte byEnhance, int iEnhancePoint)
    {
        // At the top level the bar is full and the label shows "MAX" instead of a fraction.
        if (byEnhance == byItemEnhanceMax)
        {
            Bar_Enhance.value   = 1.0f;
            Label_GradePoint.text   = "MAX";
        }
        else
        {
            int iCurDiv = cEnhanceInfo.CalcEnhancePointOffset(byEnhance, iEnhancePoint);
            int iMaxDiv = cEnhanceInfo.GetNeedEnhancePoint(byEnhance);

            // Progress within the level: an offset of 50 out of 200 needed gives 0.25 and
            // "50/200".
            Bar_Enhance.value   = (float)iCurDiv / (float)iMaxDiv;
			Label_GradePoint.text   = string.Format("{0}/{1}", iCurDiv, iMaxDiv);

        }
    }
    #endregion

    #region Cost..
    private void SetNeedGold()
    {
        int iAddPoint   = 0;

        // Sums quantity times enhance point over the picks. For example, 2 × 30 plus 1 × 50 gives
        // 110, which the table turns into gold.
        for(int i=0; i<lstUseItem.Count; ++i)
        {
            Info_Item.HaveItemInfo cInfo    = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem(lstUseItem[i].iPID);

            iAddPoint   += lstUseItem[i].iQty * cInfo.EnhancePoint;
        }

        _needGold   = cEnhanceInfo.CalEnhanceNeedGold(iAddPoint);
        Util.SetLabelTextAsSortOfMoney(Label_NeedGold, _needGold);
    }

    private void SetNeedDia()
    {
        // The dia cost depends on the preview point, not on the picked materials.
        _needDia    = cEnhanceInfo.CalcEnhanceNeedDia(iVariableItemPoint);
        Util.SetLabelTextAsSortOfMoney(Label_NeedDia, _needDia);
    }
    #endregion
    #region Item Status

    private void appendStatString(ref System.Text.StringBuilder strInfo_Menu, ref System.Text.StringBuilder strInfo
        , byte byEnhance, int statType, bool bLastStat)
    {
        // A stat is listed only when its enhance value per level is positive.
        float Value = cArtifaceEnhance.GetStatValue(statType);

        if(Value > 0.0f)
        {
            string strInfo_Menu_Pin     = string.Format("[F5EDD6]{0}\n", cDestItemInfo.iStatValues.GetStatNameString(statType));
            strInfo_Menu.Append(strInfo_Menu_Pin);

            // The menu builder gets the stat name and the value builder gets the item's base
            // value, both color-tagged.
            string strInfo_Pin          = string.Format("[F5EDD6]{0}", cDestItemInfo.GetStatValue(statType).ToString());
            strInfo.Append(strInfo_Pin);

            if (byEnhance > 0)
            {
                // The bonus is the per-level value times the level, truncated: 2.5 × 3 gives 7.
                int Gain                = (int)(Value * byEnhance);
                string strGain          = string.Format("[EDB14B] +[EDB14B]{0}", Gain);
                strInfo.Append(strGain);
            }

            // Every shown stat ends its value line with a newline except stat index 20; the menu
            // line always gets one.
            if (!bLastStat)
                strInfo.Append("\n");
        }
    }
    private void SetItemStat()
    {
        System.Text.StringBuilder strInfo_Menu  = new System.Text.StringBuilder();
        System.Text.StringBuilder strInfo       = new System.Text.StringBuilder();

        // Stat types 0 through 20 are each checked, and the level comes from the preview point.
        byte byEnhance                          = cEnhanceInfo.GetItemEnhance(iVariableItemPoint);
        const int lastStat  = 20;
        for (int i = 0; i <= lastStat; ++i)
        {
            //append text.
            appendStatString(ref strInfo_Menu, ref strInfo, byEnhance, i, i == lastStat);
        }
        Label_StatusMenu.text   = strInfo_Menu.ToString();
        Label_Status.text       = strInfo.ToString();
    }
    #endregion

    #region Item Interface
    /// <summary>
    /// 해당 아이템이 사용되는 현재 개수.
    /// </summary>
    /// <param name="iPID">PID</param>
    public int GetUseItemQty(int iPID)    // 해당 PID 가 사용되고 있는지 체크하고 개수를 넘겨준다.
    {
        // Returns 0 for a PID that is not picked.
        int iQty = 0;

        int idx = lstUseItem.FindIndex(item => item.iPID == iPID);

        if (idx != -1)
            iQty = lstUseItem[idx].iQty;


        return iQty;
    }
    
    #endregion
    #endregion  Enhance
    #region IScrollCellDataLinker

    public void SetCellData(UIScrollCell uiCell, int idxItem )
    {
        UI_ItemEnhance_Material  cIcon   = uiCell as UI_ItemEnhance_Material;

        if (cIcon == null)
            return;

        // Cells of another type, or with an index outside the material list, are left unchanged.
        if (idxItem >= 0 && idxItem < lstMaterialItem.Count)
            cIcon.SetMaterial(lstMaterialItem[idxItem]);
    }
    #endregion
}
