/*
 * Caches mailbox pages received from the game server, keyed by page number, and hands them to the
 * mail panel. Send_Req_MailList sends a request and records its purpose in m_sendType.
 * Recv_Rpy_MailList stores the reply page and the server's max page count, then refreshes or opens
 * the mail panel depending on that recorded purpose. GetMailPage builds the growing list shown to
 * the user and ends it with a placeholder whose UID is MORE_MAIL_UID while more pages remain.
 */
using BrivaFen;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 우편함 타입 정보
/// </summary>
public class Info_Mail : InfoType
{
    public const int     MORE_MAIL_UID = -1; // 더보기

    public enum EMAILTYPE : byte {NOTICE, REWARD}

    public int m_MaxPage
    {
        get { return iMaxPage; }
        set { iMaxPage = value; }
    }
    int iMaxPage = 0;

    // 보내는 동기화 타입
    public enum ESEND_MAIL_PACKET_TYPE : byte { EOPEN_MAIL_PANEL, EGET_MAIL_PAGE }

    ESEND_MAIL_PACKET_TYPE m_sendType;

    // 키 Mail한페이지, 설정한 리스트
    Dictionary<int, List<SMail>> DicMailData = new Dictionary<int, List<SMail>>();

    public Info_Mail()
    {
    }

    public override void Data_Init()
    {

    }

    public override void Data_Release()
    {
        Util.DicDeleteAllToKeyIntList(DicMailData, true);
    }

    public void SetMailPage(int iPage, List<SMail> lstMail)
    {
        if (DicMailData.ContainsKey(iPage))
        {
            DicMailData[iPage] = lstMail;
        }
        else
        {
            DicMailData.Add(iPage, lstMail);
        }
    }

    public bool CheckMailPage(int iPage)
    {
        bool isContain = DicMailData.ContainsKey(iPage);
        if (!isContain)
        {
            // A missing page triggers a fetch and returns false; the data arrives later through
            // Recv_Rpy_MailList.
            Send_Req_MailList(ESEND_MAIL_PACKET_TYPE.EGET_MAIL_PAGE, iPage);
        }
        return isContain;
    }

    public void RemoveMail(long lUID)
    {
        foreach (var item in DicMailData)
        {
            // Every cached page is searched, and the first entry with the UID is removed from each
            // page.
            var found = item.Value.FindIndex(_ => _.lMail_UID == lUID);
            if (found != -1)
            {
                item.Value.RemoveAt(found);
            }
        }
    }

    /// <summary>
    /// 탐색 한 페이지 데이터를 리턴한다.
    /// </summary>
    public List<SMail> GetMailPage(int iPage, List<SMail> lstMail)
    {
        // Indexing throws if the page was never cached, so CheckMailPage must have returned true
        // first.
        List<SMail> lstnMail = new List<SMail>(DicMailData[iPage]);

        if (lstMail == null || lstMail.Count == 0)
        {
            lstMail = new List<SMail>();
        }
        else
        {
            // Drops the earlier "more" placeholder so the new one can sit after the appended page.
            lstMail.RemoveAll(_ => _.lMail_UID == MORE_MAIL_UID);
        }

        lstMail.AddRange(lstnMail);
        // The placeholder is added while fewer pages are cached than the server reports, e.g. 2
        // cached of 5.
        if (DicMailData.Count < iMaxPage)
        {
            lstMail.Add( new SMail()
            {
                lMail_UID = MORE_MAIL_UID,
            });
        }

        return lstMail;
    }

    public SMail FindMail(int iPage, long uid)
    {
        SMail Mail = new SMail();
        // A UID of 0 in the returned mail means the page or the UID was not found.
        Mail.lMail_UID = 0;
        if (DicMailData.ContainsKey(iPage))
        {
            List<SMail> lstMail = DicMailData[iPage];
            for (int i = 0; i < lstMail.Count; i++)
            {
                if (lstMail[i].lMail_UID == uid)
                {
                    Mail = lstMail[i];
                    break;
                }
            }
        }
        return Mail;
    }

    /// <summary>
    /// SEND
    /// </summary>
    public void Send_Req_MailList(ESEND_MAIL_PACKET_TYPE _type, int iPage = 0)
    {
        // Only the latest type is kept, so when requests overlap, every reply is handled as the
        // last one sent.
        m_sendType = _type;
        BrivaFen.NetManager_GS.instance.Send_Req_MailList(iPage);
    }

    /// <summary>
    /// Receive
    /// </summary>
    public void Recv_Rpy_MailList(BrivaFen.Rpy_MailList rpy)
    {
        m_MaxPage = rpy.iMaxPage;

        SetMailPage(rpy.iPage, rpy.lstMail);

        switch (m_sendType)
        {
            case ESEND_MAIL_PACKET_TYPE.EGET_MAIL_PAGE:   
                MonoSingleton<PanelManager>.instance.Mail.Recv_Rpy_MailList(); 
                break;
            case ESEND_MAIL_PACKET_TYPE.EOPEN_MAIL_PANEL: 
                MonoSingleton<PanelManager>.instance.SetPanelActive(PanelManager.EPANEL.MAIL, true);
                break;
        }
    }
}
