/// <summary>
/// Fills one row of the friend list with a user's icon, name, level and time since last login, then
/// sets up its two slot buttons for the tab the row appears in. The two SetFriendObject overloads
/// store different fields: the SMyFriend overload fills sMyFriendInfo, and the SFriend overload
/// fills sFriendInfo. The MYFRIEND branch of SetButton and OpenFriendInfo read sMyFriendInfo. The
/// other tab branches and the accept, refuse and request handlers read sFriendInfo. Awake must have
/// resolved the child widgets before either overload runs, and each click handler checks the local
/// friend lists before sending a management request to the game server, showing a toast when a
/// check fails.
/// </summary>
public class UI_Friend : UnityEngine.MonoBehaviour
{
    UnityEngine.Transform      trans_This;
    UITexture   Tex_Char;
    UITexture   Tex_Frame;
    UILabel     Label_Level;
    UILabel     Label_ID;
    UILabel     Label_LastConectTime;

    UIButton    Button_Slot_1;
    UIButton    Button_Slot_2;

    /// <summary>
    /// Set only by the SMyFriend overload and read by the MYFRIEND button setup, the stamina click
    /// handlers and OpenFriendInfo.
    /// </summary>
    BrivaFen.SMyFriend sMyFriendInfo;
    /// <summary>
    /// Set only by the SFriend overload and read by the SEARCH case and by the request, accept,
    /// refuse and cancel handlers.
    /// </summary>
    BrivaFen.SFriend sFriendInfo;
    /// <summary>
    /// Remembered so that OpenFriendInfo can tell whether this row belongs to the MYFRIEND tab.
    /// </summary>
    UI_FriendManager.ETAB_TYPE eNowTab;

    void    OnDestroy()
    {
        trans_This = null;
        Tex_Char = null;
        Tex_Frame = null;
        Label_Level = null;
        Label_ID = null;
        Label_LastConectTime = null;
        
        Button_Slot_1 = null;
        Button_Slot_2 = null;
    }

    /// <summary>
    /// Resolves widgets by child path, so the row prefab must contain each of these names; a
    /// missing path makes FindChild return null and the GetComponent call throw.
    /// </summary>
    void    Awake()
    {
        trans_This = transform;
        Tex_Char = trans_This.FindChild("CharIcon/Tex_Char").GetComponent<UITexture>();
        Tex_Frame = trans_This.FindChild("CharIcon/Tex_Frame").GetComponent<UITexture>();
        Label_Level = trans_This.FindChild("Label_Level").GetComponent<UILabel>();
        Label_ID = trans_This.FindChild("Label_ID").GetComponent<UILabel>();
        Label_LastConectTime = trans_This.FindChild("Label_LastConectTime").GetComponent<UILabel>();

        Button_Slot_1 = trans_This.FindChild("Button_Slot_1").GetComponent<UIButton>();
        Button_Slot_2 = trans_This.FindChild("Button_Slot_2").GetComponent<UIButton>();
    }

    /// <summary>
    /// Used for rows that hold an existing friend, whose data wraps the plain user entry in
    /// sFriend.
    /// </summary>
    public void SetFriendObject(UI_FriendManager.ETAB_TYPE _TabType, BrivaFen.SMyFriend _sMyFriendInfo)
    {
        IconUtil.SetCharIconWithFrame(Tex_Char, _sMyFriendInfo.sFriend.iPID_CharIcon, Tex_Frame, _sMyFriendInfo.sFriend.iPID_FrameIcon);

        eNowTab = _TabType;

        sMyFriendInfo = _sMyFriendInfo;
        Label_ID.text = sMyFriendInfo.sFriend.strUserName;
        Label_Level.text = Info_String.FormatLevelString(sMyFriendInfo.sFriend.iUserLevel);

        // Elapsed time is server time minus the converted Unix login stamp. A gap of 2 days, 3
        // hours and 5 minutes becomes "2<Info14> 3<Info15> 5<Info16>".
        SetTime(MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sMyFriendInfo.sFriend.lLastLoginTime));

        // Must follow the assignment of sMyFriendInfo, because the MYFRIEND branch of SetButton
        // reads that field.
        SetButton(_TabType);
    }

    /// <summary>
    /// Leaves sMyFriendInfo as it was; only sFriendInfo is replaced.
    /// </summary>
    public void SetFriendObject(UI_FriendManager.ETAB_TYPE _TabType, BrivaFen.SFriend _sFriendInfo)
    {
        IconUtil.SetCharIconWithFrame(Tex_Char, _sFriendInfo.iPID_CharIcon, Tex_Frame, _sFriendInfo.iPID_FrameIcon);

        eNowTab = _TabType;

        sFriendInfo = _sFriendInfo;
        Label_ID.text = sFriendInfo.strUserName;
        Label_Level.text = Info_String.FormatLevelString(sFriendInfo.iUserLevel);

        SetTime(MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sFriendInfo.lLastLoginTime));

        SetButton(_TabType);
    }

    /// <summary>
    /// Appends days, hours and minutes, and skips any part that is zero or less; seconds are
    /// ignored. For example, 1 day, 0 hours and 30 minutes gives "1&lt;Info14&gt;
    /// 30&lt;Info16&gt;". A gap under one minute, or a negative one, leaves the label empty.
    /// </summary>
    void SetTime(System.TimeSpan LastTime)
    {
        System.Text.StringBuilder str = new System.Text.StringBuilder();

        if (LastTime.Days > 0)
        {
            str.Append(string.Format("{0}{1} ", LastTime.Days, MonoSingleton<Info_Manager>.instance.String.GetString("Info14")));
        }
        if (LastTime.Hours > 0)
        {
            str.Append(string.Format("{0}{1} ", LastTime.Hours, MonoSingleton<Info_Manager>.instance.String.GetString("Info15")));
        }
        if (LastTime.Minutes > 0)
        {
            str.Append(string.Format("{0}{1}", LastTime.Minutes, MonoSingleton<Info_Manager>.instance.String.GetString("Info16")));
        }

        Label_LastConectTime.text = str.ToString();
    }

    /// <summary>
    /// Only MYFRIEND rows open the info popup; on every other tab the click does nothing.
    /// </summary>
    public void OpenFriendInfo()
    {
        if (eNowTab == UI_FriendManager.ETAB_TYPE.MYFRIEND)
        {
            UI_FriendManager manager = MonoSingleton<PanelManager>.instance.Friend;
            manager.script_FriendInfoPopup.OpenFriendInfoPopup(sMyFriendInfo);
        }
    }

    /// <summary>
    /// The background sprites and labels are looked up again on every call. Each branch clears
    /// onClick before adding a handler, so a reused row does not stack handlers from an earlier
    /// setup.
    /// </summary>
    void SetButton(UI_FriendManager.ETAB_TYPE _TabType)
    {
        UISprite Sprite_Background_1 = Button_Slot_1.transform.FindChild("Sprite_Background").GetComponent<UISprite> ();
        UISprite Sprite_Background_2 = Button_Slot_2.transform.FindChild("Sprite_Background").GetComponent<UISprite> ();
        UILabel Label_Slot_1 = Button_Slot_1.transform.FindChild("Label_Text").GetComponent<UILabel>();
        UILabel Label_Slot_2 = Button_Slot_2.transform.FindChild("Label_Text").GetComponent<UILabel>();

        switch (_TabType)
        {
            case UI_FriendManager.ETAB_TYPE.MYFRIEND:
                Sprite_Background_1.spriteName = "piece_common_button_03";
                Sprite_Background_2.spriteName = "piece_common_button_02";

                // A nonzero stamp counts as pending. With both pending, slot 1 receives and slot 2
                // sends. With only one pending, slot 1 is hidden and slot 2 takes that action and
                // its look. With neither pending, both slots are hidden.
                bool bRequestRecv = sMyFriendInfo.byLastRecvTime > 0;
                bool bRequestSend = sMyFriendInfo.byLastSendTime > 0;

                if (bRequestRecv == true && bRequestSend == true)
                {
                    Button_Slot_1.gameObject.SetActive(true);
                    Button_Slot_2.gameObject.SetActive(true);

                    Button_Slot_1.onClick.Clear ();
                    // The lambda reads sMyFriendInfo when clicked, not when it is added, so it
                    // uses whatever data the row holds at that moment.
                    Button_Slot_1.onClick.Add(new EventDelegate(() => {
                        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Stamina_Recv(sMyFriendInfo.sFriend.lUserNo);
                    }));

                    Button_Slot_2.onClick.Clear ();
                    Button_Slot_2.onClick.Add(new EventDelegate(() => {
                        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Stamina_Send(sMyFriendInfo.sFriend.lUserNo);
                    }));

                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_1, "Friend8");
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend9");
                }
                else
                {
                    Button_Slot_1.gameObject.SetActive(false);
                    Button_Slot_2.gameObject.SetActive(true);

                    // Cleared before the branches so that in the neither-pending case slot 2 is
                    // left hidden with no handler.
                    Button_Slot_2.onClick.Clear ();

                    if (bRequestRecv == true)
                    {
                        Sprite_Background_2.spriteName = "piece_common_button_03";
                        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend8");

                        Button_Slot_2.onClick.Add(new EventDelegate(() => {
                            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Stamina_Recv(sMyFriendInfo.sFriend.lUserNo);
                        }));
                    }
                    else if (bRequestSend == true)
                    {
                        Sprite_Background_2.spriteName = "piece_common_button_02";
                        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend9");

                        Button_Slot_2.onClick.Add(new EventDelegate(() => {
                            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Stamina_Send(sMyFriendInfo.sFriend.lUserNo);
                        }));
                    }
                    else
                    {
                        Button_Slot_2.gameObject.SetActive(false);
                    }
                }
            break;

            // Friend requests received by the player: slot 1 accepts and slot 2 refuses.
            case UI_FriendManager.ETAB_TYPE.ACCEPT_LIST:
                Button_Slot_1.gameObject.SetActive(true);
                Button_Slot_2.gameObject.SetActive(true);

                Sprite_Background_1.spriteName = "piece_common_button_03";
                Sprite_Background_2.spriteName = "piece_common_button_02";

                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_1, "Friend19");
                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend20");

                Button_Slot_1.onClick.Clear ();
                Button_Slot_1.onClick.Add(new EventDelegate(AcceptFriend));

                Button_Slot_2.onClick.Clear ();
                Button_Slot_2.onClick.Add(new EventDelegate(RefuseFriend));
            break;

            // Requests the player has sent: only slot 2 is shown, and it cancels the request.
            case UI_FriendManager.ETAB_TYPE.REQUEST_LIST:
                Button_Slot_1.gameObject.SetActive(false);
                Button_Slot_2.gameObject.SetActive(true);

                Sprite_Background_2.spriteName = "piece_common_button_02";

                MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend21");

                Button_Slot_2.onClick.Clear ();
                Button_Slot_2.onClick.Add(new EventDelegate(DeleteRequestFriend));
            break;

            // For search results, slot 2 is hidden when the user is already a friend; its sprite
            // and label are set only when it is shown.
            case UI_FriendManager.ETAB_TYPE.SEARCH:
                Button_Slot_1.gameObject.SetActive(false);

                if (MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriend(sFriendInfo.lUserNo) == true)
                {
                    Button_Slot_2.gameObject.SetActive(false);
                }
                else
                {
                    Button_Slot_2.gameObject.SetActive(true);

                    Sprite_Background_2.spriteName = "piece_common_button_03";
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Slot_2, "Friend14");
                }

                // The send handler is attached whether or not slot 2 is visible.
                Button_Slot_2.onClick.Clear ();
                Button_Slot_2.onClick.Add(new EventDelegate(SendRequestFriend));
            break;
        }
    }
    
    /// <summary>
    /// Runs the checks in order, and the first one that fails shows its toast and stops. The order
    /// is: 50 or more friends, then already a friend, then 30 or more sent requests, then the user
    /// already has a pending request to the player. For example, at 50 friends Toast15 appears even
    /// if the user is already a friend.
    /// </summary>
    void SendRequestFriend()
    {
        int sendList = MonoSingleton<Info_Manager>.instance.Friend.lstMyFriend.Count;

        if (sendList >= 50)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast15", 1f, null);
            return;
        }

        bool bContain = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriend(sFriendInfo.lUserNo);

        if (bContain == true)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast16", 1f, null);
            return;
        }

        sendList = MonoSingleton<Info_Manager>.instance.Friend.lstRequestFriend.Count;
        if (sendList >= 30)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast17", 1f, null);
            return;
        }

        bContain = MonoSingleton<Info_Manager>.instance.Friend.ContainAcceptFriend(sFriendInfo.lUserNo);

        if (bContain == true)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast18", 1f, null);
            return;
        }

        // The request names its target by strUserName rather than by lUserNo.
        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Management((byte)BrivaFen.EFRIEND_MANAGEMENT_TYPE.EFRIEND_MANAGEMENT_PROPOSE, sFriendInfo.strUserName);
    }

    /// <summary>
    /// Cancels only while the user is still in the local sent-request list; otherwise it shows
    /// Toast19 and sends nothing.
    /// </summary>
    void DeleteRequestFriend()
    {
        if (MonoSingleton<Info_Manager>.instance.Friend.ContainRequestFriend(sFriendInfo.lUserNo))
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Management((byte)BrivaFen.EFRIEND_MANAGEMENT_TYPE.EFRIEND_MANAGEMENT_PROPOSE_CANCEL, sFriendInfo.strUserName);
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast19", 1f, null);
        }
    }

    /// <summary>
    /// Applies the same 50-friend cap and duplicate checks as SendRequestFriend. It then requires
    /// the user to still be in the accept list, and otherwise shows Toast19.
    /// </summary>
    void AcceptFriend()
    {
        int sendList = MonoSingleton<Info_Manager>.instance.Friend.lstMyFriend.Count;
        if (sendList >= 50)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast15", 1f, null);
            return;
        }

        bool bContain = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriend(sFriendInfo.lUserNo);

        if (bContain == true)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast16", 1f, null);
            return;
        }

        if (MonoSingleton<Info_Manager>.instance.Friend.ContainAcceptFriend(sFriendInfo.lUserNo) == true)
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Management((byte)BrivaFen.EFRIEND_MANAGEMENT_TYPE.EFRIEND_MANAGEMENT_ACCEPT, sFriendInfo.strUserName);
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast19", 1f, null);
        }
    }

    /// <summary>
    /// Sends a refusal only while the user is still in the accept list; otherwise it shows Toast20.
    /// </summary>
    void RefuseFriend()
    {
        if (MonoSingleton<Info_Manager>.instance.Friend.ContainAcceptFriend(sFriendInfo.lUserNo) == true)
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Friend_Management((byte)BrivaFen.EFRIEND_MANAGEMENT_TYPE.EFRIEND_MANAGEMENT_REFUSE, sFriendInfo.strUserName);
        }
        else
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast20", 1f, null);
        }
    }
}
