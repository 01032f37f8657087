/*
 * Opens the first-promotion popup. Open shows the current tier sprite and name, plus the diamond
 * and arena coin amounts from the promotion item. Each amount is formatted with thousands
 * separators.
 */
using UnityEngine;

public class UI_Popup_FirstPromotion : CachingMonoBehaviour
{
    [SerializeField]
    private UILabel _Label_TearName = null;
    [SerializeField]
    private UISprite _Sprite_Tear = null;
    [SerializeField]
    private UILabel _Label_Dia = null;
    [SerializeField]
    private UILabel _Label_Coin = null;

    protected override void OnDestroy()
    {
        _Label_TearName = null;
        _Sprite_Tear = null;
        _Label_Dia = null;
        _Label_Coin = null;
        base.OnDestroy();
    }

    public void Open()
    {
        this.SetActive(true);

        // The item's Dia and ArenaCoin values feed the two amount labels below.
        Info_Arena.sPromotionItem item = Info_Manager.instance.Arena.GetPromotionItem();
        byte tear = Info_Manager.instance.Arena.ArenaTear;
        Info_Manager.instance.Reward.SetTearImg(_Sprite_Tear, tear);
        // Tier 1 maps to element 0 of the reward list.
        Info_Reward.SArenaReward reward = Info_Manager.instance.Reward.ListArenaRewardData[tear - 1];
        _Label_TearName.text = reward.TearName;

        var dia = Util.ConvNumberToStringWithComma(item.Dia);
        var coin = Util.ConvNumberToStringWithComma(item.ArenaCoin);
        // The label is the item name, a space, the comma-formatted amount, then the "Popup15"
        // suffix. For example, 1500 becomes "1,500".
        _Label_Dia.text = string.Format(Info_Manager.instance.String.GetString("Item_Name1") + " "
            + dia + Info_Manager.instance.String.GetString("Popup15"));
        _Label_Coin.text = string.Format(Info_Manager.instance.String.GetString("Item_Name3") + " "
            + coin + Info_Manager.instance.String.GetString("Popup15"));
    }

    public void Close()
    {
        SetActive(false);
    }
}
