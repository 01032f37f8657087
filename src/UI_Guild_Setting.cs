/*
 * Guild settings tab where the notice, join type and join level limit are edited locally and sent
 * to the server on save. OpenGuildSetting copies the current guild values into the _org and _edit
 * fields; arrow buttons change only the _edit copies within fixed ranges, and SetMoveButton hides
 * the arrow at each end of a range. Saving compares each value with its original and sends a
 * separate manage request only for those that changed, then returns to the main tab. The tab also
 * opens the join request, log and activity tabs and runs the disband popup, which refuses while
 * other members remain.
 */
using UnityEngine;

public class UI_Guild_Setting : CachingMonoBehaviour
{
    /// <summary>
    /// Guild manage reply types (Rpy_Guild_Manage.byManageType) as the guild panels name them:
    /// the values of BrivaFen.EGUILD_MANAGE_TYPE, and two the client has no request for.
    /// </summary>
    public enum EGUILD_MANAGE_TYPE : byte
    {
        NOTICE_CHANGE_TEXT = (byte)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_GUILD_NOTICE,
        STATE_INFO = (byte)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_TYPE,
        JOIN_LIMIT_LEVEL = (byte)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_LIMIT_LEVEL,
        JOIN_ACCEPT = (byte)BrivaFen.EGUILD_MANAGE_TYPE.EGUILD_MANAGE_TYPE_JOIN_CONFIRM,
        CHANGE_NAME = 106,
        JOIN_LIMIT_LEVEL_BOX = 107,
    }

    /// <summary>
    /// Values double as indexes into gButton_Left and gButton_Right: GUILDTYPE uses slot 0,
    /// REQUIRE_LEVEL slot 1.
    /// </summary>
    enum eSETTING_TYPE : byte
    {
        GUILDTYPE,
        REQUIRE_LEVEL,

        END,
    }

    [SerializeField]
    UI_Guild_Joined     script_Joined = null;

    [SerializeField]
    UnityEngine.GameObject[] gButton_Left = new UnityEngine.GameObject[2];
    [SerializeField]
    UnityEngine.GameObject[] gButton_Right = new UnityEngine.GameObject[2];

    [SerializeField]
    UILabel     Label_Notice = null;
    [SerializeField]
    UILabel     Label_Type = null;
    [SerializeField]
    UILabel     Label_RequireLevel = null;
    [SerializeField]
    UIInput     Input_Notice = null;
    [SerializeField]
    UILabel     Label_NoticeTextCount = null;
    [SerializeField]
    GameObject  gPopup_Disperse = null;

    /// <summary>
    /// The _org fields hold the values at open time and the _edit fields the pending choice; save
    /// compares the two sets.
    /// </summary>
    string  _orgNotice = string.Empty;
    byte    _orgJoinType = 0;
    byte    _orgJoinLevelLimit = 0;

    byte    _editJoinType = 0;
    byte    _editJoinLevelLimit = 0;

    protected override void OnDestroy()
    {
        script_Joined = null;
        Label_Notice = null;
        Label_Type = null;
        Label_RequireLevel = null;
        Input_Notice = null;
        Label_NoticeTextCount = null;
        gButton_Left = null;
        gButton_Right = null;
        gPopup_Disperse = null;

        base.OnDestroy();
    }

    public void OpenGuildSetting()
    {
        SetActive(true);
        // The disband popup starts hidden on every open.
        gPopup_Disperse.SetActive(false);

        BrivaFen.SGuild _sGuild = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildInfo().sGuild;
        _orgNotice = _sGuild.strGuildNotice;
        _orgJoinType = _editJoinType = _sGuild.byJoinType;
        _orgJoinLevelLimit = _editJoinLevelLimit = _sGuild.byJoinLimit_Level;

        Input_Notice.value = _orgNotice;
        Label_Notice.text = _orgNotice;
        ApplyNoticeTextCount(_orgNotice);

        Label_Type.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildRequire(_orgJoinType);
        Label_RequireLevel.text = _orgJoinLevelLimit.ToString();


        // Sets both arrow pairs for the values just loaded.
        SetMoveButton(eSETTING_TYPE.REQUIRE_LEVEL);
        SetMoveButton(eSETTING_TYPE.GUILDTYPE);
    }

    public void CloseThisTab()
    {
        SetActive(false);
    }

    public bool CloseEventCheck()
    {
        bool _bResult = false;
        // Used for ESC handling: returns true only when an open disband popup was closed, so the
        // caller knows the key was consumed.
        if (gPopup_Disperse.activeSelf)
        {
            CloseDisperse();
            _bResult = true;
        }
        return _bResult;
    }

    public void OnChangeNoticeText()
    {
        ApplyNoticeTextCount(Input_Notice.value);
    }

    void ApplyNoticeTextCount(string strNotice)
    {
        // Shows used length against the input limit, for example 12 characters with a limit of 60
        // gives "(12/60)".
        Label_NoticeTextCount.text = string.Format("({0}/{1})", strNotice.Length, Input_Notice.characterLimit);
    }

    public void SetGuildType( GameObject _gButton )
    {
        // Dispatch is by the clicked GameObject's name; any other name changes nothing but still
        // refreshes the arrows and label.
        switch (_gButton.name)
        {
            case "Button_Right":
                // Join type stays within 0 to 2.
                if (_editJoinType < 2)
                {
                    ++_editJoinType;
                }
                break;
            case "Button_Left":
                if (_editJoinType > 0)
                {
                    --_editJoinType;
                } break;
            }

        SetMoveButton(eSETTING_TYPE.GUILDTYPE);

        Label_Type.text = MonoSingleton<Info_Manager>.instance.Guild.GetGuildRequire(_editJoinType);
    }

    public void SetRequireLevel( GameObject _gButton )
    {
        switch (_gButton.name)
        {
            case "Button_Right":
                // Steps of 5 between 25 and 80, for example 75 plus one right click gives 80,
                // after which the right arrow is hidden.
                if (_editJoinLevelLimit < 80)
                {
                    _editJoinLevelLimit += 5;
                }
                break;
            case "Button_Left":
                if (_editJoinLevelLimit > 25)
                {
                    _editJoinLevelLimit -= 5;
                }
                break;
        }

        SetMoveButton(eSETTING_TYPE.REQUIRE_LEVEL);

        Label_RequireLevel.text = _editJoinLevelLimit.ToString();
    }

    void SetMoveButton( eSETTING_TYPE type )
    {
        bool _bActive_Left = true;
        bool _bActive_Right = true;
        switch(type)
        {
            case eSETTING_TYPE.GUILDTYPE :
                // Arrows hide only at the exact range ends: 0 and 2 for join type, 25 and 80 for
                // level.
                if( _editJoinType == 0 )
                {
                    _bActive_Left = false;
                }
                else if( _editJoinType == 2 )
                {
                    _bActive_Right = false;
                }
                break;

                case eSETTING_TYPE.REQUIRE_LEVEL :
                if (_editJoinLevelLimit == 25)
                {
                    _bActive_Left = false;
                }
                else if (_editJoinLevelLimit == 80)
                {
                    _bActive_Right = false;
                }
                break;
        }

        int nIndex = (byte)type;
        gButton_Left[nIndex].SetActive( _bActive_Left );
        gButton_Right[nIndex].SetActive( _bActive_Right );
    }

    public void OnClickSaveAndReturnToGuildMain()
    {
        //공지사항 금칙어 처리
        string strNotice = Label_Notice.text;
        if (!_orgNotice.Equals(strNotice))
        {
            // Checked only when the notice changed; on a hit the label is cleared and the method
            // returns, so no join type or level request is sent either and the tab stays open.
            bool bIsBadWord = MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_Chat( strNotice );
            if( bIsBadWord )
            {
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX , //사용 불가능한 단어가 포함되어있습니다.
                    "NetworkMsg334" );
                Label_Notice.text = string.Empty;
                return;
            }
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_Notice(Label_Notice.text);           
        }

        if( _orgJoinType != _editJoinType )
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_JoinType(_editJoinType);
        }

        if (_orgJoinLevelLimit != _editJoinLevelLimit)
        {
            MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_JoinLevelLimit(_editJoinLevelLimit);
        }

        // Returns to the main tab right after sending; replies arrive separately.
        script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.MAIN);
    }

    public void OpenJoinRequest()
    {
        script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.JOINREQUEST);
    }

    public void OpenGuildLog()
    {
        script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.LOGINFO);
    }

    public void OpenActivity()
    {
        script_Joined.SetTab(UI_Guild_Joined.EGUILD_JOINED_TAB.ACTIVITY);
    }

    //해산
    public void OnDisperse()
    {
        gPopup_Disperse.SetActive(true);
    }

    public void CloseDisperse()
    {
        gPopup_Disperse.SetActive(false);
    }

    //해산 팝업
    public void OnClickDisperse()
    {
        System.Collections.Generic.List<BrivaFen.SGuildMember> lstMemberList = MonoSingleton<Info_Manager>.instance.Guild.GetGuildMemberListAll();
        // The player's own entry is removed by nickname match, so any member left in the list
        // blocks disbanding with a message.
        lstMemberList.RemoveAt(lstMemberList.FindIndex(item => item.strUserName == MonoSingleton<Info_Manager>.instance.User.sUser.strNickName));
        if (lstMemberList.Count > 0)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, "Guild39");
            return;
        }

        MonoSingleton<Info_Manager>.instance.Guild.Send_Req_Guild_Manage_GuildDestroy();
        CloseDisperse();
    }
}
