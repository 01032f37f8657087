/*
 * Shows a variable-length list of gained rewards with an effect, growing its frame to fit. Awake
 * caches the Reward template, the RewardList parent, the title, the OK button and the background,
 * records their original layout and finds three reward effects. OpenRewardPopup sizes the layout
 * with SetObject, fills pooled CRewardSlot clones row by row, registers with the popup manager's
 * call stack and plays one effect after a short delay. ClosePopup runs the caller's callback,
 * restores the recorded layout and hides every slot and effect, so the next open starts from the
 * original size.
 */
using System.Collections.Generic;

using UnityEngine;

public class UI_RewardInfo_Popup : PopupBase
{
	public delegate void GetRewardEvent();

	/// <summary>
	/// One reward row: bIsCard selects a character card; otherwise iPID is looked up in the item
	/// master data and iQty is its amount.
	/// </summary>
	public struct SRewardInfo
	{
		public int iPID;
		public int iQty;

		public bool bIsCard;
	}

	/// <summary>
	/// Component added to each cloned row; Init must run before SetReward or SetPosition because it
	/// caches the child widgets they use.
	/// </summary>
	public class CRewardSlot : MonoBehaviour
	{
		UITexture Tex_Item;
		UITexture Tex_Frame;
		UISprite Sprite_Piece;

		UILabel Label_Text;

		UISprite Sprite_Money;
		UILabel Label_Money;

		GameObject gItem;
		GameObject gMoney;

		Transform trans_Object;

		public CRewardSlot() {}

		public void Init(GameObject gRewardSlot)
		{
			trans_Object = gRewardSlot.transform;

			Transform gItemObject = trans_Object.FindChild("Item");
			Transform gItemIcon = gItemObject.FindChild("ItemIcon");
			Transform gMoneyObject = trans_Object.FindChild("Money");

			Tex_Item = gItemIcon.FindChild("Tex_Item").GetComponent<UITexture>();
			Tex_Frame = gItemIcon.FindChild("Tex_Frame").GetComponent<UITexture>();
			Sprite_Piece = gItemIcon.FindChild("Sprite_Piece").GetComponent<UISprite>();

			Label_Text = gItemObject.FindChild("Label_Text").GetComponent<UILabel>();

			Sprite_Money = gMoneyObject.FindChild("Sprite_Money").GetComponent<UISprite>();
			Label_Money = gMoneyObject.FindChild("Label_Money").GetComponent<UILabel>();

			gItem = gItemObject.gameObject;
			gMoney = gMoneyObject.gameObject;
		}

		public void SetReward(SRewardInfo sReward)
		{
			// Cards show the character icon and name only, with the piece marker hidden and no
			// quantity.
			if(sReward.bIsCard == true)
			{
				gMoney.SetActive(false);
				gItem.SetActive(true);

				Sprite_Piece.enabled = false;

				IconUtil.SetCharIcon(Tex_Item, sReward.iPID, false);
				Label_Text.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(sReward.iPID);
			}
			else
			{
				Info_Item.Master_Item tempItem = MonoSingleton<Info_Manager>.instance.Item.FindItem(sReward.iPID);

				// Coin, user EXP and stamina show the money row with the amount; the listed item
				// kinds show the item icon, the piece marker, and the name with the amount.
				switch(tempItem.ItemType)
				{
					case Info_Item.EITEM_TYPE.COIN:
					case Info_Item.EITEM_TYPE.USER_EXP:
					case Info_Item.EITEM_TYPE.STAMINA:
						gMoney.SetActive(true);
						gItem.SetActive(false);

						IconUtil.SetCoinIcon(sReward.iPID, Sprite_Money);
						Util.SetLabelTextAsSortOfMoney(Label_Money, sReward.iQty);
						break;

					case Info_Item.EITEM_TYPE.EQUIP_NotUsed:
					case Info_Item.EITEM_TYPE.SUMMON_STONE:
					case Info_Item.EITEM_TYPE.ARTEFACT:
					case Info_Item.EITEM_TYPE.RECIPE:
					case Info_Item.EITEM_TYPE.CONSUMABLE:
					case Info_Item.EITEM_TYPE.SPELLBOOK_NotUsed:
					case Info_Item.EITEM_TYPE.PIECE:							
						gMoney.SetActive(false);
						gItem.SetActive(true);

						Sprite_Piece.enabled = true;

						IconUtil.SetItemIcon(Tex_Item, Tex_Frame, (int)sReward.iPID, (UILabel)null, Sprite_Piece);
						MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Text, MonoSingleton<Info_Manager>.instance.Item.FindItem(sReward.iPID).Name + "+ X" + sReward.iQty);
						break;
				}
			}
		}

		public void SetPosition(Transform _parent, Vector3 _vec_Pos)
		{
			// Reparenting keeps world scale, so local scale is reset to one before the row is
			// placed.
			trans_Object.parent = _parent;
			trans_Object.localScale = Vector3.one;
			trans_Object.localPosition = _vec_Pos;
		}
	}

	Transform		trans_This;

	Transform		trans_RewardList;

	Transform		trans_Title;
	Transform		trans_Button;
	UISprite		Background;

	GameObject		gReward;

	List<GameObject> lstRewardGameObject = new List<GameObject>();

	GetRewardEvent RewardEvent;

	/// <summary>
	/// Original title position, button position and background width and height, recorded in Awake
	/// and restored by ClosePopup.
	/// </summary>
	Vector2[]		vec_Pos = new Vector2[3];

	/// <summary>
	/// Three effects, one per row count from 1 to 3; efx_rewardindex picks the one to play.
	/// </summary>
	NcEffectEventCatcher[]	efx_Reward = new NcEffectEventCatcher[3];
	int efx_rewardindex = 0;

	public UI_RewardInfo_Popup() { }

	void Awake()
	{
		trans_This = transform;

		gReward = trans_This.FindChild("Reward").gameObject;

		trans_RewardList = trans_This.FindChild("RewardList");

		trans_Title = trans_This.FindChild("Label_Gain");
		trans_Button = trans_This.FindChild("Button_Ok");
		Background = trans_This.FindChild("Background").GetComponent<UISprite>();

		vec_Pos[0] = trans_Title.localPosition;
		vec_Pos[1] = trans_Button.localPosition;
		vec_Pos[2] = new Vector2(Background.width, Background.height);

		for(int i=0; i<efx_Reward.Length; i++)
		{
			// Effect children are numbered from 1, so i = 0 finds efx_reward01_frame.
			int idx = i + 1;
			string efxPath = string.Format("efx_reward0{0}_frame/reward/GameObject", idx);
			efx_Reward[i] = trans_This.FindChild(efxPath).GetComponent<NcEffectEventCatcher>();
		}
	}

	protected override void OnDestroy()
	{
		trans_This = null;

		trans_RewardList = null;

		trans_Title = null;
		trans_Button = null;

		Background = null;

		gReward = null;
		RewardEvent = null;

		Util.ListDeleteAll<GameObject>(lstRewardGameObject);

		efx_Reward = null;

		base.OnDestroy();
	}

	public void OpenRewardPopup(List<SRewardInfo> sReward, GetRewardEvent _rewardEvent=null)
	{
		RewardEvent = _rewardEvent;

		Vector3[] vecObjPos = SetObject(sReward.Count);

		for(int i=0; i<sReward.Count; i++)
		{
			CRewardSlot rewardSlotComp = null;

			// Rows are pooled by index: a clone is made only when the list holds fewer than i + 1
			// rows, and later opens reuse earlier clones.
			if(lstRewardGameObject == null || lstRewardGameObject.Count <= i)
			{
				GameObject gRewardSlot = (GameObject)GameObject.Instantiate(gReward);

				rewardSlotComp = gRewardSlot.AddComponent<CRewardSlot>();

				rewardSlotComp.Init(gRewardSlot);
				lstRewardGameObject.Add(gRewardSlot);
			}

			if(rewardSlotComp == null)
			{
				rewardSlotComp = lstRewardGameObject[i].GetComponent<CRewardSlot>();
			}

			rewardSlotComp.Init(lstRewardGameObject[i]);
			rewardSlotComp.SetPosition(trans_RewardList, vecObjPos[i]);
			rewardSlotComp.SetReward(sReward[i]);

			lstRewardGameObject[i].SetActive(true);
		}

		// Registers with the popup manager's call stack before showing.
		MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
		SetActive(true);

		// The effect index is the row count minus one, so 3 rewards play efx_Reward[2]. PlayEffect
		// runs 0.1 seconds later and plays nothing for a count of zero or above three.
		efx_rewardindex = sReward.Count-1;
		Invoke("PlayEffect", 0.1f);
	}

	void PlayEffect()
	{
		if(0 <= efx_rewardindex && efx_Reward.Length > efx_rewardindex)
		{
			efx_Reward[efx_rewardindex].PlayEffect();
		}
	}

	/// <summary>
	/// Grows the background by 100 per extra line and moves the title up and the button down by 50
	/// each. Rows are then laid 100 apart, starting 80 below the title. For 3 lines: height +200,
	/// title +100, button -100, rows at title.y - 80, -180 and -280.
	/// </summary>
	private Vector3[] SetObject(int iLine)
	{
		Vector3[] vecRet = new Vector3[iLine];

		int iBackHeihgt = Background.height;
		int iBackWidth = Background.width;

		// Offsets are added to the current sizes and positions, which is why ClosePopup must
		// restore vec_Pos before the next open.
		Background.SetDimensions(iBackWidth, (iLine - 1) * 100 + iBackHeihgt);

		trans_Title.localPosition = new Vector3(0f, trans_Title.localPosition.y + (50 * (iLine - 1)));
		trans_Button.localPosition = new Vector3(0f, trans_Button.localPosition.y - (50 * (iLine - 1)));

		for(int i=0; i<iLine; i++)
		{
			if(i == 0)
			{
				vecRet[i] = new Vector3(0f, trans_Title.localPosition.y - 80f);
			}
			else
			{
				vecRet[i] = new Vector3(0f, vecRet[i-1].y - 100f);
			}
		}

		return vecRet;
	}

	public override void ClosePopup()
	{
		// The callback runs before the null checks below, so it fires even when there is no layout
		// left to restore.
		if(RewardEvent != null)
		{
			RewardEvent.Invoke();
		}

		if(trans_Title == null)
		{
			return;
		}

		if(lstRewardGameObject == null)
		{
			return;
		}

		trans_Title.localPosition = vec_Pos[0];
		trans_Button.localPosition = vec_Pos[1];
		Background.SetDimensions((int)vec_Pos[2].x, (int)vec_Pos[2].y);

		for(int i=0; i<lstRewardGameObject.Count; i++)
		{
			lstRewardGameObject[i].SetActive(false);
		}

		for(int i=0; i<efx_Reward.Length; i++)
		{
			efx_Reward[i].gameObject.SetActive(false);
		}

		base.ClosePopup();
	}
}
