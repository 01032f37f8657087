/*
 * Shows one friend's icon, frame and name in a popup that Awake hides at start.
 * OpenFriendInfoPopup stores the friend that OnFight and OnDeleteFriend later read, so it must be
 * called before either of them.
 */
using UnityEngine;
using BrivaFen;

public class UI_Friend_InfoPopup : CachingMonoBehaviour
{
    #region UI_Objects
    [SerializeField]
    private UI_FriendManager script_FriendManager;
    [SerializeField]
    private UITexture Tex_Icon;
    [SerializeField]
    private UITexture Tex_IconFrame;
    [SerializeField]
    private UILabel Label_ID;
    [SerializeField]
    private UILabel Label_Guild;
    #endregion
    #region 전역변수(Define, enum, etc..)
    private SMyFriend sMyFriendInfo;
    #endregion

    /// <summary>
    /// Static, so any code can read the user number of the friend picked by the last OnFight.
    /// </summary>
    public static long lMatchFriendNum;

    #region MonoBehaviour
    void Awake()
    {
        SetActive(false);
    }
    protected override void OnDestroy()
    {
        script_FriendManager = null;

        Tex_Icon = null;
        Tex_IconFrame = null;
        Label_ID = null;
        Label_Guild = null;

        base.OnDestroy();
    }
    #endregion

    public void OpenFriendInfoPopup(SMyFriend _sMyFriendInfo)
    {
        sMyFriendInfo = _sMyFriendInfo;

        IconUtil.SetCharIconWithFrame(Tex_Icon,
            _sMyFriendInfo.sFriend.iPID_CharIcon,
            Tex_IconFrame,
            _sMyFriendInfo.sFriend.iPID_FrameIcon
            );

        Label_ID.text = _sMyFriendInfo.sFriend.strUserName;
        // The guild label is cleared each time the popup opens.
        Label_Guild.text = "";

        gameObject.SetActive(true);
    }
    public void CloseFriendInfoPopup()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Saves the friend's user number, then opens deck setting in friend-match mode with sub-type
    /// 102.
    /// </summary>
    public void OnFight()
    {
        lMatchFriendNum = sMyFriendInfo.sFriend.lUserNo;

        Info_Map.EGAME_MODE_TYPE eType = Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH;
        int iSubType = 102;

        UI_DeckSetting.OpenDeck(eType, iSubType);
    }

    public void OnDeleteFriend()
    {
        // A management request (code 4, by user name) is sent only if the friend is still in the
        // local friend list. Otherwise the click does nothing.
        bool bFriendCheck = MonoSingleton<Info_Manager>.instance.Friend.ContainMyFriend(sMyFriendInfo.sFriend.lUserNo);
        if (bFriendCheck)
        {
            Singleton<NetManager_GS>.instance.Send_Req_Friend_Management(4, sMyFriendInfo.sFriend.strUserName);
        }
    }
}
