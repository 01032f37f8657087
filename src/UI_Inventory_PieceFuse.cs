/*
 * Shows the fuse screen for a piece item: the piece, the finished item it makes, owned versus
 * needed piece counts, and the gold cost. OpenPieceFuse stores both items, and OnClickFuse checks
 * gold and piece count before sending a combine request. The parent forwards the reply to
 * Recv_Rpy_Item_Combine, which replays the completion tween while pieces remain and closes the
 * popup otherwise.
 */
using UnityEngine;

public class UI_Inventory_PieceFuse : UI_Inventory_PopBase {
    [SerializeField]
    GameObject      goRoot          = null;

    [SerializeField]
    UILabel         Label_Name      = null;
    [SerializeField]
    UILabel         Label_Cost      = null;
    [SerializeField]
    TweenAlpha      Tween_Complete  = null;
    [SerializeField]
    UITexture       Tex_Item        = null;
    [SerializeField]
    UITexture       Tex_Frame       = null;
    [SerializeField]
    UILabel         Label_CompleteName = null;
    [SerializeField]
    UITexture       Tex_Piece       = null;
    [SerializeField]
    UITexture       Tex_PieceFrame  = null;
    [SerializeField]
    UISprite        Sprite_Piece    = null;
    [SerializeField]
    UILabel         Label_Qty       = null;

    Info_Item.HaveItemInfo  _pieceItemInfo  = null;
    Info_Item.Master_Item   _resultItemInfo = null;

    //-- Func --

    protected override void OnDestroy()
    {
        Label_Name = null;
        Label_Cost = null;
        Tween_Complete = null;
        Tex_Item = null;
        Tex_Frame = null;
        Label_CompleteName = null;
        Tex_Piece = null;
        Tex_PieceFrame = null;
        Sprite_Piece = null;
        Label_Qty = null;

        _pieceItemInfo = null;
        _resultItemInfo = null;

        base.OnDestroy();
    }

    public void OpenPieceFuse(Info_Item.HaveItemInfo itemInfo, Info_Item.Master_Item completeItemInfo)
    {
        _pieceItemInfo   = itemInfo;
        _resultItemInfo  = completeItemInfo;
        // Without a complete item the popup is not opened; only a warning is logged.
        if (_resultItemInfo == null)
        {
            Debug.LogWarningFormat("잘못된 아이템으로 조합창에 들어왔습니다. item PID : {0}", _pieceItemInfo.PID);
            return;
        }

        SetActive(true);

        // 조각
        IconUtil.SetItemIcon(Tex_Piece, Tex_PieceFrame, _pieceItemInfo, Label_Name, Sprite_Piece);

        // 완성템
        IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _resultItemInfo, Label_CompleteName);
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_CompleteName, _resultItemInfo.Name);

        SetQtyAndCost();
    } 

    public override void SetActive(bool bActive)
    {
        goRoot.SetActive(bActive);
        base.SetActive(bActive);
    }

    public void OnCloseThisPopup()
    {
        StopCompleteTween();

        _pieceItemInfo = null;
        _resultItemInfo = null;
        
        SetActive(false);
    }
    
    int getResultItemNeedQty()
    {
        // The needed count comes from the complete item's first source item, and is 0 when no
        // complete item is set.
        return _resultItemInfo == null ? 0 : _resultItemInfo.GetFirstSourceItemNeedQty();
    }

    int getResultItemMakeGold()
    {
        return _resultItemInfo == null ? 0 : _resultItemInfo.iMake_Gold;
    }

    #region [Recv Packet 콜백]
    void SetQtyAndCost()
    {
        // Example: 7 pieces owned of 10 needed shows 7/10.
        Label_Qty.text  = string.Format("{0}/{1}", _pieceItemInfo.Qty, getResultItemNeedQty());
        int iNeedGold   = getResultItemMakeGold();
        Util.SetLabelTextAsSortOfMoney(Label_Cost, iNeedGold);

        // The cost turns red when it exceeds the user's gold, for example a cost of 500 with 300
        // gold.
        Label_Cost.color = (iNeedGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold) ? Color.red : Color.white;
    }
    #endregion
    
    #region [버튼 콜백]
    public void OnClickFuse()
    {
        int iNeedGold = getResultItemMakeGold();
        // A gold shortage is checked first and opens the gold purchase box; a piece shortage only
        // shows a toast.
        if( MonoSingleton<Info_Manager>.instance.User.sUser.Gold < iNeedGold )
        {
            MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OKCANCEL_ONLY, "Toast60+Toast42" );
        }
        else if( _pieceItemInfo.Qty < getResultItemNeedQty() )
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast23", 0.5f);        // 조각 : 부족
        }
        else if (_resultItemInfo != null)
        {
            // The request carries the complete item's PID and the gold cost.
            Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Item_Combine(_resultItemInfo.PID, iNeedGold);
        }
    }

    void StartCompleteTween()
    {
        Tween_Complete.gameObject.SetActive(true);        
        Tween_Complete.enabled = true;

        // Resetting before playing restarts the tween from its beginning on each successful
        // combine.
        Tween_Complete.ResetToBeginning();
        Tween_Complete.PlayForward();
    }

    void StopCompleteTween()
    {
        Tween_Complete.enabled = false;

        Tween_Complete.ResetToBeginning();
        Tween_Complete.gameObject.SetActive(false);
    }
    #endregion


    #region [Inter Func - Call By Parents]
    public void Recv_Rpy_Item_Combine(int iItemPID, int iItemQty)
    {
        if (iItemQty > 0)
        {
            // 재료 아이템이 남아있으면 다시 연출(Tween) 후 업데이트 ( 아이템 연속 합성 가능하도록 )
            StartCompleteTween();
            // The label is rebuilt from the piece item's current Qty and the user's gold, so
            // repeated fusing shows the new stock and cost color.
            SetQtyAndCost();
        }
        else
        {
            // 모두 소진되면 팝업 끄고 정리
            OnCloseThisPopup();
        }
    }
    #endregion
}
