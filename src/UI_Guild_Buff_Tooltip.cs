/*
 * Moves the guild buff tooltip to the anchor's world position, fills its text from buff.GetDesc(0,
 * true), and then calls startCheckAnyInput.
 */
using UnityEngine;

public class UI_Guild_Buff_Tooltip : UI_TooltipBase
{
    [SerializeField]
    private UILabel Label_Desc;

    protected override void OnDestroy()
    {
        this.Label_Desc = null;

        base.OnDestroy();
    }

    public void OpenTooltip(Info_Guild.PlayerGuildBuff myGuildBuff, Transform trAnchor)
    {
        SetActive(true);
        this.cachingTR.position = trAnchor.position;

        Label_Desc.text = myGuildBuff.GetDesc(0, true);

        startCheckAnyInput();
    }
}
