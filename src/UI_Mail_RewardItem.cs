/*
 * Shows one mail reward icon at a given x position. The quantity value selects a character icon, a
 * plain item icon, or an item looked up in the item master data. The quantity label is filled only
 * for a positive quantity of a found item. Width exposes the frame width, which the reward list
 * uses for spacing.
 */
using UnityEngine;
using BrivaFen;

public class UI_Mail_RewardItem : CachingMonoBehaviour
{
    [SerializeField]
    private UITexture Tex_Frame = null;

    [SerializeField]
    private UISprite Sprite_Type = null;

    [SerializeField]
    private UITexture Tex_Item = null;

    [SerializeField]
    private UILabel Label_Qty = null;

    public int Width { get { return (Tex_Frame == null) ? 0 : Tex_Frame.width; } }

    protected override void OnDestroy()
    {
        Tex_Frame = null;
        Sprite_Type = null;
        Tex_Item = null;
        Label_Qty = null;

        base.OnDestroy();
    }

    #region GAME
    public void SetRewardIcon(SAppendItem itemData, int posX)
    {
        SetActive(true);
        SetPositionX(posX);

        int adjQty = 0;
        bool isMoney = false;

        // Quantities -1 and -2 take icon paths that leave adjQty at 0, so their quantity label
        // ends up empty.
        if (itemData.iAdd_Qty == -1)
        {
            IconUtil.SetCharIcon(Tex_Item, itemData.iAdd_PID);
        }
        else if (itemData.iAdd_Qty == -2)
        {
            IconUtil.SetItemIcon(Tex_Item, null, itemData.iAdd_PID, null, Sprite_Type);
        }
        else
        {
            Info_Item.Master_Item item_M = null;

            if (!MonoSingleton<Info_Manager>.instance.Item.TryGetItem(itemData.iAdd_PID, out item_M))
            {
                // An unknown item ID hides the frame, the icon and the type sprite, and the label
                // is left empty.
                Tex_Item.enabled = false;
                Tex_Frame.enabled = false;
                Sprite_Type.enabled = false;
            }
            else
            {
                Tex_Item.enabled = true;
                Tex_Frame.enabled = true;
                Sprite_Type.enabled = true;

                IconUtil.SetItemIcon(Tex_Item, Tex_Frame, item_M, null, Sprite_Type);

                adjQty = itemData.iAdd_Qty;
                isMoney = item_M.ItemType == Info_Item.EITEM_TYPE.COIN;
            }
        }

        if (0 < adjQty)
        {
            // Coin items use the money text format; other items show the raw count, so a quantity
            // of 3 shows as 3.
            if (isMoney)
                Util.SetLabelTextAsSortOfMoney(Label_Qty, adjQty);
            else
                Label_Qty.text = itemData.iAdd_Qty.ToString();
        }
        else
        {
            Label_Qty.text = string.Empty;
        }
    }
    #endregion //GAME
}
