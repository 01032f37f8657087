/*
 * Detail view for one mail: OpenMailContent shows it, fills sender, title, body and date with the
 * same helpers as the list row, and for mail types other than 0 shows the attached reward items.
 * The mail UID is kept in _nMail_UID so the receive button can later send the take request for
 * that same mail.
 */
using UnityEngine;

public class UI_Mail_Content : CachingMonoBehaviour
{
    [SerializeField]
    UILabel Label_Sender = null;
    [SerializeField]
    UILabel Label_Title = null;
    [SerializeField]
    UILabel Label_Time = null;
    [SerializeField]
    UILabel Label_Mail = null;
    [SerializeField]
    UILabel Label_ButtonRecv = null;

    [SerializeField]
    UI_Mail_RewardItemList _uiRewardItemList = null;

    /// <summary>
    /// Set on each open; the receive button always acts on the mail opened last.
    /// </summary>
    long _nMail_UID;

    protected override void OnDestroy()
    {
        Label_Sender = null;
        Label_Title = null;
        Label_Time = null;
        Label_Mail = null;
        Label_ButtonRecv = null;
        _uiRewardItemList = null;
        base.OnDestroy();
	}

    /// <summary>
    /// Exposes activeSelf so callers can check whether the detail view is open.
    /// </summary>
    public bool m_activeSelf
    {
        get { return base.activeSelf; }
    }

    public void OpenMailContent( ref BrivaFen.SMail mailData )
    {
        SetActive(true);

        _nMail_UID = mailData.lMail_UID;
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Sender, mailData.strSenderName );
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, mailData.strTitle );
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Mail, mailData.strText );
        UI_Mail.SetLabelDate(Label_Time, mailData.lSec );

        // Type 0 hides the reward list and uses the "Mail5" button text; other types show the
        // rewards with "Mail4".
        if( mailData.byMailType == 0)
        {
            _uiRewardItemList.SetActive(false);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_ButtonRecv, "Mail5"); // 확인
        }
        else
        {
            _uiRewardItemList.SetActive(true);
            MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_ButtonRecv, "Mail4"); // 수령
            if (_uiRewardItemList != null)
            {
                _uiRewardItemList.SetRewardItem( mailData.lstAppendItem );
            }
        }

    }

    public void CloseMailContent()
    {
        SetActive(false);
    }

    public void OnClickItemRecv()
    {
        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Mail_Take( _nMail_UID );
    }
}
