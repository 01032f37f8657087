/*
 * Displays one drawn reward as either an item slot or a card slot, hiding the other, and turns on
 * the rare-item or card glow to match. The nested serializable slot structs hold their scene
 * references and show or hide their root objects.
 */
using System;

using UnityEngine;
using static Info_Item;

/// <summary>
/// 상점 상자 구매시 뽑아낸 Reward 아이템 이미지.
/// </summary>
public class UI_ChestResult_Reward : CachingMonoBehaviour
{
    // -- fields ------------------------- //
    [SerializeField] Item_Slot _itemSlot;
    [SerializeField] Card_Slot _cardSlot;

    [SerializeField] GameObject _efxRareItem;
    [SerializeField] GameObject _efxCardItem;

    // -- functions ---------------------- //
    public void SetAsItemSlot(Master_Item masterItem, bool bGetCardFromItem, UILabel lblName)
    {
        // The card slot is hidden first so only the item slot shows.
        _cardSlot.SetHide();
        _itemSlot.SetData(masterItem, lblName);

        bool bEfxRareItem = false;
        bool bEfxCardItem = false;
        // Rarity above NORMAL wins, so a rare item that also gives a card shows only the rare
        // effect; a null master shows neither effect.
        if (masterItem != null) {
            if (masterItem.ItemRarityType > Info_Item.ERARITY_TYPE.NORMAL) {
                bEfxRareItem = true;
            }
            else if (bGetCardFromItem) {
                bEfxCardItem = true;
            }
        }
        _efxRareItem.SetActive(bEfxRareItem);
        _efxCardItem.SetActive(bEfxCardItem);
    }

    public void SetAsCardSlot(Info_Char.Master_Char masterChar, byte byEvolution)
    {
        // A card always gets the card effect and never the rare one.
        _cardSlot.SetData(masterChar, byEvolution);
        _itemSlot.SetHide();
        _efxRareItem.SetActive(false);
        _efxCardItem.SetActive(true);
    }

    public void Release()
    {
        // Each slot releases its own references before this component drops the effect objects.
        _itemSlot.Release();
        _cardSlot.Release();

        _efxRareItem = null;
        _efxCardItem = null;
    }


    // -- type define -------------------- //
    [System.Serializable]
    struct Item_Slot
    {
        [SerializeField] GameObject root;
        [SerializeField] UITexture Tex_Item;
        [SerializeField] UITexture Tex_Frame;
        [SerializeField] UISprite Sprite_Type;

        public void SetData(Master_Item masterItem, UILabel lblName)
        {
            root.SetActive(true);

            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, masterItem, lblName, Sprite_Type);
        }

        public void SetHide()
        {
            root.SetActive(false);
        }

        public void Release()
        {
            root = null;
            Tex_Item = null;
            Tex_Frame = null;
            Sprite_Type = null;
        }
    }
    [System.Serializable]
    struct Card_Slot
    {
        [SerializeField] GameObject root;
        [SerializeField] UITexture Tex_Char;
        [SerializeField] UISprite Sprite_Element;
        [SerializeField] UISprite Sprite_Class;
        [SerializeField] GameObject Evolution;

        public void SetData(Info_Char.Master_Char masterChar, byte byEvolution)
        {
            root.SetActive(true);
            IconUtil.SetCharIcon(Tex_Char, masterChar, Sprite_Element, Sprite_Class, false);
            IconUtil.SetCardEvolution(Evolution, byEvolution, -5);
        }

        public void SetHide()
        {
            root.SetActive(false);
        }

        public void Release()
        {
            root = null;
            Tex_Char = null;
            Sprite_Element = null;
        }
    }
}
