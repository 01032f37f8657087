/*
 * Feeds the mail scroll panel from the mail info store. Awake registers this object with the panel
 * as its cell data linker, and OpenList loads page 0. Later pages and mail-list replies reload the
 * list, sort it by lSec then lMail_UID (highest first) and refresh the panel's item count. Taking
 * a mail removes it by UID and re-evaluates the empty-state marker. The list is dropped on close
 * and on destroy, so OpenList must run before the panel is refreshed again.
 */
using System.Collections.Generic;
using UnityEngine;

using BrivaFen;

public class UI_Mail_List : CachingMonoBehaviour, IScrollCellDataLinker
{
    [SerializeField]
    private UIScrollPanel _uiScrollList = null;

    [SerializeField]
    private GameObject _goListEmpty = null;

    /// <summary>
    /// Mail rows currently shown; null until OpenList and again after CloseList.
    /// </summary>
    private List<SMail> _lstShowMailData = default;
    private int _iLastReceivePage = 0;

    #region MonoBehaviour
    private void Awake()
    {
        if (_uiScrollList != null)
            _uiScrollList.InitScrollPanel(this);
    }

    protected override void OnDestroy()
    {
        _uiScrollList = null;
        _goListEmpty = null;
        Util.ListDeleteAll(_lstShowMailData);
        _lstShowMailData = null;
        base.OnDestroy();
    }
    #endregion //MonoBehaviour

    #region Public
    public void OpenList()
    {
        InitShowMailData();
        CheckEmpty();
    }

    public void CloseList()
    {
        Util.ListDeleteAll(_lstShowMailData);
        _lstShowMailData = null;

        _uiScrollList.OnClosePanel();
    }
	#endregion //Public
    
    #region Private
    private void CheckEmpty()
    {
        // A null list counts as empty, the same as zero rows.
        bool bActive = _lstShowMailData == null || _lstShowMailData.Count == 0;

        if (_goListEmpty != null)
            _goListEmpty.SetActive(bActive);
        RefreshList();
    }

    public void RefreshList()
    {
        if (_uiScrollList != null)
            _uiScrollList.SetData(_lstShowMailData.Count);
    }

    public void SetCellData(UIScrollCell uiCell, int idxItem)
    {
        UI_Mail uiMailSlot = uiCell as UI_Mail;

        if (uiMailSlot == null)
            return;
        
        if (_lstShowMailData == null)
            return;

        // Indices outside 0..Count-1 are ignored, leaving the cell as it was.
        if (idxItem < 0 || _lstShowMailData.Count <= idxItem)
            return;

        uiMailSlot.Init(_lstShowMailData[idxItem]);
    }

    public void InitShowMailData()
    {
        // Resets paging so that the next GetNextPageData asks for page 1.
        _iLastReceivePage = 0;
        _lstShowMailData = MonoSingleton<Info_Manager>.instance.Mail.GetMailPage(_iLastReceivePage, _lstShowMailData);
    }

    public void GetNextPageData()
    {
        _iLastReceivePage++;

        bool bRes = MonoSingleton<Info_Manager>.instance.Mail.CheckMailPage(_iLastReceivePage);
        // The list is reloaded and refreshed only when the mail store reports the new page.
        if (bRes)
        {
            SetShowMailData();

            RefreshList();
        }
    }

    private void SetShowMailData()
    {
        _lstShowMailData = MonoSingleton<Info_Manager>.instance.Mail.GetMailPage(_iLastReceivePage, _lstShowMailData);
        // Sorts by lSec descending, then by lMail_UID descending. For example, lSec 200 comes
        // before lSec 100, and with equal lSec, UID 9 comes before UID 7.
        _lstShowMailData.Sort((front, back) => {
            if (front.lSec > back.lSec)
                return -1;
            if (front.lSec < back.lSec)
                return 1;

            if (front.lMail_UID > back.lMail_UID)
                return -1;
            if (front.lMail_UID < back.lMail_UID)
                return 1;

            return 0;
        });
    }

    private void RemoveMailData(long lUID)
    {
        if (_lstShowMailData != null)
        {
            int SearchIndex = _lstShowMailData.FindIndex((item) =>
            {
                return item.lMail_UID == lUID;
            });

            // Only the first row with this UID is removed; an unknown UID changes nothing.
            if (SearchIndex >= 0)
                _lstShowMailData.RemoveAt(SearchIndex);
        }
    }
	
	#endregion //Private

    #region NetRecv

    public void Recv_Rpy_MailList()
    {
        SetShowMailData();

        RefreshList();
    }

    public void Recv_Rpy_Mail_Take(long lMail_UID)
    {
        RemoveMailData(lMail_UID);
        CheckEmpty();
    }
    #endregion //NetRecv
}
