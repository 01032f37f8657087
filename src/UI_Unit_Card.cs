/*
 * Renders one card cell in a scrolling unit list. onInit finds child widgets by fixed names.
 * SetCardData then shows either an owned layout with six equipment slot icons or an unowned layout
 * with a summon-stone progress bar. Each layout reports whether the alarm badge should be applied.
 * The card art is colored when the card is owned or the stone bar is full. onClicked reads the
 * same bar: for an unowned card with a full bar it opens a gold-cost confirm box that either sends
 * an evolution request or opens gold purchase; every other click opens the card info panel.
 */
using UnityEngine;
using System.Text;

public class UI_Unit_Card : UIScrollCell
{
	private const int c_ItemSlotCount = 6;
	/// <summary>
	/// References for one slot's icon, cross sprite and empty frame, found by child name in Init.
	/// </summary>
	public struct sItemSlot
	{
		public UITexture		Tex_Item;
		public UISprite			Sprite_Cross;
		public UISprite			Sprite_Empty;
		public GameObject		goTex_Item;
		public GameObject		goSprite_Cross;
		public GameObject		goSprite_Empty;

		public void Init(Transform trItem)
		{
			// A missing slot transform leaves every reference null; SetDeactive checks goTex_Item
			// for this case.
			if (trItem == null){
				Remove();
				return;
			}

			Tex_Item		= trItem.FindChild("Tex_Item").GetComponent<UITexture>();
			Sprite_Cross	= trItem.FindChild("Sprite_Cross").GetComponent<UISprite>();
			Sprite_Empty	= trItem.FindChild("Sprite_Empty").GetComponent<UISprite>();

			goTex_Item		= Tex_Item.gameObject;
			goSprite_Cross	= Sprite_Cross.gameObject;
			goSprite_Empty	= Sprite_Empty.gameObject;
		}
		public void Remove()
		{
			Tex_Item		= null;
			Sprite_Cross	= null;
			Sprite_Empty	= null;

			goTex_Item		= null;
			goSprite_Cross	= null;
			goSprite_Empty	= null;
		}

		/// <summary>
		/// The empty frame is turned on for every state. EQUIP_ON shows the icon and increments
		/// cntEquip so the caller can tell when all six are worn. Only the two ENABLE states return
		/// true.
		/// </summary>
		public bool SetItemState(PlayerSlotArtifactInfo.EEQUIP_STATE equipState, AsyncTextureLink asyncTexLink, int itemPID, ref int cntEquip)
		{
			bool bResult = false;
			goSprite_Empty.SetActive(true);
			switch (equipState)
			{
			case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
				{
					if (asyncTexLink != null) {
						// The icon is requested only when a texture linker exists, but the icon
						// object is activated either way.
						asyncTexLink.SetItemIcon(Tex_Item, null, itemPID);
					}
					goTex_Item.SetActive(true);
					goSprite_Cross.SetActive(false);
					cntEquip++;
				}
				break;
			case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
			case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
				{
					goTex_Item.SetActive(false);
					goSprite_Cross.SetActive(true);
					Sprite_Cross.spriteName = "piece_common_equipmentslotable_03";
					bResult = true;
				}
				break;
			case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
			case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
				{
					goTex_Item.SetActive(false);
					goSprite_Cross.SetActive(true);
					Sprite_Cross.spriteName = "piece_common_equipmentslotable_01";
				}
				break;
			case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
			default:
				{
					goTex_Item.SetActive(false);
					goSprite_Cross.SetActive(false);
				}
				break;
			}

			return bResult;
		}

		public void SetDeactive()
		{
			if(goTex_Item == null){
				return;
			}

			goTex_Item.SetActive(false);
			goSprite_Cross.SetActive(false);
			goSprite_Empty.SetActive(false);
		}
	}

	private GameObject efx_summonable = null;

	private UI_Alarm 			script_Alarm		= null;

	private UILabel				Label_PID			= null;
	private UIProgressBar		Bar_NeedStone		= null;
	private GameObject			gHaveInfo			= null;
	private GameObject			gNotHaveInfo		= null;
	private SRCardObjectCreator	m_Card				= null;

	private bool				bHaveCard			= false;
	private int					iCardPID			= 0;
	/// <summary>
	/// Sized to match c_ItemSlotCount; onInit fills it from children Item_Slot_0 through
	/// Item_Slot_5 under HaveInfo/Item_List.
	/// </summary>
	private sItemSlot[]			sItemList			= new sItemSlot[6];

	protected override void onInit()
	{
		Transform trRoot = cachingTR;
		Label_PID			= trRoot.FindChild("Label_PID").GetComponent<UILabel>();
		Label_PID.cachedGameObject.SetActive(false);

		Transform trHaveInfo = trRoot.FindChild("HaveInfo");
		Transform trNotHaveInfo = trRoot.FindChild("NotHaveInfo");

		m_Card = trRoot.GetComponent<SRCardObjectCreator>();
		gHaveInfo = trHaveInfo.gameObject;
		gNotHaveInfo = trNotHaveInfo.gameObject;

		Bar_NeedStone		= trNotHaveInfo.FindChild("Bar_NeedStone").GetComponent<UIProgressBar>();

		Transform trItemRoot = trRoot.FindChild("HaveInfo/Item_List");
		for (int i = 0; i < c_ItemSlotCount; i++)
		{
			Transform trItemSlot = trItemRoot.FindChild(string.Format("Item_Slot_{0}", i));
			sItemList[i].Init(trItemSlot);
		}

		script_Alarm		= trRoot.GetComponent<UI_Alarm>();
		script_Alarm.InitAlarm();
		script_Alarm.SetAlarmDepth(60);
		
		efx_summonable		= trNotHaveInfo.FindChild( "Sumable_Edge").gameObject;
	}

	protected override void OnDestroy()
	{
		gHaveInfo			= null;
		gNotHaveInfo		= null;
		script_Alarm		= null;

		Label_PID			= null;
		Bar_NeedStone		= null;

		m_Card				= null;

		for (int i = 0; i < c_ItemSlotCount; i++)
		{
			sItemList[i].Remove();
		}
		sItemList			= null;

		efx_summonable		= null;

		base.OnDestroy();
	}

	protected override void clearData()
	{
		gHaveInfo.SetActive(false);
		gNotHaveInfo.SetActive(false);
	}

	public void SetCardData(UI_Unit_CardList.SCard_Info cardInfo)
	{
		// The alarm is first set with its base arguments on every call. setAlarmActive reapplies
		// it with other values only when the chosen layout returns true, so a reused cell's
		// earlier setting is overwritten.
		script_Alarm.SetAlarmPrefab(140f, 75f, false);

		iCardPID	= cardInfo.iPID;
		bHaveCard	= cardInfo.bHave;

		AsyncTextureLink asyncTexLink = this.asyncTextureLinker;

		bool bExistEvolutionItem = false;
		if (bHaveCard == true){
			bExistEvolutionItem = SetHaveInfo(iCardPID, asyncTexLink);
		} else {
			bExistEvolutionItem = SetNotHaveInfo(iCardPID);
		}

		if (asyncTextureLinker != null)
		{
			// For unowned cards, SetNotHaveInfo has just set the bar; it is exactly 1 only when
			// the owned stones meet a nonzero need.
			bool bColored = bHaveCard || Bar_NeedStone.value == 1f;
			var type = SRCardObject.ECARD_TYPE.CHAR;
			asyncTextureLinker.SetCardObjectData(type, iCardPID, cardInfo.GetUID(), ref m_Card, bColored);
		}

		if (bExistEvolutionItem){
			setAlarmActive();
		}
	}

	/// <summary>
	/// Returns true when any slot is equip- or fuse-enabled, or when all six are worn, except at
	/// full enhance with all six worn. If that gives false, the result falls back to
	/// CheckEvolutionEnable. Example: 5 worn plus 1 EQUIP_ENABLE gives true, while 6 worn at full
	/// enhance depends only on evolution.
	/// </summary>
	private bool SetHaveInfo(int iPID, AsyncTextureLink asyncTexLink)
	{
		bool bResult = false;
		PlayerMyCharInfo	charInfo	= Info_Manager.instance.Card.GetMyCardByPID(iPID);

		PlayerSlotArtifactInfo.EEQUIP_STATE[] enhanceStates = charInfo.GetEquipStates(false);

		Info_Card_Reference.Enhance_Source recipeInfo = Info_Manager.instance.Card_Reference.GetCharEnhanceRecipe(charInfo.iRecipePID, charInfo.byEnhance);
		if (recipeInfo == null)
		{
			// An empty recipe keeps recipeInfo[i] usable when the lookup finds nothing.
			recipeInfo = new Info_Card_Reference.Enhance_Source();
		}

		int cntEquip = 0;
		for (int i = 0; i < c_ItemSlotCount; ++i)
		{
			bResult |= sItemList[i].SetItemState(enhanceStates[i], asyncTexLink, recipeInfo[i], ref cntEquip);
		}
		// Reached with all six worn, this makes the result true even when no slot was
		// enable-state.
		bResult |= cntEquip == c_ItemSlotCount;
		if (bResult && Def.ValCheck.IsCharFullEnhance(charInfo.byEnhance) && cntEquip == c_ItemSlotCount)
		{
			bResult = false;
		}
		if (bResult == false)
		{
			bResult = charInfo.CheckEvolutionEnable();
		}

		efx_summonable.SetActive( false );

		gHaveInfo.SetActive(true);
		gNotHaveInfo.SetActive(false);

		return bResult;
	}

	/// <summary>
	/// Returns the stone check from SetSummonStoneBar. bResult only drives the summonable edge
	/// effect; both are true exactly when the bar reads 1.
	/// </summary>
	private bool SetNotHaveInfo(int iPID)
	{
		bool bResult = false;
		bool bShow = false;
		bool bNeedStone = false;

		bNeedStone = SetSummonStoneBar(iPID, false);
		bShow = true;

		if (Bar_NeedStone.value == 1f)
		{
			bResult = true;
		}

		efx_summonable.SetActive( bResult );
		Bar_NeedStone.gameObject.SetActive(bShow);

		gHaveInfo.SetActive(false);
		gNotHaveInfo.SetActive(true);

		return bNeedStone;
	}

	/// <summary>
	/// When bHave is false, the need is the first-evolution recipe quantity and the label shows
	/// "have / need". When true, the need is for the next evolution and the label is left alone.
	/// Example: 30 of 50 gives a 0.6 bar; 60 of 50 gives 1 and true; a need of 0 gives 0 and false.
	/// </summary>
	private bool SetSummonStoneBar(int iPID, bool bHave)
	{
		Info_Char.Master_Char	charInfo = Info_Manager.instance.Char.GetCharData(iPID);
		int						needStonePID = charInfo.iSummonStone_PID;
		int						haveStoneQty = Info_Manager.instance.Item.FindHaveItemQty(needStonePID);
		Info_Card_Reference		refCard = Info_Manager.instance.Card_Reference;
		int						needStoneQty = 0;

		if(bHave == false)
		{
			needStoneQty = refCard.GetEvolutionRecipeQty(charInfo.byFirstEvolution);
			// 진화도 보유 수량 노출
			Bar_NeedStone.transform.FindChild("Label_Count").GetComponent<UILabel>().text = haveStoneQty + " / " + needStoneQty;
		}
		else
		{
			PlayerMyCharInfo myChar = Info_Manager.instance.Card.GetMyCardByPID(iPID);
			needStoneQty = refCard.GetEvolutionNeedQty((byte)(myChar.byEvolution+1));
		}

		bool bResult = false;
		float rate = 0.0f;
		if (needStoneQty > 0)
		{
			if (haveStoneQty >= needStoneQty)
			{
				bResult = true;
				rate = 1f;
			}
			else
			{
				rate = (float)haveStoneQty / (float)needStoneQty;
			}
		}
		Bar_NeedStone.value = rate;

		return bResult;
	}

	private void setAlarmActive()
	{
		script_Alarm.SetAlarmPrefab(70f, -80f, true);
	}

	protected override void onClicked()
	{
		if (bHaveCard == true)
		{
			// 진화석이 비었더라도 진화 정보 패널로 넘어가도록 처리하기로함(진화확률표 때문에)
			UI_Unit_Manager unitManager = MonoSingleton<PanelManager>.instance.Unit;
			unitManager.SetPanelState(UI_Unit_Manager.EUNIT_PANEL_STATE.CARD_INFO, iCardPID);
		}
		else
		{
			// A full bar means the owned stones meet the need, the same test that colors the card
			// art.
			if(Bar_NeedStone.value == 1f)
			{
				Info_Char.Master_Char sChar = Info_Manager.instance.Char.GetCharData(iCardPID);

				//진화비용 계산
				StringBuilder builder = new StringBuilder();
				string strName = Info_Manager.instance.String.GetString(sChar.Name);
				builder.AppendFormat(Info_Manager.instance.String.GetString("Unit26+: "), strName);
				// The cost is appended comma-formatted after the localized prefix and reused by
				// the confirm callback.
				int needgold = Info_Manager.instance.Card_Reference.GetEvolutionNeedGold((System.Byte)(sChar.byFirstEvolution-1));
				builder.Append(Util.ConvNumberToStringWithComma(needgold));
				UI_PopupManager.instance.MSGBOX.OpenBoxMsg( UI_MsgBoxManager.EBOX_TYPE.OKCANCEL, builder.ToString(), () => 
				{
					// The stone entry is fetched when OK is pressed, not when the box opens.
					Info_Item.HaveItemInfo haveItem = Info_Manager.instance.Item.FindHaveItem(sChar.iSummonStone_PID);

					//골드 부족할시 골드 상점으로 넘어감
					if (Info_Manager.instance.User.sUser.Gold < needgold)
					{
						// When the user's gold is below the cost, the gold purchase popup opens
						// and no request is sent.
						UI_PopupManager.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.OK_NO);
					}
					else
					{
						BrivaFen.NetManager_GS.instance.Send_Req_Card_Evolution(0, 0, needgold, haveItem.nUID, haveItem.PID, Info_Manager.instance.Char.GetNeedSummonItemQty(iCardPID));
					}
					

				}, null) ;
			}
			else
			{
				UI_Unit_Manager unitManager = MonoSingleton<PanelManager>.instance.Unit;
				unitManager.SetPanelState(UI_Unit_Manager.EUNIT_PANEL_STATE.CARD_INFO, iCardPID);
			}
		}
	}
}
