/*
 * Plays one floating reward popup. Awake caches the child widgets and tweens, Init fills in the
 * icon and text and starts both tweens, and EndHUD rewinds and hides the popup so it can be
 * reused.
 */
using UnityEngine;

public class UI_RewardItem_HUD : CachingMonoBehaviour
{

	UITexture Tex_Frame;
	UITexture Tex_Item;
	UISprite Sprite_Piece;
	UILabel Label_Name;

	TweenAlpha tw_Alpha;
	TweenPosition tw_Position;

	#region MonoBehaviour
	void Awake()
	{
		Transform trThis = cachingTR;

		Transform trItem = trThis.FindChild("Item");
		Tex_Frame = trItem.FindChild("Tex_Frame").GetComponent<UITexture>();
		Tex_Item = trItem.FindChild("Tex_Item").GetComponent<UITexture>();
		Sprite_Piece = trItem.FindChild("Sprite_Piece").GetComponent<UISprite>();

		Label_Name = trThis.FindChild("Label_Name").GetComponent<UILabel>();

		tw_Alpha = trThis.GetComponent<TweenAlpha>();
		tw_Position = trThis.GetComponent<TweenPosition>();
	}
	protected override void OnDestroy()
	{
		Tex_Frame = null;
		Tex_Item = null;
		Sprite_Piece = null;
		Label_Name = null;
		tw_Alpha = null;
		tw_Position = null;
		base.OnDestroy();
	}
	#endregion

	#region Public
	public void Init(int _iPID, int _iQty, float _fDuration_Position, float _fDuraion_Alpha, Vector3 _vec_EndPosition, int _iDepth)
	{
		SetActive(true);

		// Layers from the bottom up, so a depth of 10 puts the item at 10, the frame at 11, the
		// piece at 12 and the name at 13.
		Tex_Item.depth = _iDepth;
		Tex_Frame.depth = _iDepth + 1;
		Sprite_Piece.depth = _iDepth + 2;
		Label_Name.depth = _iDepth + 3;

		IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _iPID, Label_Name, Sprite_Piece);

		// Money-type quantities get comma grouping, so 12345 becomes 12,345; both branches append
		// the quantity to whatever text the icon setup left in the label.
		if (Def.Util.IsSortOfMoneyItemPID(_iPID) == true)
		{
			// 재화일 경우 끊어서 표시해준다.
			string strQTY = Util.ConvNumberToStringWithComma(_iQty);
			Label_Name.text = string.Format("{0} [ffffff]X{1}", Label_Name.text, strQTY);
		}
		else
			Label_Name.text = string.Format("{0} [ffffff]X{1}", Label_Name.text, _iQty);

		tw_Alpha.duration = _fDuraion_Alpha;

		tw_Position.duration = _fDuration_Position;
		// Only the durations and the end point are set; the start position and the alpha range
		// come from the tween components as configured.
		tw_Position.to = _vec_EndPosition;

		tw_Alpha.enabled = true;
		tw_Position.enabled = true;
	}

	public void EndHUD()
	{
		// Rewinding before disabling lets the next Init replay both tweens from their start.
		tw_Alpha.ResetToBeginning();
		tw_Position.ResetToBeginning();

		tw_Alpha.enabled = false;
		tw_Position.enabled = false;

		SetActive(false);
	}
	#endregion
}
