/*
 * Shows one owned item in a recycled scroll list cell. The icon, frame and type sprite load
 * through the async texture linker, and the quantity label is rebuilt on every data set. The
 * remembered PID/UID pair decides whether the icon has to be reloaded, and clearData resets that
 * pair.
 */
using UnityEngine;
using System.Text;

public class UI_Inventory_Item : UIScrollCell
{
    [SerializeField]
    UITexture		_texItem			= null;
    [SerializeField]
    UITexture		_texFrame			= null;
    [SerializeField]
    UISprite		_sprType			= null;

    [SerializeField]
	UILabel			Label_PID			= null;
    [SerializeField]
	protected	UILabel _lblQty			= null;

	int				_iPID				= 0;
	long			_nUID				= 0;


	#region [MonoBehaviour 함수]
    protected override void onInit() {
		Label_PID.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_texItem = null;
        _texFrame = null;
        _sprType = null;
        Label_PID = null;
        _lblQty = null;

        base.OnDestroy();
	}
	#endregion

    #region [Init 함수]
    public virtual void SetItemData(Info_Item.HaveItemInfo cItemInfo)
    {
        // The icon is reloaded only when the cell now holds a different PID or UID, but the
        // quantity is refreshed every time.
        if (_iPID != cItemInfo.PID || _nUID != cItemInfo.nUID)
            this.SetItemInfo(cItemInfo);

        this.SetItemQty(cItemInfo.Qty, cItemInfo.QtyMax);
    }

    protected void SetItemInfo(Info_Item.HaveItemInfo cItemInfo)
    {
        _iPID = cItemInfo.PID;
        _nUID = cItemInfo.nUID;

		AsyncTextureLink linker = this.asyncTextureLinker;
		if(linker != null )
		{
			linker.SetItemIcon(_texItem, _texFrame, cItemInfo, null, _sprType);
		}
    }

    public void SetItemQty(int qty, int maxQty)
    {
        StringBuilder sbQty = new StringBuilder();

        // A quantity at or above the stack maximum gets a red color tag in front of it. For
        // example, qty 99 with max 99 shows 99 in red.
        if (qty >= maxQty)
        {
            //최대개수생김. 어차피 현재 uid 다른 아이템과 합쳐지지 않으니 신경쓰지 말자..
            sbQty.Append("[FF0000]");
        }
        sbQty.Append(qty);
        _lblQty.text = sbQty.ToString();
    }
    #endregion
    
    protected override void clearData()
    {
        _iPID = 0;
        _nUID = 0L;
        _texItem.mainTexture = null;
        _sprType.SetActive(false);
        _lblQty.text = string.Empty;
    }
}
