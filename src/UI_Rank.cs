/*
 * Scroll cell that draws one entry of a ranking list. SetRankData picks the layout from the rank
 * type: arena and raid rows show a portrait and a type label, card-evolution rows show a portrait
 * and a star instead of the label, and guild rows show a large name with no portrait. The rank
 * appears as a sprite for small numbers and as a plain label otherwise, and clicking opens a
 * match-user popup only for arena rows.
 */
using System.Runtime.CompilerServices;
using BrivaFen;
using UnityEngine;

public class UI_Rank : UIScrollCell
{
	private enum ETEXT_TYPE : byte
	{
		ID,
		BATTLE_VALUE,
		LEVEL
	}

	[SerializeField]
	private UILabel Label_Level;

	[SerializeField]
	private UILabel Label_Name;

	[SerializeField]
	private UILabel Label_largeName;

	[SerializeField]
	private UILabel Label_Rank;

	[SerializeField]
	private UILabel Label_Value;

	[SerializeField]
	private UILabel Label_Type;

	[SerializeField]
	private UISprite Sprite_Rank;

	[SerializeField]
	private UITexture Tex_Frame;

	[SerializeField]
	private UITexture Tex_Char;

	[SerializeField]
	private GameObject goStar;

	[SerializeField]
	private GameObject goPortrait;

	private SRank mRankInfo;

	private ERANK_TYPE mType;

	protected override void OnDestroy()
	{
		Sprite_Rank = null;
		Tex_Frame = null;
		Label_Level = null;
		Label_Name = null;
		Label_Rank = null;
		Label_Value = null;
		Label_largeName = null;
		Tex_Char = null;
		base.OnDestroy();
	}

	public void SetRankData(ERANK_TYPE type, SRank sInfo)
	{
		mType = type;
		mRankInfo = sInfo;
		string text = string.Empty;
		// flag marks card evolution (star shown, type label disabled); flag2 marks guild (large
		// name, portrait hidden).
		bool flag = false;
		bool flag2 = false;
		switch (mType)
		{
		case ERANK_TYPE.ARENA:
		case ERANK_TYPE.RAID:
		case ERANK_TYPE.RAID_GUILD_DAMAGE:
			text = "Arena10";
			SetPortrait(mRankInfo);
			break;
		case ERANK_TYPE.CARD_EVOLUTION:
			flag = true;
			SetPortrait(mRankInfo);
			break;
		case ERANK_TYPE.GUILD:
			text = "Guild23";
			goPortrait.SetActive(value: false);
			flag2 = true;
			break;
		}
		if (flag2)
		{
			Label_largeName.text = sInfo.strName;
			Label_Name.text = string.Empty;
		}
		else
		{
			Label_Name.text = sInfo.strName;
			Label_largeName.text = string.Empty;
		}
		// The level label is hidden when the level is zero or below.
		Label_Level.gameObject.SetActive(mRankInfo.iLevel > 0);
		Label_Level.text = Info_String.FormatLevelString(mRankInfo.iLevel);
		Label_Type.enabled = !flag;
		Label_Type.text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
		goStar.SetActive(flag);
		Label_Value.text = mRankInfo.iCommonValue.ToString();
		SetRank(mRankInfo.iRank);
	}

	private void SetPortrait(SRank sInfo)
	{
		goPortrait.SetActive(value: true);
		// The circular mask material is created only once per cell and reused when the cell is
		// rebound.
		if (Tex_Char.material == null)
		{
			Tex_Char.material = Util.CreateMaterialFromShader("Custom/Mask");
			Tex_Char.material = Util.SetMaskTexture(SR_Global.Resource_Load_Texture2D("Graphic/Texture_Mask/CircleMask"), Tex_Char.material);
		}
		IconUtil.SetCharIconWithFrame(Tex_Char, sInfo.iCharIcon_PID, Tex_Frame, sInfo.iFrameIcon_PID);
	}

	private void SetRank(int iRank)
	{
		// Ranks below 4 use a sprite, e.g. rank 2 gives image_rank_02; rank 4 and above show the
		// number.
		bool flag = iRank < 4;
		Label_Rank.gameObject.SetActive(!flag);
		Sprite_Rank.gameObject.SetActive(flag);
		if (flag)
		{
			Sprite_Rank.spriteName = string.Format("image_rank_0{0}", iRank);
		}
		else
		{
			Label_Rank.text = iRank.ToString();
		}
	}

	public void OnClick()
	{
		// Only arena rows fall through to the popup; guild and every other type return.
		switch (mType)
		{
		case ERANK_TYPE.ARENA:
			break;
		case ERANK_TYPE.GUILD:
			return;
		default:
			return;
		}
		MonoSingleton<UI_PopupManager>.instance.Popup_MatchUser.SetPopup(mRankInfo);
	}
}
