/*
 * Mail panel that owns a mail list and a mail content view. Opening the panel sends a mail-list
 * request, activation loads the list, and server replies are forwarded to the list. Escape closes
 * an open mail before it closes the panel. A take reply closes the content view before removing
 * that mail from the list.
 */
using UnityEngine;

public class UI_Mail_Panel : PanelBase
{
    [SerializeField]
    private UI_Mail_List _uiMailList = null;

    [SerializeField]
    private UI_Mail_Content _uiMainContent = null;

    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();

        // The content view starts hidden and opens only through OpenMailContent.
        if (_uiMainContent != null)
            _uiMainContent.SetActive(false);
    }

    protected override void OnDestroy()
    {
        _uiMailList = null;
        _uiMainContent = null;

        base.OnDestroy();
    }
    #endregion //MonoBehaviour

    #region Public

    public override void OpenPanel(bool _bOnReturn = false)
    {
        base.OpenPanel(_bOnReturn);

        // The request carries the open-panel packet type; Recv_Rpy_MailList handles the list reply
        // by re-sorting and refreshing the rows loaded in ActiveEvent.
        MonoSingleton<Info_Manager>.instance.Mail.Send_Req_MailList(Info_Mail.ESEND_MAIL_PACKET_TYPE.EOPEN_MAIL_PANEL);
    }

    protected override void ActiveEvent()
    {
        if (_uiMailList != null)
            _uiMailList.OpenList();

        base.ActiveEvent();
    }

    public void RefreshPanel()
    {
        if (_uiMailList != null)
            _uiMailList.RefreshList();
    }

    public void OpenMailContent(ref BrivaFen.SMail mailData)
    {
        if (_uiMainContent != null)
            _uiMainContent.OpenMailContent(ref mailData);
    }

    public void CloseMailContent()
    {
        if (_uiMainContent != null)
            _uiMainContent.CloseMailContent();
    }

    public void GetNextPageData()
    {
        if (_uiMailList != null)
            _uiMailList.GetNextPageData();
    }

    protected override void CloseEvent()
    {
        if (_uiMailList != null)
            _uiMailList.CloseList();
    }

    public override void ESCCloseEvent()
    {
        // With a mail open, escape only closes that mail; a second escape reaches the base handler
        // and closes the panel.
        if(_uiMainContent.m_activeSelf)
        {
            _uiMainContent.CloseMailContent();
        }
        else 
        {
            base.ESCCloseEvent();
        }
    }

    #endregion //Public

    #region NetRecv
    public void Recv_Rpy_MailList()
    {
        if (_uiMailList != null)
            _uiMailList.Recv_Rpy_MailList();
    }

    public void Recv_Rpy_Mail_Take(long lMail_UID)
    {
        CloseMailContent();

        if (_uiMailList != null)
            _uiMailList.Recv_Rpy_Mail_Take(lMail_UID);
    }
    #endregion //NetRecv
}
