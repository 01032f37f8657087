/*
 * Builds the guild log tab by cloning one entry per log group under a scroll view and stacking the
 * entries downward. Opening rebuilds the entries from the guild info's log list. Closing destroys
 * the cloned children and deactivates the object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BrivaFen;

/// <summary> UI_Guild_LogInfo.csfileの作成を開始 (" << ") </summary>
public class UI_Guild_LogInfo : CachingMonoBehaviour
{
    [SerializeField]
    private UIScrollView _Scroll_Log;
    [SerializeField]
    private UI_Guild_Log GuildLog_Prefab;

    private GameObject _goPrefab;

	List<List<SGuildLog>> lstLog = new List<List<SGuildLog>>();

    protected override void OnDestroy()
    {
        _Scroll_Log = null;
		GuildLog_Prefab = null;
		_goPrefab = null;
		Util.ListDeleteAll(lstLog);

        base.OnDestroy();
    }


    public void OpenGuildLogTab()
    {
        SetActive(true);

        lstLog = Info_Manager.instance.Guild.GetGuildLogList();

        SetLogScroll();

        // The reset runs after the entries are added, so it applies to the new content.
        _Scroll_Log.ResetPosition();
    }

    public void CloseGuildLogTab()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during this
        // loop and every child is reached.
        if (_Scroll_Log.transform.childCount != 0)
        {
            for (int Count = 0; Count < _Scroll_Log.transform.childCount; Count++)
            {
                Destroy(_Scroll_Log.transform.GetChild(Count).gameObject);
            }
        }

        gameObject.SetActive(false);
    }

    private void SetLogScroll()
    {
        // The template is taken once and hidden; each clone is activated after instantiation.
        if (_goPrefab == null)
        {
            _goPrefab = GuildLog_Prefab.gameObject;
            _goPrefab.SetActive(false);
        }

        int SetHei = 0;

        for (int i = 0; i < lstLog.Count; i++)
        {
            GameObject goLogInfo = UnityEngine.Object.Instantiate(_goPrefab) as GameObject;
            goLogInfo.SetActive(true);

            UI_Guild_Log script = goLogInfo.GetComponent<UI_Guild_Log>();
            script.SetLogObject(lstLog[i]);

            Transform TransInfo = goLogInfo.transform;
            TransInfo.parent = _Scroll_Log.transform;
            TransInfo.localScale = Vector3.one;

            // Each entry after the first sits below the summed heights of the entries before it,
            // plus 22. For example, heights 100 and 80 place the second entry at -122 and the
            // third at -202.
            if (i != 0)
            {
                TransInfo.localPosition = new Vector3(0, -(SetHei + 22));
            }
            else
            {
                TransInfo.localPosition = Vector3.zero;
            }

            SetHei += (int)script.GetBoxSize().y;
        }
    }
}   // UI_Guild_LogInfo.csfileの終了 (" >> ")
