/*
 * Runs the on-screen panel for the player's current quest, whose position and collapsed state
 * persist between openings. Awake finds the child objects and builds two views, a full one with
 * three mission rows and three reward rows and a collapsed one showing only the completed count,
 * then hides itself. OpenQuestPopup restores the saved position and mode from player prefs,
 * refreshes both views from the current quest and shows the panel. ChangeMode swaps the two views,
 * resizes the touch collider and saves the mode. Mission rows route their move buttons back into
 * OnClickMove through the popup manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UI_Quest_Popup : PopupBase
{
#region Define

    /// <summary>
    /// Player prefs keys: the first holds the mode as a byte-cast state value, the second the
    /// panel's local position as text.
    /// </summary>
    private const string c_PrefsQuest_Open = "Quest_Open";
    private const string c_PrefsQuest_Position = "Quest_Position";

    /// <summary>
    /// OPEN and NONE both show the full view and CLOSE shows the collapsed one; NONE is the value
    /// read when no mode has been saved yet.
    /// </summary>
    public enum EQUEST_POPUP_STATE : byte
    {
        NONE = 0,
        OPEN,
        CLOSE,
        END
    };
#endregion

#region Variable

    private Transform           trans_This              = null;
    private Transform           trans_Object            = null;
    private UI_HomeButton       script_HomeButton       = null;
    private UIEventListener     event_Listener          = null;

    private UILabel             Label_QuestName         = null;
    
    private Transform           trans_Close             = null;

    private Vector3             vec_InitPosition;

    private BoxCollider         box_Quest;

    private CQuest_AbstractInfo cAbstractInfo;
    private CQuest_FullInfo     cFullInfo;
    /// <summary>
    /// The current mode, which OnClickActiveButton toggles from and ChangeMode writes to prefs on
    /// every change.
    /// </summary>
    private EQUEST_POPUP_STATE  eState;

#endregion

#region Awake, Destroy

    /// <summary>
    /// The child paths must exist, since GetComponent on a missing child throws. The panel ends
    /// inactive, so it only appears once OpenQuestPopup runs.
    /// </summary>
    void Awake()
    {
        trans_This = transform;
        script_HomeButton = trans_This.GetComponent<UI_HomeButton>();

        trans_Object = trans_This.FindChild("QuestInfo");

        box_Quest       = trans_Object.GetComponent<BoxCollider>();

        event_Listener = trans_Object.GetComponent<UIEventListener>();

        // Saves the position only when a press ends, in the "(x, y, z)" form with three decimals
        // that InitPosition parses back.
        event_Listener.onPress = delegate(GameObject go, bool bPress)
        {
            if (bPress == false)
                Info_User.PlayerPrefs_SetString(c_PrefsQuest_Position, trans_Object.localPosition.ToString("F3"));
        };
        // The prefab's own position is kept as the fallback for when no position has been saved.
        vec_InitPosition = trans_Object.localPosition;
        
        Label_QuestName = trans_This.FindChild("QuestInfo/Label_Title").GetComponent<UILabel>();
        
        trans_Close     = trans_Object.FindChild("Close_Object/Button_Close");

        // The full view lives under On_QuestInfo and the collapsed view under Off_QuestInfo;
        // ChangeMode keeps exactly one of them active for the known states.
        cFullInfo = new CQuest_FullInfo(trans_This.FindChild("QuestInfo/On_QuestInfo"));
        cAbstractInfo = new CQuest_AbstractInfo(trans_This.FindChild("QuestInfo/Off_QuestInfo"));
        
        this.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        trans_This              = null;
        trans_Object            = null;
        Label_QuestName         = null;
        script_HomeButton       = null;
        box_Quest               = null;

        if(cFullInfo != null)
            cFullInfo.Dispose();

        if (cAbstractInfo != null)
            cAbstractInfo.Dispose();

        base.OnDestroy();
    }
    #endregion


    /// <summary>
    /// Position and mode are applied before the panel becomes active. A missing mode pref gives
    /// NONE, which ChangeMode shows as the full view.
    /// </summary>
    public void OpenQuestPopup()
    {
        InitPosition();

        int iOpen = Info_User.PlayerPrefs_GetInt(c_PrefsQuest_Open, (int)EQUEST_POPUP_STATE.NONE);
        ChangeMode((EQUEST_POPUP_STATE)iOpen);

        Refresh();
        this.gameObject.SetActive(true);
    }

    public override void ClosePopup()
    {
        base.ClosePopup();
    }


    /// <summary>
    /// Both views are filled on every refresh, whichever one is visible, so a later ChangeMode only
    /// has to toggle which view is active.
    /// </summary>
    public void Refresh()
    {
        Info_Quest.CQuestData cQuest = MonoSingleton<Info_Manager>.instance.Quest.cNowQuestInfo.GetNowQuest();

        MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_QuestName, cQuest.strQuestName);

        cFullInfo.SetQuestInfo(cQuest);
        cAbstractInfo.SetInfo(cQuest);
    }

    /// <summary>
    /// Restores the position saved on the last press release, or the prefab position when the pref
    /// is empty.
    /// </summary>
    private void InitPosition()
    {
        string strPrefsPosition = Info_User.PlayerPrefs_GetString(c_PrefsQuest_Position, string.Empty);
        Vector3 vecPosition = new Vector3();

        // Parses the "(x, y, z)" form written on drag release. Parentheses are skipped and
        // characters other than commas are collected. Only a comma flushes a number, so the third
        // value is never flushed here and fPosition[2] stays 0. For example "(12.000, -40.000,
        // 0.000)" gives (12, -40, 0). The numbers are read in the invariant culture, the one
        // Vector3.ToString writes them in.
        if (strPrefsPosition.Length > 0)
        {
            float[] fPosition = new float[3];

            System.CharEnumerator enumerator = strPrefsPosition.GetEnumerator();
            int iPositionIndex = 0;

            StringBuilder sb = new StringBuilder();

            while (enumerator.MoveNext())
            {
                if (enumerator.Current == '(' || enumerator.Current == ')')
                    continue;
                else if (enumerator.Current != ',')
                {
                    sb.Append(enumerator.Current);
                }
                else if (enumerator.Current == strPrefsPosition[strPrefsPosition.Length - 1] || enumerator.Current == ',')
                {
                    fPosition[iPositionIndex] = Convert.ToSingle(sb.ToString(), System.Globalization.CultureInfo.InvariantCulture);

                    sb.Remove(0, sb.Length);
                    iPositionIndex++;
                }
            }

            vecPosition = new Vector3(fPosition[0], fPosition[1], fPosition[2]);
        }
        else
        {
            vecPosition = vec_InitPosition;
        }

        trans_Object.localPosition = vecPosition;
    }

    /// <summary>
    /// byMoveLocation is a mission location value. Normal and heroic adventure open the adventure
    /// entry panel in that mode. ADVENTURE_HERO_1_10 checks whether heroic stage 10 is cleared: if
    /// so, it moves to the heroic appear place when SetAppearPlace returns true and does nothing
    /// when it returns false; if not, it falls back to the heroic entry panel.
    /// </summary>
    public void OnClickMove(byte byMoveLocation)
    {
        switch ((Info_Quest.EQUEST_MISSION_LOCATION)byMoveLocation)
        {
            case Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_NORMAL : OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL); break;
            case Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_HERO : OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC); break;
            case Info_Quest.EQUEST_MISSION_LOCATION.ADVENTURE_HERO_1_10:
                bool bClear = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, 10);

                if (bClear)
                {
                    if (UI_Adventure_Manager.SetAppearPlace(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC, true,
                        0, 10, 0,
                        Info_Map.eAPPEARPLACE.NOT) == true)
                    {
                        UI_Adventure_Manager.MoveToAppearPlace(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                    }
                }
                else
                {
                    OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
                }

                break;
            // Any other location is mapped to a home button type and handled as a click on the
            // home button, reusing its navigation.
            default :
                script_HomeButton.eButtonType = MonoSingleton<Info_Manager>.instance.Quest.GetMoveLoacation_ButtonType(byMoveLocation);
                script_HomeButton.OnClick_Home();
                break;
        }
        
    }

    /// <summary>
    /// The entry panel is opened first and then given the game mode to show.
    /// </summary>
    private void OnMoveToAdventureEnter(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER, false);
        UI_Adventure_Manager.SetAdventure(eGameMode);
    }

    /// <summary>
    /// END or any unknown value leaves bOn false and shows the collapsed view. The collider follows
    /// the visible view: 514 by 360 centred 150 below the origin while open, 514 by 70 at the
    /// origin while collapsed, so touches are caught over the taller area only while the full view
    /// shows.
    /// </summary>
    public void ChangeMode(EQUEST_POPUP_STATE _state)
    {
        eState = _state;

        bool bOn = false;

        switch (eState)
        {
            case EQUEST_POPUP_STATE.NONE : bOn = true; break;
            case EQUEST_POPUP_STATE.CLOSE : bOn = false; break;
            case EQUEST_POPUP_STATE.OPEN : bOn = true; break;
        }

        if (bOn == true)
        {
            cFullInfo.SetActive(true);
            cAbstractInfo.SetActive(false);
            box_Quest.center    = new Vector3(0, -150);
            box_Quest.size    = new Vector3(514, 360);

        }
        else 
        {
            cFullInfo.SetActive(false);
            cAbstractInfo.SetActive(true);
            box_Quest.center    = new Vector3(0, 0);
            box_Quest.size    = new Vector3(514, 70);
        }

        // Saved on every change, including the restore that OpenQuestPopup performs.
        Info_User.PlayerPrefs_SetInt(c_PrefsQuest_Open, (byte)eState);

        SetActiveButton(bOn);
    }

    /// <summary>
    /// The close button is flipped vertically with a y scale of -1 while the full view is open and
    /// shown unflipped when collapsed.
    /// </summary>
    private void SetActiveButton(bool bOnOff)
    {
        if(bOnOff == true)
        {
            trans_Close.localScale  = new Vector3(1, -1, 1);
        }
        else
        {
            trans_Close.localScale  = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// CLOSE becomes OPEN, while OPEN and NONE become CLOSE, so the first toggle from an unsaved
    /// state collapses the panel; END stays END.
    /// </summary>
    public void OnClickActiveButton()
    {
        switch (eState)
        {
            case EQUEST_POPUP_STATE.CLOSE  : eState = EQUEST_POPUP_STATE.OPEN; break;
            case EQUEST_POPUP_STATE.NONE : eState = EQUEST_POPUP_STATE.CLOSE; break;
            case EQUEST_POPUP_STATE.OPEN : eState = EQUEST_POPUP_STATE.CLOSE; break;
        }

        ChangeMode(eState);
    }

    /// <summary>
    /// Looks for the first of the three mission rows whose move button is active, that is an
    /// in-progress or level-locked mission, and returns false when there is none.
    /// </summary>
    public bool TryGetActiveQuestButton(out GameObject go)
    {
        go = cFullInfo.GetActiveQuestButton();

        return go != null;
    }
    #region QuestMission

    /// <summary>
    /// Drives one mission row: a description, a count or level requirement, a completed marker and
    /// a move button. SetQuestInfo chooses between level-locked, in-progress and completed display,
    /// and the flags it leaves behind decide what a click on the move button does.
    /// </summary>
    public class CQuest_MissionInfo
    {
        /// <summary>
        /// Only the first mission in the quest's master data is gated by the quest's required
        /// level.
        /// </summary>
        private const int iLevelCheckMissionIndex = 0;

        private Transform           trans_This;

        private GameObject          gComplete           = null;
        private UISprite            Sprite_Dot          = null;
        private UILabel             Label_Des           = null;
        private UILabel             Label_Count         = null;
        private UIEventListener     Event_Listener      = null;

        /// <summary>
        /// Kept after SetQuestInfo returns for use by OnClickMove and SetDesLabel.
        /// </summary>
        private Info_Quest.CQuest_Mission missionData   = null;

        private Color32             color_NonActive     = new Color32(190, 66, 23, 255);
        private Color32             color_Complete      = new Color32(155, 146, 123, 255);

        /// <summary>
        /// Written by CheckNeedLevel only when the master data is found, and read by OnClickMove to
        /// choose between the level toast and navigation.
        /// </summary>
        private bool bOnNeedLevel               = false;
        private bool bLevelCheckMission         = false;

        public CQuest_MissionInfo(Transform _trans)
        {
            trans_This      = _trans;

            gComplete       = trans_This.FindChild("Sprite_Complete").gameObject;
            Sprite_Dot      = trans_This.FindChild("Sprite_Dot").GetComponent<UISprite>();
            Label_Des       = trans_This.FindChild("Label_Des").GetComponent<UILabel>();
            Label_Count     = trans_This.FindChild("Label_Count").GetComponent<UILabel>();
            Event_Listener  = trans_This.FindChild("Button_Move").GetComponent<UIEventListener>();

            Event_Listener.onClick = OnClickMove;

        }

        public void Dispose()
        {
            trans_This          = null;

            gComplete           = null;
            Sprite_Dot          = null;
            Label_Des           = null;
            Label_Count         = null;
            missionData         = null;

            Event_Listener      = null;
        }


        /// <summary>
        /// The completion result, already gated by level, selects the description format.
        /// </summary>
        public void SetQuestInfo(int iQuestPID, Info_Quest.CQuest_Mission _missionData)
        {
            missionData = _missionData;

            bool bComplete = CheckNeedLevel(iQuestPID, _missionData);

            SetDesLabel(bComplete);
         }

        /// <summary>
        /// Returns whether the mission is complete. When the master data is missing, it logs a
        /// warning, returns false and leaves the row's labels and buttons as they were. A row is
        /// level-locked only when it holds the first mission and the player's level is below the
        /// need level. For example, need level 10 at level 8 locks that row while the other rows
        /// show their counts.
        /// </summary>
        private bool CheckNeedLevel(int iQuestPID, Info_Quest.CQuest_Mission _missionData)
        {
            Info_Quest.CQuestData cQuestData = MonoSingleton<Info_Manager>.instance.Quest.GetQuestMasterData(iQuestPID);

            if(cQuestData == null)
            {
                Debug.LogWarning("error : UI_Quest_Panel's class CQuest_MissionInfo method CheckNeedLevel is failed. cQuestData is null");
                return false;
            }

            //  레벨 체크
            bLevelCheckMission = cQuestData.lstQuestMission[iLevelCheckMissionIndex].iQuestMissionPID == _missionData.iQuestMissionPID;
            bOnNeedLevel = MonoSingleton<Info_Manager>.instance.User.GetLevel() >= cQuestData.iNeedLevel;

            if(bOnNeedLevel == true || bLevelCheckMission == false)                    //   레벨조건 만족 혹은 레벨 조건의 문제들이 아닌겨우
            {
                return CheckComplete(_missionData);
            }
            else                                        //  레벨 업
            {
                // Shows the formatted level followed by a localized string in the non-active
                // colour. The move button stays active so a click can show the level toast.
                Label_Count.text    = (Info_String.FormatLevelString(cQuestData.iNeedLevel) + " " + MonoSingleton<Info_Manager>.instance.String.GetString("Popup73"));
                Label_Count.color   = color_NonActive;
                Label_Count.enabled = true;

                Label_Des.color     = color_NonActive;
                
                gComplete.SetActive(false);
                Event_Listener.gameObject.SetActive(true);

                return false;
            }
        }

        private bool CheckComplete(Info_Quest.CQuest_Mission _missionData)
        {
            // For example, 3 of 5 shows "3/5" in white with the move button visible. A count of 5
            // or more out of 5 hides the count, shows the completed marker and hides the move
            // button.
            bool bComplete      = _missionData.iCount >= _missionData.iNeedValue;

            if(bComplete == true)
            {
                Label_Des.color     = color_Complete;

                Label_Count.enabled = false;

                gComplete.SetActive(true);
                Event_Listener.gameObject.SetActive(false);
            }

            else
            {
                Label_Count.text    = _missionData.iCount + "/" + _missionData.iNeedValue;

                Label_Count.color   = Color.white;
                Label_Count.enabled = true;

                Label_Des.color     = Color.white;

                gComplete.SetActive(false);
                Event_Listener.gameObject.SetActive(true);
            }

            return bComplete;
        }

        /// <summary>
        /// Completed rows ignore clicks. The in-app activity event is logged before the level
        /// check, so a level-locked row logs it and then only shows a one-second toast. Other rows
        /// hand their mission location to the quest popup through the popup manager, which ends in
        /// OnClickMove above.
        /// </summary>
        public void OnClickMove(GameObject _gObeject)
        {
            if(gComplete.activeSelf == true)
                return;

            MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.MoveMainQuest);
            if (bOnNeedLevel == false && bLevelCheckMission == true)
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast46", 1f, null);
                return;
            }


            MonoSingleton<UI_PopupManager>.instance.Quest_Popup.OnClickMove(missionData.byMissionLocation);
        }

        public void SetActive(bool _bActive)
        {
            trans_This.gameObject.SetActive(_bActive);
        }

        /// <summary>
        /// True while the move button is shown, which holds for level-locked and in-progress rows
        /// but not for completed ones.
        /// </summary>
        public bool IsActiveQuest()
        {
            return Event_Listener.gameObject.activeSelf == true;
        }
        public GameObject GetActiveButton()
        {
            return Event_Listener.gameObject;
        }

        /// <summary>
        /// The localization input is "description&amp;needValue", so a need value of 5 gives the
        /// description followed by "&amp;5". Completed missions get "[s]+" in front.
        /// </summary>
        private void SetDesLabel(bool bComplete)
        {
            string      strDesMission   = string.Empty;

            if (bComplete)
            {
                strDesMission = "[s]" + "+" + string.Format("{0}&{1}",   missionData.strDescription , missionData.iNeedValue);
            }
            else
            {
                strDesMission = string.Format("{0}&{1}",   missionData.strDescription , missionData.iNeedValue);
            }

            MonoSingleton<Info_Manager>.instance.String.SetLabelLocalization(Label_Des, strDesMission);
        }
    }

    #endregion

    #region Reward

    /// <summary>
    /// One reward slot: the item icon and frame are set by item PID, and the quantity is shown as
    /// "x" followed by the number, so 20 gives "x20".
    /// </summary>
    public class CQuest_Reward
    {

        private Transform       trans_Item;
        
        //  Item
        private UITexture       Tex_Item    = null;
        private UITexture       Tex_Frame   = null;
        private UILabel         Label_Qty   = null;

        public CQuest_Reward(Transform _trans)
        {
            trans_Item      = _trans;
            Tex_Item        = trans_Item.FindChild("Tex_Item").GetComponent<UITexture>();
            Tex_Frame       = trans_Item.FindChild("Tex_Frame").GetComponent<UITexture>();
            Label_Qty       = trans_Item.FindChild("Label_Qty").GetComponent<UILabel>();
        }

        public void Dispose()
        {
            trans_Item      = null;
            Tex_Item        = null;
            Tex_Frame       = null;
            Label_Qty       = null;
        }

        public void SetRewardInfo(Info_Quest.SQuest_Reward _rewardInfo)
        {
            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _rewardInfo.iPID);

            Label_Qty.text = "x" + _rewardInfo.iQty.ToString();
        }
    }
    #endregion

    /// <summary>
    /// Collapsed view that counts the missions whose count has reached the need value, so two of
    /// three gives "(2/3)". Unlike the mission rows, this count ignores the level requirement.
    /// </summary>
    public class CQuest_AbstractInfo
    {
        private Transform trans;

        private UILabel Label_Count;

        public CQuest_AbstractInfo(Transform _trans)
        {
            trans = _trans;

            Label_Count = trans.FindChild("Label_Count").GetComponent<UILabel>();
        }

        public void Dispose()
        {
            trans = null;
            Label_Count = null;
        }

        public void SetInfo(Info_Quest.CQuestData _Info)
        {
            int iComplete = _Info.lstQuestMission.FindAll((item) => item.iCount >= item.iNeedValue).Count;

            Label_Count.text = string.Format("({0}/{1})", iComplete, _Info.lstQuestMission.Count);
        }

        public void SetActive(bool _bActive)
        {
            trans.gameObject.SetActive(_bActive);
        }
    }

    /// <summary>
    /// Full view holding three mission rows found as Quest_0 to Quest_2 and three reward rows found
    /// under RewardInfo.
    /// </summary>
    public class CQuest_FullInfo
    {
        private Transform                       trans;
        private List<CQuest_MissionInfo>        lstMission          = new List<CQuest_MissionInfo>();
        private List<CQuest_Reward>             lstRewardObject     = new List<CQuest_Reward>();

        public CQuest_FullInfo(Transform _trans)
        {
            trans = _trans;

            for (int i = 0; i < 3; ++i)
            {
                Transform transItem = trans.FindChild(string.Format("Quest_{0}",i));

                lstMission.Add(new CQuest_MissionInfo(transItem));
            }

            for(int i=0;i<3;++i)
            {
                Transform transReward = trans.FindChild(string.Format("RewardInfo/Reward_{0}",i));

                lstRewardObject.Add(new CQuest_Reward(transReward));
            }
        }

        /// <summary>
        /// Each row clears its own references before its list is passed to Util.ListDeleteAll.
        /// </summary>
        public void Dispose()
        {
            foreach(var item in lstMission)
            {
                item.Dispose();
            }
            Util.ListDeleteAll<CQuest_MissionInfo>(lstMission);

            foreach(var item in lstRewardObject)
            {
                item.Dispose();
            }
            Util.ListDeleteAll<CQuest_Reward>(lstRewardObject);
        }

        /// <summary>
        /// Rows are filled by position from the quest's mission and reward lists, so each list
        /// needs at least three entries; entries past the third are not shown.
        /// </summary>
        public void SetQuestInfo(Info_Quest.CQuestData cNowQuest)
        {

            int i = 0;
            foreach (var item in lstMission)
            {
                item.SetQuestInfo(cNowQuest.iQuestPID, cNowQuest.lstQuestMission[i]);

                i++;
            }

            i = 0;
            foreach (var item in lstRewardObject)
            {
                item.SetRewardInfo(cNowQuest.lstReward[i]);
                ++i;
            }
        }

        public void SetActive(bool _bActive)
        {
            trans.gameObject.SetActive(_bActive);
        }
        public GameObject GetActiveQuestButton()
        {
            foreach(var item in lstMission)
            {
                if (item.IsActiveQuest() == true)
                    return item.GetActiveButton();
            }

            return null;
        }
    }
};
