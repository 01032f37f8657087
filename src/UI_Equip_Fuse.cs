/*
 * Runs the fuse panel of the equipment popup. It keeps a chain of item PIDs that starts at the
 * popup's item and grows as the player drills into recipe materials. The last entry in the chain
 * is the destination item. SetItemDepth edits the chain, redraws the depth slots and hands the
 * last entry to SetDestItem. SetDestItem prices the fuse, then shows either the recipe materials
 * or the stages where the item drops. The shared eFuseState decides what OnFuse does, and the
 * scroll panel pulls appear places through SetCellData.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Equip_Fuse : CachingMonoBehaviour, IScrollCellDataLinker
{
#region UI컴포넌트
    /// <summary>
    /// Owning popup, stored by Init; OnPrevMaterial uses it to switch back to the item info view.
    /// </summary>
    private UI_Equip_Popup _equipPopup;

    [SerializeField]
    private GameObject gFuseInfo;
    [SerializeField]
    private GameObject gAppearPlace;

    [SerializeField]
    private SDESTITEM_INFO _destItem;
    /// <summary>
    /// Depth slots drawn in order: slot i shows lstItemDepth[i], and slots past the chain's end are
    /// hidden.
    /// </summary>
    [SerializeField]
    private List<SDEPTH_INFO> lstDepth = new List<SDEPTH_INFO>();
        
    [SerializeField]
    private UILabel Label_Cost;
    /// <summary>
    /// Material slot i shows the destination's GetSourceItem(i); slots with no source are hidden.
    /// </summary>
    [SerializeField]
    private List<SMATERIAL_INFO> lstMaterial = new List<SMATERIAL_INFO>();
    
    [SerializeField]
    private UIScrollPanel AppearList_Scroll;
#endregion


#region 내부변수

    private Info_Item.Master_Item cDestItemInfo = null;
    /// <summary>
    /// Chain of item PIDs from the root item to the one currently shown. SetItemDepth's guard keeps
    /// it at five entries or fewer.
    /// </summary>
    private List<int> lstItemDepth = new List<int>();
    private List<int> lstAppearPlace = new List<int>();
    /// <summary>
    /// Item and quantity handed to every appear place cell; set by SetAppearInfo.
    /// </summary>
    private int iAppearItemPID = 0;
    private int iAppearNeedQty = 0;

    /// <summary>
    /// needQty of the last SetDestItem call, reused to redraw after gold is bought.
    /// </summary>
    private int iLastNeedQty = 0;

    /// <summary>
    /// SetDestItem sets ON or NEEDGOLD, then SetMaterialInfo may overwrite it with NEEDMATERIAL, so
    /// a material shortage outranks a gold shortage.
    /// </summary>
    private enum EFUSE_STATE : byte
    {
        ON = 0,
        NEEDGOLD,
        NEEDMATERIAL,
    }
    private EFUSE_STATE eFuseState;

#endregion

#region UI_Component struct
    [System.Serializable]
    struct SDESTITEM_INFO
    {
        public UITexture Tex_Item;
        public UITexture Tex_Frame;
        public UILabel Label_ItemName;

        public void Release()
        {
            Tex_Item = null;
            Tex_Frame = null;
            Label_ItemName = null;
        }

        public void SetData(Info_Item.Master_Item itemInfo)
        {
            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, itemInfo, Label_ItemName);
        }
    }

    [System.Serializable]
    struct SDEPTH_INFO
    {
        public UITexture Tex_Item;
        public UITexture Tex_Frame;
        public UISprite Sprite_Piece;
        public GameObject gSelected;
        public GameObject gDepthObject;
    }

    [System.Serializable]
    struct SMATERIAL_INFO
    {
        public UITexture Tex_Item;
        public UITexture Tex_Frame;
        public UISprite Sprite_Piece;
        public UILabel Label_Num;
        public GameObject gMaterial;
    }

#endregion


    /// <summary>
    /// Registers this component as the scroll panel's cell data linker, so it must run before
    /// SetAppearInfo fills the list.
    /// </summary>
    public void Init(UI_Equip_Popup mainEquipPopup)
    {
        _equipPopup = mainEquipPopup;
        AppearList_Scroll.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        _destItem.Release();
        Label_Cost = null;

        gFuseInfo = null;
        gAppearPlace = null;

        AppearList_Scroll = null;

        SDEPTH_INFO[] sDepthInfo = lstDepth.ToArray();
        for (int i = 0; i < sDepthInfo.Length; i++)
        {
            sDepthInfo[i].gDepthObject = null;
            sDepthInfo[i].gSelected = null;
            sDepthInfo[i].Sprite_Piece = null;
            sDepthInfo[i].Tex_Frame = null;
            sDepthInfo[i].Tex_Item = null;
        }
        Util.ListDeleteAll(lstDepth);

        SMATERIAL_INFO[] sMaterialInfo = lstMaterial.ToArray();
        for (int i = 0; i < sMaterialInfo.Length; i++)
        {
            sMaterialInfo[i].gMaterial = null;
            sMaterialInfo[i].Label_Num = null;
            sMaterialInfo[i].Sprite_Piece = null;
            sMaterialInfo[i].Tex_Frame = null;
            sMaterialInfo[i].Tex_Item = null;
        }
        Util.ListDeleteAll(lstMaterial);

        Util.ListDeleteAll(lstItemDepth);
        Util.ListDeleteAll(lstAppearPlace);
        base.OnDestroy();
    }

    /// <summary>
    /// Starts a fresh chain, so the root entry is always the given item.
    /// </summary>
    public void SetFuseInfo(int _ItemPID)
    {
        lstItemDepth.Clear();
        SetItemDepth(_ItemPID);
    }

    public void OnCloseEquipPopup()
    {
        if(AppearList_Scroll != null)
            AppearList_Scroll.OnClosePanel();
    }

    public void OnClickDepth(GameObject _gDepth)
    {
        // Takes the slot index from the last character of the object's name, so "Depth2" gives 2.
        // Only 0–9 work, and a non-digit makes Convert throw a FormatException.
        int i = System.Convert.ToInt32(_gDepth.name[_gDepth.name.Length - 1].ToString());
        if(i < lstItemDepth.Count)
            SetItemDepth(lstItemDepth[i]);
    }

    /// <summary>
    /// With chain [A,B,C], passing B trims the chain to [A,B], and passing C (the last entry)
    /// removes it, also giving [A,B]. A PID not in the chain is appended. A lone root entry is left
    /// unchanged. Once the chain has five entries, every call returns at once.
    /// </summary>
    public void SetItemDepth(int _iPID, int needQty = 1)
    {
        if(lstItemDepth != null && 4 < lstItemDepth.Count)
        {
            return;
        }

        int tempIndex = lstItemDepth.FindIndex(item => item == _iPID);
        if (-1 != tempIndex)
        {
            if (1 == lstItemDepth.Count)
                return;

            if (tempIndex != lstItemDepth.Count - 1)
                lstItemDepth.RemoveRange(tempIndex + 1, lstItemDepth.Count - (tempIndex + 1));
            else
                lstItemDepth.RemoveAt(tempIndex);
        }
        else
            lstItemDepth.Add(_iPID);

        for (int i = 0; i < lstDepth.Count; i++)
        {
            if (lstItemDepth.Count > i)
            {
                IconUtil.SetItemIcon(lstDepth[i].Tex_Item, lstDepth[i].Tex_Frame, lstItemDepth[i], null, lstDepth[i].Sprite_Piece);

                if (i == lstItemDepth.Count - 1)
                    lstDepth[i].gSelected.SetActive(true);
                else
                    lstDepth[i].gSelected.SetActive(false);

                lstDepth[i].gDepthObject.SetActive(true);
            }
            else
                lstDepth[i].gDepthObject.SetActive(false);
        }

        // The chain cannot be empty here: an empty chain gets the PID appended, and removal only
        // happens when at least two entries exist.
        int iLastDepth = lstItemDepth.Count - 1;
        SetDestItem(lstItemDepth[iLastDepth], needQty);
    }
    
    /// <summary>
    /// Looks up the master item and shows its icon. The cost label turns red with NEEDGOLD when the
    /// user's gold is below iMake_Gold, otherwise white with ON.
    /// </summary>
    public void SetDestItem(int itemPID, int needQty = 1)
    {
        cDestItemInfo = MonoSingleton<Info_Manager>.instance.Item.FindItem(itemPID);
        _destItem.SetData(cDestItemInfo);

        if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < cDestItemInfo.iMake_Gold)
        {
            Label_Cost.color = Color.red;
            eFuseState = EFUSE_STATE.NEEDGOLD;
        }
        else
        {
            Label_Cost.color = Color.white;
            eFuseState = EFUSE_STATE.ON;
        }
        Util.SetLabelTextAsSortOfMoney(Label_Cost, cDestItemInfo.iMake_Gold);

        if(cDestItemInfo.IsExistRecipe())
            SetMaterialInfo();
        else
            SetAppearInfo(itemPID, needQty);

        iLastNeedQty = needQty;
    }

    /// <summary>
    /// Draws each recipe slot as owned/needed. When a PID repeats, earlier slots' quantity is
    /// claimed first. For example, owning 5 with two slots needing 3 each: the total of 6 exceeds
    /// 5, so the second slot shows 2/3 in red. Owning 7, it shows 7/3.
    /// </summary>
    private void SetMaterialInfo()
    {
        gAppearPlace.SetActive(false);
        gFuseInfo.SetActive(true);

        List<Info_Item.Item_Source> lstTempSrcList = new List<Info_Item.Item_Source>();
        List<Transform> temp = new List<Transform>();
        for (int i = 0; i < lstMaterial.Count; i++)
        {
            Info_Item.Item_Source sourceItem = cDestItemInfo.GetSourceItem(i);
            if (null != sourceItem)
            {
                IconUtil.SetItemIcon(lstMaterial[i].Tex_Item, lstMaterial[i].Tex_Frame, sourceItem.PID, null, lstMaterial[i].Sprite_Piece);

                int iHaveQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(sourceItem.PID);
                
                int nIdx = lstTempSrcList.FindIndex(item => item.PID == sourceItem.PID);
                if(-1 != nIdx)
                {
                    int iNeedTotalQty = lstTempSrcList[nIdx].Qty + sourceItem.Qty;
                    if(iHaveQty < iNeedTotalQty)
                    {
                        iHaveQty -= lstTempSrcList[nIdx].Qty;
                        if(iHaveQty < 0)
                            iHaveQty = 0;
                    }
                    // Keeps the running total per PID, so a third repeat is checked against both
                    // earlier slots combined.
                    lstTempSrcList[nIdx] = new Info_Item.Item_Source(sourceItem.PID, lstTempSrcList[nIdx].Qty + sourceItem.Qty);
                }
                else
                    lstTempSrcList.Add(sourceItem);
                
                lstMaterial[i].Label_Num.text = string.Format("{0}/{1}", iHaveQty, sourceItem.Qty);

                if (iHaveQty < sourceItem.Qty)
                {
                    lstMaterial[i].Label_Num.color = Color.red;
                    eFuseState = EFUSE_STATE.NEEDMATERIAL;
                }
                else
                    lstMaterial[i].Label_Num.color = Color.white;

                lstMaterial[i].gMaterial.SetActive(true);

                temp.Add(lstMaterial[i].gMaterial.transform);
            }
            else
                lstMaterial[i].gMaterial.SetActive(false);
        }

        // Only the visible material objects are passed in, so they are centred as a group.
        IconUtil.SetPositionCenterAlign(temp, 105);
    }

    public void OnFuse()
    {        
        switch (eFuseState)
        {
            case EFUSE_STATE.NEEDGOLD:
                // The purchase callback redraws the current destination, so the cost colour and
                // eFuseState reflect the new gold.
                MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OnlyGold, () =>
                {
                    int iLastDepth = lstItemDepth.Count - 1;
                    SetDestItem(lstItemDepth[iLastDepth], iLastNeedQty);
                });
                break;
            case EFUSE_STATE.NEEDMATERIAL:
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast55", 1.0f);
                break;
            default:
                // ON state: asks the server to combine the destination item, sending its PID and
                // cost.
                Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Item_Combine(cDestItemInfo.PID, cDestItemInfo.iMake_Gold);
                break;
        }
    }

    /// <summary>
    /// At the root (index 0), returns to the item info view. Otherwise, passing the current last
    /// PID to SetItemDepth removes it, which steps back one level.
    /// </summary>
    public void OnPrevMaterial()
    {
        int tempIndex = lstItemDepth.FindIndex(item => item == cDestItemInfo.PID);
        if( 0 == tempIndex)
            _equipPopup.SetItemInfoActive(true);
        else
            SetItemDepth(cDestItemInfo.PID);
    }

    /// <summary>
    /// Uses the same last-digit naming rule as OnClickDepth. The source quantity becomes needQty,
    /// so the appear cells show how many are required.
    /// </summary>
    public void OnClickMaterial(GameObject goMtrl)
    {
        int i = System.Convert.ToInt32(goMtrl.name[goMtrl.name.Length - 1].ToString());

        Info_Item.Item_Source sourceItem = cDestItemInfo.GetSourceItem(i); 
        if (null != sourceItem)
            SetItemDepth(sourceItem.PID, sourceItem.Qty);
    }


    /// <summary>
    /// Shows the appear list instead of the recipe, with places found for CAMPAIGN_NORMAL. The
    /// scroll count is reset to the number of places found.
    /// </summary>
    public void SetAppearInfo(int itemPID, int needQty)
    {
        iAppearItemPID = itemPID;
        iAppearNeedQty = needQty;

        gAppearPlace.SetActive(true);
        gFuseInfo.SetActive(false);

        lstAppearPlace = MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, itemPID);
        AppearList_Scroll.SetData(lstAppearPlace.Count, 0, false);
    }


    /// <summary>
    /// Cells of another type, and indices outside the current place list, are left untouched.
    /// </summary>
    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Equip_AppearPlace cell = uiCell as UI_Equip_AppearPlace;
        if (cell == null)
            return;

        if (idxItem >= 0 && idxItem < lstAppearPlace.Count)
            cell.SetAppearPlace(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL, lstAppearPlace[idxItem], iAppearItemPID, iAppearNeedQty);
    }
}
