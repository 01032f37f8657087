/*
 * Guild search tab: OnSearch sends the typed name to the server when it is not empty, and
 * SetSearchScroll fills a reusable scroll list from the reply. The first non-empty result builds
 * the list with Init and a per-row callback; later results only call RefreshItem with the new
 * count, and because the callback reads the lstSearchResult field it sees the newest list. An
 * empty result clears the scroll and shows a message box.
 */
using UnityEngine;
using BrivaFen;
using System.Collections.Generic;

public class UI_Guild_Search : CachingMonoBehaviour
{
    [SerializeField]
    UILabel Label_GuildName = null;

    [SerializeField]
    UIInput Input_GuildName = null;

    [SerializeField]
    UIDraggablePanel2 Scroll_SearchResult = null;

    [SerializeField]
    UI_Guild_ListItem Result_Prefab = null;

    GameObject _goPrefab = null;
    //결과 표시
    List<SGuild> lstSearchResult = new List<SGuild>();

    protected override void OnDestroy()
    {
        Label_GuildName = null;
        Input_GuildName = null;
        Scroll_SearchResult = null;
        Result_Prefab = null;
        _goPrefab = null;
        Util.ListDeleteAll(lstSearchResult);
        base.OnDestroy();
    }

    void Start( )
    {
        Input_GuildName.defaultText = MonoSingleton<Info_Manager>.instance.String.GetString( "Guild12" );    //길드명 입력해주세요.
    }

    public void OpenGuildSearchTab()
    {
        Scroll_SearchResult.RemoveAll();
        SetActive(true);
    }

    public void OnSearch()
    {
        if (Input_GuildName.value.Length != 0)
        {
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Guild_Search(Input_GuildName.value);
        }
    }

    public void SetSearchScroll(List<SGuild> _lstSearchResult)
    {
        // The prefab is taken and deactivated once; rows are switched on in the callback.
        if( _goPrefab == null )
        {
            _goPrefab = Result_Prefab.gameObject;
            _goPrefab.SetActive(false);
        }
		
		lstSearchResult = _lstSearchResult;
        if (lstSearchResult.Count == 0)
        {
            // OpenGuildSearchTab removes all rows, so the next non-empty result goes through Init
            // again.
            OpenGuildSearchTab();
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX,"Guild15");
            return;
        }

        if (Scroll_SearchResult.GetListCount() == 0)
        {
            Scroll_SearchResult.Init(_goPrefab, lstSearchResult.Count, (UIListItem _item, int _iIndex) =>
            {
                // Indexes past the current result count are left untouched.
                if (lstSearchResult.Count > _iIndex)
                {
                    _item.Target.SetActive(true);

                    UI_Guild_ListItem _GuildListItem = _item.Target.GetComponent<UI_Guild_ListItem>();
                    _GuildListItem.SetGuildListItem(lstSearchResult[_iIndex]);
                }
            });
        }
        else
        {
            Scroll_SearchResult.RefreshItem(lstSearchResult.Count);
        }
    }
}
