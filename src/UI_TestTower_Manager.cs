/*
 * Runs the test tower panel for two towers. For the selected tower it shows the next floor,
 * remaining tries, reset price, a scrolling monster list, an attribute radar and up to five reward
 * icons. OpenPanel builds the child references once. SelectTower then goes through SetTowersInfo,
 * which calls SetTowerFloor to pick the floor and stage and then fills the tries, monsters and
 * rewards from that stage. The reset, start and scroll-cell handlers all read _TowerType,
 * _stageInfo, iStagePID and bClearContent, so SelectTower must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_TestTower_Manager : PanelBase, IScrollCellDataLinker
{
    /// <summary>
    /// Tab index of a tower; SelectTower derives it from the game mode's byte value.
    /// </summary>
    enum ETESTTOWER_NUM : byte
    {
        ETEST_1 = 0,
        ETEST_2,

        END
    }

    Transform               trans_This;
    UITexture               Tex_Tower;
    UILabel                 Label_Count;
    UILabel                 Label_Floor;
    UILabel                 Label_ResetPrice;

    int                     iStagePID;

    [SerializeField] UIScrollPanel scroll_AppearMonster;
    [SerializeField] UIRadarGraph  rgAttribute;
    [SerializeField] GameObject    goAttributePopup;

    /// <summary>
    /// Set by SetTowerFloor when the last cleared floor has reached the top floor; OnGameStart then
    /// offers a reset instead of a run.
    /// </summary>
    bool                          bClearContent;
    
    Info_Map.EGAME_MODE_TYPE      _TowerType;
    Info_Map.Master_Stage         _stageInfo;
    List<STOWER_ITEM>             lstItem = new List<STOWER_ITEM>();

    List<STOWER>                  lstTower   = new List<STOWER>();
    /// <summary>
    /// The list last given to SetRewardInfo, which OnPressReward reads by slot index.
    /// </summary>
    List<int>                     lstRewardPIDRef = new List<int>();
    /// <summary>
    /// Filled by GetherAllMonsters through ref; its count sets the scroll panel size and
    /// SetCellData indexes into it.
    /// </summary>
    List<int>                     lstMonsterPID   = new List<int>();

    //===========================================================================
    public void OpenAttribute()
    {
        goAttributePopup.SetActive(true);
    }

    public void CloseAttribute()
    {
        goAttributePopup.SetActive(false);
    }

    #region Base Method
    /// <summary>
    /// Looks up children by fixed paths, reward slots Item0 to Item4 under Reward and tabs
    /// UITower_Tab_0 to UITower_Tab_3 under TabList, so the prefab must contain each of them.
    /// </summary>
    void InitObject()
    {
        trans_This = transform;
        Tex_Tower = trans_This.FindChild("Tex_Tower").GetComponent<UITexture>();
        Label_Count = trans_This.FindChild("Label_Count").GetComponent<UILabel>();
        Label_Floor = trans_This.FindChild("Label_Floor").GetComponent<UILabel>();
        Label_ResetPrice = trans_This.FindChild("ResetInfo/Label_Price").GetComponent<UILabel>();

        Transform trans_Item = trans_This.FindChild("Reward");
        for(int i=0; i<5; i++)
        {
            STOWER_ITEM sItem = new STOWER_ITEM(trans_Item.FindChild(string.Format("Item{0}", i)));
            lstItem.Add(sItem);
        }

        Transform trans_Tower = trans_This.FindChild("TabList");
        for (int i = 0; i < 4; i++)
        {
            STOWER sTower = new STOWER(trans_Tower.FindChild(string.Format("UITower_Tab_{0}", i)));
            lstTower.Add(sTower);
        }

        // Registers this object as the panel's data linker, whose SetCellData fills the monster
        // cells.
        scroll_AppearMonster.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        trans_This = null;

        Tex_Tower       = null;
        Label_Count     = null;
        Label_Floor     = null;
        Label_ResetPrice = null;

        Util.ListDeleteAll(lstItem);
        Util.ListDeleteAll(lstTower);

        // Only a reference to the list given to SetRewardInfo, so it is dropped rather than
        // emptied.
        lstRewardPIDRef = null;

        Util.ListDeleteAll(lstMonsterPID);

        _stageInfo      = null;

        base.OnDestroy();
    }

    public override void OpenPanel(bool _bOnRetrun = false)
    {
        // trans_This doubles as the first-open flag, so the child lookups run once per instance.
        if (trans_This == null)
            InitObject();

        CloseAttribute();

        base.OpenPanel(_bOnRetrun);

        // Reopens on the tower last played if that was a test tower, otherwise on tower 1.
        if (MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Info_Map.EGAME_MODE_TYPE.TEST_TOWER1 ||
            MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() == Info_Map.EGAME_MODE_TYPE.TEST_TOWER2)
        {
            SelectTower(MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode());
        }
        else
        {
            SelectTower(Info_Map.EGAME_MODE_TYPE.TEST_TOWER1);
        }
        
    }

    public void ResetTower()
    {
        // The cost is checked against the user's Dia before the confirm box; the reset request is
        // sent only after OK, with the tower type as a byte.
        if (_stageInfo.iTestTowerInitCost > MonoSingleton<Info_Manager>.instance.User.sUser.Dia)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast64", 1.0f);
            return;
        }

        MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.CANCEL_AND_OK, "Popup71", delegate
        {
            //DB에 층 초기화.
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_TestTower_Floor_Reset((byte)_TowerType);
        }, null);
    }
    #endregion

    public bool SetTowersInfo(Info_Map.EGAME_MODE_TYPE gameMode)
    {
        _TowerType = gameMode;

        SetTowerFloor(gameMode);

        Info_VIP.Master_VIP masterVIP = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo();

        // Remaining tries are the VIP maximum minus the tries used, e.g. a maximum of 5 with 2
        // used shows (3/5).
        int iTryCnt = masterVIP.iMaxCnt_Tower_Try - MonoSingleton<Info_Manager>.instance.User.sUser.byTestTowerTryCnt;
        Label_Count.text = string.Format("({0}/{1})", iTryCnt, masterVIP.iMaxCnt_Tower_Try);

        // Reads _stageInfo, which SetTowerFloor has just set or replaced with an empty stage when
        // the lookup failed.
        Util.SetLabelTextAsSortOfMoney(Label_ResetPrice, _stageInfo.iTestTowerInitCost);

        //Monster
        SetTowerMosterInfo(_stageInfo.Monster);

        //Item
        SetRewardInfo(_stageInfo.Get_RewardItemPID_List(false));

        return true;
    }

    void SetTowerMosterInfo(Info_Map.Master_StageMonster monsterInfo)
    {
        // The returned list feeds the radar graph, while lstMonsterPID, filled through ref, sets
        // the scroll cell count.
        List<int> CharPIDList = monsterInfo.GetherAllMonsters(ref lstMonsterPID);

        scroll_AppearMonster.SetData(lstMonsterPID.Count);
        rgAttribute.OnDraw(CharPIDList);
    }

    void SetRewardInfo(List<int> lstRewardItemPID)
    {
        lstRewardPIDRef = lstRewardItemPID;

        // Walks all five slots and shows a slot only if the list has an entry at that index with a
        // PID above 0, e.g. rewards 101, 0, 205 show slots 0 and 2 and hide slots 1, 3 and 4.
        for(int i=0; i<lstItem.Count; i++)
        {
            if(i < lstRewardPIDRef.Count)
            {
                if(lstRewardPIDRef[i] > 0)
                {
                    lstItem[i].Label_PID.text = lstRewardPIDRef[i].ToString();
                    IconUtil.SetItemIcon(lstItem[i].Tex_Item, lstItem[i].Tex_Frame, lstRewardPIDRef[i]);
                    lstItem[i].gItem.SetActive(true);
                }
                else
                {
                    lstItem[i].gItem.SetActive(false);
                }
                    
            }
            else
            {
                lstItem[i].gItem.SetActive(false);
            }
        }
    }

    public void OnGameStart()
    {
        //처음이 아닌 클리어한 컨텐츠 일때 초기화하고 다시 시작
        if(bClearContent)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.CANCEL_AND_OK, "Toast44", delegate
            {
                Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_TestTower_Floor_Reset((byte)_TowerType);
            }, null);
        }
        else
        {
            Info_VIP.Master_VIP masterVIP = MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo();

            // Same remaining-try formula as SetTowersInfo; at 0 or below a toast blocks the run,
            // otherwise the deck opens with the stage PID from SetTowerFloor, which is 0 when no
            // stage was found.
            int availableTiralCount = masterVIP.iMaxCnt_Tower_Try - MonoSingleton<Info_Manager>.instance.User.sUser.byTestTowerTryCnt;

            if (availableTiralCount <= 0)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast26", 1.0f);
                return;
            }

            //덱 편성으로 이동
            UI_DeckSetting.OpenDeck(_TowerType, iStagePID);
        }
    }

    public void SelectTower(Info_Map.EGAME_MODE_TYPE gameMode)
    {
        if(!SetTowersInfo(gameMode))
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 1.0f);
            //error
            return;
        }

        // Subtracting 13 from the mode's byte value gives the tab index, e.g. a mode value of 14
        // selects tab 1. The tab at that index is marked selected, tabs whose button is disabled
        // are dimmed, and the rest are plain.
        ETESTTOWER_NUM curSelectTower = (ETESTTOWER_NUM)((byte)gameMode - 13);            
        for (int i=0; i<lstTower.Count; i++)
        {
            int     iState = 0;
            if (i == (byte)curSelectTower)
                iState = 1;
            else if (lstTower[i].gTower.GetComponent<UIButton>().enabled == false)
                iState = -1;

            SetTowerTabState(lstTower[i], iState);
        }
    }

    void SetTowerFloor(Info_Map.EGAME_MODE_TYPE gameMode)
    {
        int curFloor = 0;

        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
                Tex_Tower.mainTexture = (Texture2D)SR_Global.Resource_Load_Texture2D("Icon/ChaosTower/UI_tower_bg_img_01");
                curFloor = MonoSingleton<Info_Manager>.instance.User.sUser.byTestTower1_FinalClear;
                break;
            case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
                Tex_Tower.mainTexture = (Texture2D)SR_Global.Resource_Load_Texture2D("Icon/ChaosTower/UI_tower_bg_img_02");
                curFloor = MonoSingleton<Info_Manager>.instance.User.sUser.byTestTower2_FinalClear;
                break;
        }

        // The floor shown is the next one to clear, e.g. last cleared 4 with a top floor of 50
        // shows 5F. Once the cleared floor reaches the top, the count stays at the top and
        // bClearContent is set. A mode other than the two towers keeps the current texture and
        // starts from floor 1.
        if(curFloor >= MonoSingleton<Info_Manager>.instance.Map.iTestTower_MaxFloor)
        {
            curFloor = MonoSingleton<Info_Manager>.instance.Map.iTestTower_MaxFloor;
            bClearContent = true;
        }
        else
        {
            curFloor++;
            bClearContent = false;
        }

        Label_Floor.text = string.Format("{0}F", curFloor);

        MonoSingleton<Info_Manager>.instance.Map.GetTestTowerStage(gameMode, curFloor, out _stageInfo);

        // A missing stage is replaced by an empty Master_Stage so later reads of _stageInfo fields
        // don't hit null, and iStagePID becomes 0.
        if (_stageInfo != null)
            iStagePID = _stageInfo.iPID;
        else
        {
            _stageInfo = new Info_Map.Master_Stage();
            iStagePID = 0;
        }
    }

    void SetTowerTabState(STOWER _sTower, int iState)
    {
        // States 0 and 1 share the label look and differ only in the selection marker; any other
        // value dims the label, removes its shadow and halves the background's alpha.
        if (iState == 0)   //noselect
        {
            _sTower.Label_TabName.color = new Color32(254, 245, 211, 255);
            _sTower.Label_TabName.effectStyle = UILabel.Effect.Shadow;
            _sTower.Label_TabName.effectColor = new Color32(66, 47, 11, 255);
            _sTower.gSelected.SetActive(false);
        }
        else if(iState == 1) //select
        {
            _sTower.Label_TabName.color = new Color32(254, 245, 211, 255);
            _sTower.Label_TabName.effectStyle = UILabel.Effect.Shadow;
            _sTower.Label_TabName.effectColor = new Color32(66, 47, 11, 255);
            _sTower.gSelected.SetActive(true);
        }
        else
        {
            _sTower.Label_TabName.color = new Color32(155, 146, 123, 255);
            _sTower.Label_TabName.effectStyle = UILabel.Effect.None;
            _sTower.Sprite_Background.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
            _sTower.gSelected.SetActive(false);
        }
    }
    
    public void OnPressReward(GameObject gItem)
    {
        string strName = gItem.name;
        // The slot index is the last character of the object's name, e.g. Item3 gives 3, so only
        // names ending in a single digit work.
        int iSel = System.Convert.ToInt32(strName[strName.Length -1].ToString());

        if(lstRewardPIDRef.Count > iSel)
        {
            MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.SetItemInfo(lstRewardPIDRef[iSel], false);

            // The item popup opens 0.7 world units to the right of slots left of x 0.75 and to the
            // left of the others, so it sits beside the pressed slot.
            if (gItem.transform.position.x < 0.75F)
                MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.SetPosition_World(new Vector3(gItem.transform.position.x + 0.7f, gItem.transform.position.y));
            else
                MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.SetPosition_World(new Vector3(gItem.transform.position.x - 0.7f, gItem.transform.position.y));
        }
    }

    public void OnPressMonster(GameObject gMonster)
    {
    }

    public void OnReleaseReward()
    {
        MonoSingleton<UI_PopupManager>.instance.Popup_ItemInfo.ClosePopup();
    }

    public void OnReleaseMonster()
    {
        MonoSingleton<UI_PopupManager>.instance.Popup_CharInfo.ClosePopup();
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_StageChar uiStageChar = uiCell as UI_StageChar;

        if(uiStageChar != null)
        {
            // Only UI_StageChar cells are filled, and indexes past the monster list are ignored.
            if (idxItem >= lstMonsterPID.Count)
                return;

            Info_Map.Master_StageMonster monsterInfo = _stageInfo.Monster;
            uiStageChar.SetStageChar(Def.EDECKSLOT_TYPE.CARD, idxItem, lstMonsterPID[idxItem], monsterInfo);
        }
    }

    struct STOWER
    {
        public GameObject gTower;
        public GameObject gSelected;        
        public UILabel Label_TabName;
        public UISprite Sprite_Background;
        
        public STOWER(Transform trans)
        {
            gTower = trans.gameObject;
            // Each tab must have Sprite_Selected, Label_TabName and Background children.
            gSelected = trans.FindChild("Sprite_Selected").gameObject;
            Label_TabName = trans.FindChild("Label_TabName").GetComponent<UILabel>();
            Sprite_Background = trans.FindChild("Background").GetComponent<UISprite>();
        }
    }
    
    struct STOWER_ITEM
    {
        public UITexture Tex_Item;
        public UITexture Tex_Frame;
        public GameObject gItem;

        public UILabel Label_PID;

        public STOWER_ITEM(Transform trans)
        {
            gItem = trans.gameObject;
            Tex_Frame = trans.FindChild("Tex_Frame").GetComponent<UITexture>();
            Tex_Item = trans.FindChild("Tex_Item").GetComponent<UITexture>();

            Label_PID = trans.FindChild("Label_PID").GetComponent<UILabel>();
            // The PID label starts hidden; SetRewardInfo writes its text but never shows it.
            Label_PID.cachedGameObject.SetActive(false);
        }

        public void SetActive(bool bActive)
        {
            gItem.SetActive(bActive);
        }

        public void SetItemData(int pid)
        {
            // A PID of 0 or below hides the slot instead of loading an icon.
            if (pid > 0)
            {
                IconUtil.SetItemIcon(Tex_Item, Tex_Frame, pid);
                SetActive(true);
            }
            else
            { SetActive(false); }
        }
    }
}
