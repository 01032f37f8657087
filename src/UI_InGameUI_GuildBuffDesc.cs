/*
 * Shows one guild buff row. Init blanks the icon and text, and SetBuffInfo activates the row and
 * fills in the icon and description from the buff.
 */
using UnityEngine;

public class UI_InGameUI_GuildBuffDesc : CachingMonoBehaviour
{
    [SerializeField]
    private UISprite Sprite_Icon = null;
    [SerializeField]
    private UILabel Label_Desc = null;

    protected override void OnDestroy()
    {
        Sprite_Icon = null;
        Label_Desc = null;

        base.OnDestroy();
    }

    public void Init()
    {
        Sprite_Icon.spriteName = string.Empty;

        Label_Desc.text = string.Empty;
    }

    public void SetBuffInfo(Info_Guild.PlayerGuildBuff myGuildBuff, bool bGuildUser)
    {
        SetActive(true);

        IconUtil.SetGuildBuffIcon(Sprite_Icon, myGuildBuff.masterBuff);

        Label_Desc.text = myGuildBuff.GetDesc(50, bGuildUser);
    }
}
