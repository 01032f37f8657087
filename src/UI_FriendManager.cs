/*
 * Drives a four-tab friend panel (my friends, received requests, sent requests, search), with at
 * most three UI_Friend rows per page. Awake finds every widget by its child path, and each
 * activation goes through ActiveEvent and SetFriendPanel to OnTabButton. OnTabButton either sends
 * a network request and returns without drawing, or calls RefreshTab, which draws the current page
 * through SetPage and SetTabInfo from cached Info_Manager.Friend data. The public counters
 * iAcceptTab_Count and iRequestTab_Count decide which of those two happens, and here they are only
 * read or reset to zero. Search results come in through SetSearchTab as a ready list.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_FriendManager : PanelBase
{
    #region UI_EBUTTON
    /// <summary>
    /// Each value indexes gButton_List, and END sizes that array, so a new button needs a value
    /// placed before END.
    /// </summary>
    private enum EBUTTON_TYPE : byte
    {
        ALLRECEIVE = 0,
        ALLSEND,
        REFRESH,
        MOVE,
        END,
    }
    #endregion
    #region UI_ECONTENT
    /// <summary>
    /// Indexes gTabObject. That array is sized by ETAB_TYPE.END (four), so only its first two slots
    /// are ever filled.
    /// </summary>
    private enum ECONTENT_TYPE : byte
    {
        FRIEND = 0,
        SEARCH,
        END,
    }
    #endregion
    #region UI_ETAB
    /// <summary>
    /// The order matters: RefreshTab treats every tab below SEARCH as a paged list, and OnTabButton
    /// casts a gButton_Tab index straight back into this enum.
    /// </summary>
    public enum ETAB_TYPE : byte
    {
        MYFRIEND = 0,
        ACCEPT_LIST,
        REQUEST_LIST,
        SEARCH,
        END,
    }
    #endregion

    #region UI_Objects
    private UILabel Label_Count;
    private UILabel Label_NowPage;
    private UILabel Label_MaxPage;

    /// <summary>
    /// Both row arrays are fixed at three entries, and the loops in Awake, SetPage and SetSearchTab
    /// all assume exactly three rows.
    /// </summary>
    private UI_Friend[] script_Friend = new UI_Friend[3];
    private UI_Friend[] script_Search = new UI_Friend[3];
    private GameObject[] gButton_Tab = new GameObject[(byte)ETAB_TYPE.END];
    private GameObject[] gButton_List = new GameObject[(byte)EBUTTON_TYPE.END];
    private GameObject[] gTabObject = new GameObject[(byte)ETAB_TYPE.END];
    public UI_Friend_InfoPopup script_FriendInfoPopup;
    private UIInput Input_SearchID;
    private UI_HomeButton script_HomeButton;
    #endregion

    #region 전역변수(Define, enum, etc..)
    /// <summary>
    /// OnTabButton sets the current tab. RefreshTab, SetTabInfo, SetPage and OnRefresh read it, and
    /// it is passed to each row it fills.
    /// </summary>
    public ETAB_TYPE eNowTab_Type;
    /// <summary>
    /// The page number is 1-based, while iMaxPage is re-read from the friend data on each SetPage
    /// call, and OnPageMove keeps iPage within 1..iMaxPage.
    /// </summary>
    private int iPage;
    private int iMaxPage;

    private string strSearchID;

    /// <summary>
    /// OnTabButton sets this to true just before it requests the my-friend list because alarm 7 is
    /// on. Here it is reset only in Awake.
    /// </summary>
    public bool bMyFriendRefresh;
    /// <summary>
    /// When a counter is 0, opening its tab sends a list request instead of drawing. When it is 3,
    /// the tab draws and resets it to 0, so the next visit requests again. At 1 or 2 the tab draws
    /// from cached data.
    /// </summary>
    public int iAcceptTab_Count;
    public int iRequestTab_Count;
    #endregion

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();

        // Every lookup goes by hierarchy path. A renamed or moved child makes FindChild return
        // null, and the chained .gameObject or GetComponent call then throws.
        Transform myTransform = cachingTR;

        Label_Count = myTransform.FindChild("Label_Count").GetComponent<UILabel>();

        // The content roots are stored by ECONTENT_TYPE, not ETAB_TYPE, even though the array is
        // sized by tab count.
        gTabObject[(byte)ECONTENT_TYPE.FRIEND] = myTransform.FindChild("Friend_Tab").gameObject;
        gTabObject[(byte)ECONTENT_TYPE.SEARCH] = myTransform.FindChild("Search_Tab").gameObject;

        gButton_Tab[(byte)ETAB_TYPE.MYFRIEND] = myTransform.FindChild("Button_TabList/Button_Friend").gameObject;
        gButton_Tab[(byte)ETAB_TYPE.ACCEPT_LIST] = myTransform.FindChild("Button_TabList/Button_Accept").gameObject;
        gButton_Tab[(byte)ETAB_TYPE.REQUEST_LIST] = myTransform.FindChild("Button_TabList/Button_Request").gameObject;
        gButton_Tab[(byte)ETAB_TYPE.SEARCH] = myTransform.FindChild("Button_TabList/Button_Search").gameObject;

        gButton_List[(byte)EBUTTON_TYPE.ALLRECEIVE] = myTransform.FindChild("Button_List/Button_AllReceive").gameObject;
        gButton_List[(byte)EBUTTON_TYPE.ALLSEND] = myTransform.FindChild("Button_List/Button_AllSend").gameObject;
        gButton_List[(byte)EBUTTON_TYPE.REFRESH] = myTransform.FindChild("Button_List/Button_Refresh").gameObject;
        gButton_List[(byte)EBUTTON_TYPE.MOVE] = myTransform.FindChild("Button_List/Button_Move").gameObject;
        script_FriendInfoPopup = myTransform.FindChild("FriendInfo_Popup").GetComponent<UI_Friend_InfoPopup>();
        // The search input sits under Search_Tab, so that root must be stored before this line
        // runs.
        Input_SearchID = gTabObject[(byte)ECONTENT_TYPE.SEARCH].transform.FindChild("Input_ID/Input_Text").GetComponent<UIInput>();

        // The rows must be named UIFriend_0 to UIFriend_2 under List (friend tab) and SearchList
        // (search tab).
        string strToken = "List/UIFriend_";
        for (int i = 0; i < 3; ++i)
        {
            script_Friend[i] = gTabObject[(byte)ECONTENT_TYPE.FRIEND].transform.
                FindChild(string.Format("{0}{1}",strToken,i)).GetComponent<UI_Friend>();
        }

        strToken = "SearchList/UIFriend_";
        for (int i = 0; i < 3; ++i)
        {
            script_Search[i] = gTabObject[(byte)ECONTENT_TYPE.SEARCH].transform.
                FindChild(string.Format("{0}{1}",strToken,i)).GetComponent<UI_Friend>();
        }

        Label_NowPage = myTransform.FindChild("Button_List/Button_Move/Label_NowPage").GetComponent<UILabel>();
        Label_MaxPage = myTransform.FindChild("Button_List/Button_Move/Label_MaxPage").GetComponent<UILabel>();
        script_HomeButton = myTransform.FindChild("Button_Cose").GetComponent<UI_HomeButton>();

        // With both counters at 0, the first visit to the received or sent tab always sends a
        // request.
        bMyFriendRefresh = false;
        iAcceptTab_Count = 0;
        iRequestTab_Count = 0;
        eNowTab_Type = ETAB_TYPE.MYFRIEND;
    }

    protected override void OnDestroy()
    {
        Label_Count = null;
        Label_NowPage = null;
        Label_MaxPage = null;

        script_Friend = null;
        script_Search = null;
        gButton_Tab = null;
        gButton_List = null;
        gTabObject = null;

        script_FriendInfoPopup = null;
        Input_SearchID = null;

        base.OnDestroy();
    }
    /// <summary>
    /// The placeholder text for the search field comes from string-table key Friend12.
    /// </summary>
    private void Start()
    {
        Input_SearchID.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString("Friend12");
    }
    #endregion

    public override void OpenPanel(bool _bOnRetrun = false)
    {
        base.OpenPanel(_bOnRetrun);

        SetActive(true);
    }
    /// <summary>
    /// Each activation resets the panel to the my-friend tab, whichever tab was open before.
    /// </summary>
    protected override void ActiveEvent()
    {
        SetFriendPanel();
    }
    protected override void CloseEvent()
    {
    }
    /// <summary>
    /// Escape first closes the friend info popup if it is showing. Only when the popup is hidden
    /// does Escape close the panel itself.
    /// </summary>
    public override void ESCCloseEvent()
    {
        if (script_FriendInfoPopup.gameObject.activeSelf)
        {
            script_FriendInfoPopup.CloseFriendInfoPopup();
        }
        else
        {
            base.ESCCloseEvent();
        }
    }

    /// <summary>
    /// First redraws the current tab at page 1, then switches to the my-friend tab, which may
    /// redraw again or send a request instead.
    /// </summary>
    public void CheckFriendPanel()
    {
        RefreshTab();
        SetFriendPanel();
    }
    public void SetFriendPanel()
    {  
        eNowTab_Type = ETAB_TYPE.MYFRIEND;
        OnTabButton(gButton_Tab[(byte)eNowTab_Type]);
    }
    /// <summary>
    /// With the default true the page resets to 1, while false keeps iPage, for example after a
    /// list arrives while the user is on page 2. The three list tabs draw from cache; the search
    /// tab sends a popup-list request with arguments 2 and 0 instead of drawing.
    /// </summary>
    public void RefreshTab(bool bSetFirstPage = true)
    {
        if (bSetFirstPage)
        {
            iPage = 1;
        }

        if (eNowTab_Type < ETAB_TYPE.SEARCH)
        {
            SetPage(iPage);
            SetTabInfo();
        }
        else
        {
            byte byValue = 0;
            Singleton<NetManager_GS>.instance.Send_Req_Friend_Popup_List(2, byValue);
        }
    }
    /// <summary>
    /// Sets the count label, the bottom buttons and which content root is visible for the current
    /// tab. The count label reads "(title : n/30)" with 30 hard-coded, so 12 friends shows "(…:
    /// 12/30)".
    /// </summary>
    public void SetTabInfo()
    {
        switch (eNowTab_Type)
        {
            case ETAB_TYPE.MYFRIEND:
                Label_Count.gameObject.SetActive(true);
                Label_Count.text = string.Format("({0} : {1}/{2})", MonoSingleton<Info_Manager>.instance.String.GetString("Friend6"),
                    MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendCount(),
                    30);

                gButton_List[(byte)EBUTTON_TYPE.ALLRECEIVE].SetActive(true);
                gButton_List[(byte)EBUTTON_TYPE.ALLSEND].SetActive(true);
                gButton_List[(byte)EBUTTON_TYPE.REFRESH].SetActive(true);
                gButton_List[(byte)EBUTTON_TYPE.MOVE].SetActive(true);

                gTabObject[(byte)ECONTENT_TYPE.FRIEND].SetActive(true);
                gTabObject[(byte)ECONTENT_TYPE.SEARCH].SetActive(false);
                break;
            // The received and sent tabs share the friend row root, and they drop the all-receive
            // and all-send buttons.
            case ETAB_TYPE.ACCEPT_LIST:
            case ETAB_TYPE.REQUEST_LIST:
                Label_Count.gameObject.SetActive(true);

                if (eNowTab_Type == ETAB_TYPE.ACCEPT_LIST)
                {
                    Label_Count.text = string.Format("({0} : {1}/{2})", MonoSingleton<Info_Manager>.instance.String.GetString("Friend3"),
                    MonoSingleton<Info_Manager>.instance.Friend.GetAcceptListCount(),
                    30);
                }
                if (eNowTab_Type == ETAB_TYPE.REQUEST_LIST)
                {
                    Label_Count.text = string.Format("({0} : {1}/{2})", MonoSingleton<Info_Manager>.instance.String.GetString("Friend4"),
                    MonoSingleton<Info_Manager>.instance.Friend.GetRequestListCount(),
                    30);
                }

                gButton_List[(byte)EBUTTON_TYPE.MOVE].SetActive(true);
                gButton_List[(byte)EBUTTON_TYPE.REFRESH].SetActive(true);
                gButton_List[(byte)EBUTTON_TYPE.ALLRECEIVE].SetActive(false);
                gButton_List[(byte)EBUTTON_TYPE.ALLSEND].SetActive(false);

                gTabObject[(byte)ECONTENT_TYPE.FRIEND].SetActive(true);
                gTabObject[(byte)ECONTENT_TYPE.SEARCH].SetActive(false);
                break;
            // The search tab hides the count label and all four bottom buttons, and swaps the
            // friend rows for the search rows.
            case ETAB_TYPE.SEARCH:
                Label_Count.gameObject.SetActive(false);
                
                gButton_List[(byte)EBUTTON_TYPE.MOVE].SetActive(false);
                gButton_List[(byte)EBUTTON_TYPE.REFRESH].SetActive(false);
                gButton_List[(byte)EBUTTON_TYPE.ALLRECEIVE].SetActive(false);
                gButton_List[(byte)EBUTTON_TYPE.ALLSEND].SetActive(false);

                gTabObject[(byte)ECONTENT_TYPE.FRIEND].SetActive(false);
                gTabObject[(byte)ECONTENT_TYPE.SEARCH].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Every tab button is redrawn on or off, and the current tab becomes the index of the one that
    /// matches. If no button matches, eNowTab_Type keeps its old value and every tab is drawn off.
    /// </summary>
    public void OnTabButton(GameObject _OnObject)
    {
        for (byte i = 0; i < (byte)ETAB_TYPE.END; ++i)
        {
            if (gButton_Tab[i] == _OnObject)
            {
                SetTabButton(gButton_Tab[i], true);
                eNowTab_Type = (ETAB_TYPE)i;
            }
            else
            {
                SetTabButton(gButton_Tab[i], false);
            }
        }

        // Example: the first click on the received tab with iAcceptTab_Count 0 sends popup-list
        // (0, 0) and returns without drawing. With a count of 3 it resets to 0 and draws.
        if (eNowTab_Type == ETAB_TYPE.ACCEPT_LIST)
        {
            if (iAcceptTab_Count == 0)
            {
                Singleton<NetManager_GS>.instance.Send_Req_Friend_Popup_List(0, 0);
                return;
            }
            if (iAcceptTab_Count == 3)
            {
                iAcceptTab_Count = 0;
            }
        }
        else if (eNowTab_Type == ETAB_TYPE.REQUEST_LIST)
        {
            if (iRequestTab_Count == 0)
            {
                Singleton<NetManager_GS>.instance.Send_Req_Friend_Popup_List(1, 0);
                return;
            }
            if (iRequestTab_Count == 3)
            {
                iRequestTab_Count = 0;
            }
        }
        else if (eNowTab_Type == ETAB_TYPE.MYFRIEND)
        {   
            // While alarm 7 is on, the my-friend tab requests a fresh list instead of drawing its
            // cached one.
            if (UI_Alarm.GetAlarm(7))
            {
                bMyFriendRefresh = true;
                Singleton<NetManager_GS>.instance.Send_Req_Friend_My_List(1);
                return;
            }
        }

        // Reached only when no request was sent above. It resets to page 1 and draws.
        RefreshTab();
    }
    /// <summary>
    /// Each call looks up Label_Title, Sprite_On and Sprite_Off under the button, so every tab
    /// button needs all three children.
    /// </summary>
    private void SetTabButton(GameObject _OnObject, bool _bIsOn)
    {
        UILabel LabelButton_Title = _OnObject.transform.FindChild("Label_Title").GetComponent<UILabel>();
        UISprite Sprite_On = _OnObject.transform.FindChild("Sprite_On").GetComponent<UISprite>();
        UISprite Sprite_Off = _OnObject.transform.FindChild("Sprite_Off").GetComponent<UISprite>();

        if (_bIsOn)
        {
            Sprite_On.gameObject.SetActive(true);
            Sprite_Off.gameObject.SetActive(false);

            LabelButton_Title.applyGradient = false;
            LabelButton_Title.color = Color.white;
            LabelButton_Title.effectStyle = UILabel.Effect.Shadow;
            LabelButton_Title.effectColor = Color.black;
        }
        else
        {
            Sprite_On.gameObject.SetActive(false);
            Sprite_Off.gameObject.SetActive(true);

            // Off tabs get a muted label colour (155, 146, 123) with no shadow. The on tab is
            // white with a black shadow.
            LabelButton_Title.color = new Color32(155, 146, 123, 255);

            LabelButton_Title.applyGradient = false;
            LabelButton_Title.effectStyle = UILabel.Effect.None;
            LabelButton_Title.effectColor = new Color32(155, 146, 123, 255);
        }
    }

    /// <summary>
    /// The page label is written first. Each list tab then takes its total page count and the rows
    /// of page _iPage from Info_Manager.Friend. The search tab has no case here, so for it only the
    /// page label changes.
    /// </summary>
    public void SetPage(int _iPage)
    {
        Label_NowPage.text = _iPage.ToString();

        switch (eNowTab_Type)
        {
            case UI_FriendManager.ETAB_TYPE.MYFRIEND:
                List<SMyFriend> lstMyFriendList = new List<SMyFriend>();

                iMaxPage = MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendTotalPage();
                Label_MaxPage.text = string.Format("/  {0}", iMaxPage);

                // With no pages the label shows 0, while iPage itself stays at its old value,
                // usually 1.
                if (MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendTotalPage() == 0)
                {
                    Label_NowPage.text = 0.ToString();
                }

                lstMyFriendList = MonoSingleton<Info_Manager>.instance.Friend.GetMyFriendPage(_iPage);
                int iMyCnt = 0;

                if (lstMyFriendList != null)
                {
                    iMyCnt = lstMyFriendList.Count;
                }

                // Row i is shown only when i < count. With 2 entries, rows 0 and 1 are filled and
                // row 2 is hidden, and a null list hides all three.
                for (int i = 0; i < 3; ++i)
                {
                    if (iMyCnt - 1 < i)
                    {
                        script_Friend[i].gameObject.SetActive(false);
                        continue;
                    }

                    script_Friend[i].gameObject.SetActive(true);
                    script_Friend[i].SetFriendObject(eNowTab_Type, lstMyFriendList[i]);
                }

                break;
            case UI_FriendManager.ETAB_TYPE.ACCEPT_LIST:
                List<SFriend> lstAcceptFriend = new List<SFriend>();

                lstAcceptFriend = MonoSingleton<Info_Manager>.instance.Friend.GetAcceptFriendPage(_iPage);

                iMaxPage = MonoSingleton<Info_Manager>.instance.Friend.GetAcceptFriendTotalPage();
                Label_MaxPage.text = string.Format("/ {0}", iMaxPage);

                if (MonoSingleton<Info_Manager>.instance.Friend.GetAcceptFriendTotalPage() == 0)
                {
                    Label_NowPage.text = 0.ToString();
                }

                int iAcceptCnt = 0;

                if (lstAcceptFriend != null)
                {
                    iAcceptCnt = lstAcceptFriend.Count;
                }

                // Same three-row fill as the my-friend case, here from the received-request page.
                for (int i = 0; i < 3; ++i)
                {
                    if (iAcceptCnt - 1 < i)
                    {
                        script_Friend[i].gameObject.SetActive(false);
                        continue;
                    }

                    script_Friend[i].gameObject.SetActive(true);
                    script_Friend[i].SetFriendObject(eNowTab_Type, lstAcceptFriend[i]);
                }
                break;
            case UI_FriendManager.ETAB_TYPE.REQUEST_LIST:
                List<SFriend> lstRequestFriend = new List<SFriend>();

                lstRequestFriend = MonoSingleton<Info_Manager>.instance.Friend.GetRequestFriendPage(_iPage);

                iMaxPage = MonoSingleton<Info_Manager>.instance.Friend.GetRequestFriendTotalPage();
                Label_MaxPage.text = string.Format("/ {0}", iMaxPage);

                if (MonoSingleton<Info_Manager>.instance.Friend.GetRequestFriendTotalPage() == 0)
                {
                    Label_NowPage.text = 0.ToString();
                }

                int iRequestCnt = 0;

                if (lstRequestFriend != null)
                {
                    iRequestCnt = lstRequestFriend.Count;
                }

                // Same three-row fill, here from the sent-request page.
                for (int i = 0; i < 3; ++i)
                {
                    if (iRequestCnt - 1 < i)
                    {
                        script_Friend[i].gameObject.SetActive(false);
                        continue;
                    }

                    script_Friend[i].gameObject.SetActive(true);
                    script_Friend[i].SetFriendObject(eNowTab_Type, lstRequestFriend[i]);
                }
                break;
        }
    }
    /// <summary>
    /// Only the first three entries of lstFriend are shown, and any more are ignored. A null or
    /// empty list hides every search row.
    /// </summary>
    public void SetSearchTab(List<SFriend> lstFriend)
    {
        int iCnt = 0;

        if (lstFriend != null)
        {
            iCnt = lstFriend.Count;
        }

        for (int i = 0; i < 3; ++i)
        {
            if (iCnt - 1 < i)
            {
                script_Search[i].gameObject.SetActive(false);
                continue;
            }

            script_Search[i].gameObject.SetActive(true);
            script_Search[i].SetFriendObject(eNowTab_Type, lstFriend[i]);
        }
    }

    /// <summary>
    /// The text comes from the UIInput on the passed object, not from Input_SearchID. Empty text
    /// shows toast Toast21 and sends nothing.
    /// </summary>
    public void SearchFriend(UnityEngine.GameObject _gInput)
    {
        UIInput Input = _gInput.GetComponent<UIInput>();
        if (Input.value == string.Empty)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast21");
            return;
        }

        // The search text is kept in strSearchID before it is sent in the find request.
        strSearchID = Input.value;

        Singleton<NetManager_GS>.instance.Send_Req_Friend_Find(strSearchID);
    }
    public void OnAllReceive()
    {
        Singleton<NetManager_GS>.instance.Send_Req_Friend_Stamina_Recv(-1L);
    }
    public void OnAllSend()
    {
        Singleton<NetManager_GS>.instance.Send_Req_Friend_Stamina_Send(-1L);
    }
    public void OnMercenary()
    {
        
    }
    /// <summary>
    /// Forces a new request for the current tab. The received and sent tabs pass 1 as the second
    /// argument, where the first visit passes 0, and the search tab does nothing.
    /// </summary>
    public void OnRefresh()
    {
        switch (eNowTab_Type)
        {
            case ETAB_TYPE.MYFRIEND:
                Singleton<NetManager_GS>.instance.Send_Req_Friend_My_List(1);
                break;
            case ETAB_TYPE.ACCEPT_LIST:
                Singleton<NetManager_GS>.instance.Send_Req_Friend_Popup_List(0, 1);
                break;
            case ETAB_TYPE.REQUEST_LIST:
                Singleton<NetManager_GS>.instance.Send_Req_Friend_Popup_List(1, 1);
                break;
        }
    }
    /// <summary>
    /// The action depends on the button's name. Left stops at 1 and right stops at iMaxPage, so
    /// with iPage 2 and iMaxPage 2 a right click leaves page 2. Any other name only redraws.
    /// </summary>
    public void OnPageMove(GameObject _gMove)
    {
        switch (_gMove.name)
        {
            case "Button_Left":
                if (iPage > 1)
                {
                    iPage--;
                }
                break;
            case "Button_Right":
                if (iPage < iMaxPage)
                {
                    iPage++;
                }
                break;
        }
        SetPage(iPage);
    }
}
