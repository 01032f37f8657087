/*
 * Icon inside a detail section, showing an item, a character card, or a stage represented by its
 * boss card. Each SetIconInfo overload turns on one of the two sub-views, fills the shared texture
 * and name label, then parents and places itself through SetPosition. Only the stage overload
 * stores _masterStageRef, the clear state and the item PID. OnClick uses these to ask
 * UI_Adventure_Manager whether the item's appear place is reachable, and if so closes the
 * inventory panel and moves there; item and card icons leave the reference null and ignore clicks.
 */
using UnityEngine;
using System;
using System.Text;

public class UI_Inventory_DetailInfo_Icon : CachingMonoBehaviour
{
    [SerializeField]
    private UITexture Tex_Item;

    [SerializeField]
    private Item_Data _Item;
    [SerializeField]
    private Card_Data _Card;

    [SerializeField]
    private UILabel   Label_Name;

    private Info_Map.Master_Stage _masterStageRef;
    private bool _bStageCleared;
    private int _iItemPID;

    /// <summary>
    /// Item sub-view; SetData turns it on and fills the shared texture, its own frame and the name
    /// label through IconUtil.
    /// </summary>
    [Serializable]
    private struct Item_Data
    {
        [SerializeField]
        private GameObject      root;

        [SerializeField]
        private  UITexture      Tex_Frame;

        public void SetActive(bool bActive)
        {
            root.SetActive(bActive);
        }

        public void SetData(Info_Item.Master_Item haveItem, UITexture Tex_Item, UILabel Label_Name)
        {
            SetActive(true);
            IconUtil.SetItemIcon(Tex_Item, Tex_Frame, haveItem, Label_Name, null);
        }

        public void Release()
        {
            root = null;
            Tex_Frame = null;
        }
    }


    /// <summary>
    /// Card sub-view with an element sprite; the portrait goes into the shared Tex_Item.
    /// </summary>
    [Serializable]
    private struct Card_Data
    {
        [SerializeField]
        private GameObject      root;

        [SerializeField]
        private UISprite        Sprite_Element;

        public void SetActive(bool bActive)
        {
            root.SetActive(bActive);
        }

        /// <summary>
        /// Looks up character master data by PID, sets the portrait and element icon and returns
        /// the data so the overload below can name it; the name label is left as it was.
        /// </summary>
        public Info_Char.Master_Char SetData(int iCardPID, UITexture Tex_Item, UILabel Label_Name)
        {
            SetActive(true);
            Info_Char.Master_Char masterChar = MonoSingleton<Info_Manager>.instance.Char.GetCharData(iCardPID);

            IconUtil.SetCharIcon(Tex_Item, masterChar.PID, false);
            IconUtil.SetCharElementIcon(Sprite_Element, masterChar.CardType.AttrType, false);

            return masterChar;
        }

        /// <summary>
        /// Adds the card name with its enhance level to the label after the base setup.
        /// </summary>
        public void SetData(int iCardPID, UITexture Tex_Item, UILabel Label_Name, byte byEnhance)
        {
            Info_Char.Master_Char masterChar = SetData(iCardPID, Tex_Item, Label_Name);

            IconUtil.SetCardName(Label_Name, masterChar.Name, byEnhance, false);
        }

        public void Release()
        {
            root = null;
            Sprite_Element = null;
        }
    }


    protected override void OnDestroy()
    {
        Tex_Item = null;
        _Item.Release();
        _Card.Release();
        Label_Name = null;
        _masterStageRef = null;

        base.OnDestroy();
    }

    public void SetIconInfo(Info_Item.Master_Item haveItem, Vector3 vPos, Transform trParent, bool bOnQty = false)
    {
        _Card.SetActive(false);
        _Item.SetData(haveItem, Tex_Item, Label_Name);

        // Appends the owned quantity after the name, e.g. 3 owned gives a trailing "X3".
        if(bOnQty)
        {
            Label_Name.text += string.Format("X{0}", MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(haveItem.PID));
        }

        SetPosition(vPos, trParent);
    }

    public void SetIconInfo(UI_Inventory_DetailInfo_Item.SEquip_Card sCharInfo, Vector3 vPos, Transform trParent)
    {
        _Item.SetActive(false);
        _Card.SetData(sCharInfo.iPID, Tex_Item, Label_Name, sCharInfo.byEnhance);

        SetPosition(vPos, trParent);
    }

    public void SetIconInfo(int itemPID, int stagePID, Info_Map.EGAME_MODE_TYPE gameMode, Vector3 vPos, Transform trParent)
    {
        Info_Map.Master_Stage stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(gameMode, stagePID);
         _masterStageRef = stageInfo;
        _bStageCleared = MonoSingleton<Info_Manager>.instance.Map.IsClearStage(gameMode, stagePID);
        _iItemPID = itemPID;

        int bossCharPID = stageInfo.iBossPID;
        _Item.SetActive(false);
        // Uses the overload that leaves the label alone, because the stage name is written next.
        _Card.SetData(bossCharPID, Tex_Item, Label_Name);

        string stageName = MonoSingleton<Info_Manager>.instance.String.GetString(stageInfo.StageNameKey);
        // Uncleared stages get the NGUI color prefix [A0A0A0], showing their name in grey.
        Label_Name.text = (_bStageCleared ? stageName : string.Format("[A0A0A0]{0}", stageName));

        SetPosition(vPos, trParent);
    }

    /// <summary>
    /// Assigning parent keeps the world transform, so local position, scale and rotation are set
    /// afterwards to place the icon relative to its section.
    /// </summary>
    void SetPosition(Vector3 vPos, Transform trParent)
    {
        Transform trThis = cachingTR;
        trThis.parent = trParent;
        trThis.localPosition = vPos;
        trThis.localScale = Vector3.one;
        trThis.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Acts only for stage icons; the inventory panel closes only when SetAppearPlace accepts the
    /// request.
    /// </summary>
    void OnClick()
    {
        if (_masterStageRef != null)
        {
            bool bAble = UI_Adventure_Manager.SetAppearPlace(_masterStageRef.GameMode, _bStageCleared, _iItemPID, _masterStageRef.iPID, 0, Info_Map.eAPPEARPLACE.NOT);
            if (bAble)
            {
                UI_Inventory uiInven = MonoSingleton<PanelManager>.instance.Inventory;
                uiInven.ClosePanel();
                UI_Adventure_Manager.MoveToAppearPlace(_masterStageRef.GameMode);
            }
        }
    }
}
