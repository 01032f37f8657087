/*
 * Lists the player's guild buffs in a tooltip. Init has FlexibleList2D create its rows, collects
 * each row's UI_InGameUI_GuildBuffDesc through onCreateBuffDesc, and then fills the rows in
 * SetBuffList.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_InGameUI_GuildBuffTip : UI_TooltipGuildBuffBase
{
    [SerializeField]
    private FlexibleList2D _uiBuffList = null;

    private List<UI_InGameUI_GuildBuffDesc> _lstBuffDesc = new List<UI_InGameUI_GuildBuffDesc>();

    protected override void OnDestroy()
    {
        _uiBuffList = null;

        _lstBuffDesc.Clear();
        _lstBuffDesc = null;

        base.OnDestroy();
    }

    public void Init()
    {
        _uiBuffList.Create(onCreateBuffDesc);

        SetBuffList();
    }

    private void onCreateBuffDesc(int i, GameObject go)
    {
        UI_InGameUI_GuildBuffDesc buffDesc = go.GetComponent<UI_InGameUI_GuildBuffDesc>();
        buffDesc.Init();

        _lstBuffDesc.Add(buffDesc);
    }

    private void SetBuffList()
    {
        // InitTooltip's result chooses which description variant each row shows.
        bool bGuildUser = InitTooltip(null);

        List<Info_Guild.PlayerGuildBuff> lstBuff = Info_Manager.instance.Guild.GetMyGuildBuffList();
        int cntBuff = lstBuff == null ? 0 : lstBuff.Count;
        int cntBuffDesc = _lstBuffDesc.Count;
        // Only as many buffs as there are rows are shown. With 3 buffs and 5 rows, rows 3 and 4
        // are hidden, and a null list hides every row.
        int cntMin = Mathf.Min(cntBuff, cntBuffDesc);
        for (int i = 0; i < cntMin; ++i)
        {
            _lstBuffDesc[i].SetBuffInfo(lstBuff[i], bGuildUser);
        }

        for (int i = cntMin; i < cntBuffDesc; ++i)
        {
            _lstBuffDesc[i].SetActive(false);
        }
    }
}
