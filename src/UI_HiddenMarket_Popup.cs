/*
 * Shows a notice that the hidden market or the black market has appeared, using one popup for
 * both. Each OpenPopup call records its type unless told not to, sets the icon, size and text for
 * that type, clears the matching market flag and pushes the popup on the call stack. ClosePopup
 * removes the latest type and shows the previous one again, so stacked notices appear newest
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_HiddenMarket_Popup : PopupBase
{
	#region Variables
	public enum EMESSAGE_TYPE : byte {
		HIDDEN_MARKET,
		BLACK_MARKET,
		END
	}

	/// <summary>
	/// 마켓 상점 UI objects
	/// </summary>
	private Transform	trans_This = null;			
	private UISprite	Sprite_Market = null;
	private UILabel		Label_Text = null;

	/// <summary>
	/// 팝업 하나만 쓰이지만 띄워둔 상태에서 다른게 들어 왔을 경우를 위한 임시 목록
	/// </summary>
	List<EMESSAGE_TYPE> lstHiddenMarket = new List<EMESSAGE_TYPE>();
	#endregion

	#region Unity CallBack
	void Awake() {
        trans_This = transform;

        // Both children are found by name in Awake, so the prefab must contain objects with these
        // exact names.
        Sprite_Market = trans_This.FindChild("Sprite_Market").GetComponent<UISprite>();
        Label_Text = trans_This.FindChild("Label_Text").GetComponent<UILabel>();

		gameObject.SetActive(false);
	}

	protected override void OnDestroy() {
		trans_This = null;
		Sprite_Market = null;
		Label_Text = null;
		Util.ListDeleteAll(lstHiddenMarket);

		base.OnDestroy();
	}
	#endregion

	#region Public Methods
	public void OpenPopup(EMESSAGE_TYPE _type, bool _sDontSave = false)	{
		// Reopening from ClosePopup passes true so the type already on the list is not recorded
		// twice.
		if (_sDontSave == false)
			lstHiddenMarket.Add(_type);

		switch (_type) {
			case EMESSAGE_TYPE.HIDDEN_MARKET:
				Sprite_Market.GetComponent<UIWidget>().SetDimensions(122, 125);
				Sprite_Market.spriteName = "icon_market_mysteriousshop";
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, "Market16");
				// The market flag is cleared once its notice is shown.
				if (MonoSingleton<Info_Manager>.instance.Market.IsOnHiddenMarket)
					MonoSingleton<Info_Manager>.instance.Market.IsOnHiddenMarket = false;
				break;

			case EMESSAGE_TYPE.BLACK_MARKET:
				Sprite_Market.GetComponent<UIWidget>().SetDimensions(120, 118);
				Sprite_Market.spriteName = "icon_market_blackmarket";
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, "Market14");
				if (MonoSingleton<Info_Manager>.instance.Market.IsOnBlackMarket)
					MonoSingleton<Info_Manager>.instance.Market.IsOnBlackMarket = false;
				break;
		}

		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		gameObject.SetActive(true);
	}
	#endregion

	#region Override Methods


	public override void ClosePopup()	{
		//원래대로 리스트 삭제
		lstHiddenMarket.RemoveAt(lstHiddenMarket.Count - 1);
		// Example: opening HIDDEN_MARKET and then BLACK_MARKET leaves both on the list; the first
		// close removes BLACK_MARKET and shows HIDDEN_MARKET again, and the second close empties
		// the list and really closes.
		if (lstHiddenMarket.Count!=0)
			OpenPopup(lstHiddenMarket[lstHiddenMarket.Count-1], true);
		else
			base.ClosePopup();
	}
	#endregion
}
