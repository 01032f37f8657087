/*
 * Fills the raid result panel from the finish reply: a dialog line chosen from the rank change,
 * previous and current damage, their signed difference with a colored arrow, and previous and
 * current rank.
 */
using BrivaFen;
using UnityEngine;

public class Panel_RaidResult : Panel_Result
{
	[SerializeField]
	private UILabel Label_Dialog;

	[SerializeField]
	private UILabel Label_PrevScore;

	[SerializeField]
	private UILabel Label_CurrScore;

	[SerializeField]
	private UILabel Label_DeltaScore;

	[SerializeField]
	private UISprite Sprite_ArrowUpDown;

	[SerializeField]
	private UILabel Label_PrevRank;

	[SerializeField]
	private UILabel Label_CurrRank;

	[SerializeField]
	private Color _colorArrowUp = Color.green;

	[SerializeField]
	private Color _colorArrowDown = Color.red;

	protected override void OnDestroy()
	{
		Label_Dialog = null;
		Label_PrevScore = null;
		Label_CurrScore = null;
		Sprite_ArrowUpDown = null;
		Label_PrevRank = null;
		Label_CurrRank = null;
		base.OnDestroy();
	}

	public override void Recv_Rpy_Raid_Finish(Rpy_Raid_Finish rpy)
	{
		string key;
		// A previous rank of zero or less picks the first dialog key; otherwise a numerically
		// larger current rank picks the second, and an equal or smaller one picks the third.
		if (rpy.lBefore_Rank <= 0)
		{
			key = "Raid_Aka_Result1";
		}
		else if (rpy.lCur_Rank > rpy.lBefore_Rank)
		{
			key = "Raid_Aka_Result2";
		}
		else
		{
			key = "Raid_Aka_Result3";
		}
		Label_Dialog.text = MonoSingleton<Info_Manager>.instance.String.GetString(key);
		Label_PrevScore.text = Util.ConvNumberToStringWithComma(rpy.iBefore_BestDamage);
		Label_CurrScore.text = Util.ConvNumberToStringWithComma(rpy.iCur_Damage);
		int num = rpy.iCur_Damage - rpy.iBefore_BestDamage;
		// Example: a best of 1,000 and current 1,500 gives +500 with an unflipped arrow in the up
		// color, current 800 gives a vertically flipped arrow in the down color, and equal damage
		// shows a dash with no arrow.
		if (num == 0)
		{
			Label_DeltaScore.text = "-";
			Sprite_ArrowUpDown.SetActive(false);
		}
		else
		{
			Label_DeltaScore.text = Util.ConvNumberToStringWithSignAndComma(num);
			Sprite_ArrowUpDown.SetActive(true);
			if (num > 0)
			{
				Sprite_ArrowUpDown.flip = UIBasicSprite.Flip.Nothing;
				Sprite_ArrowUpDown.color = _colorArrowUp;
			}
			else
			{
				Sprite_ArrowUpDown.flip = UIBasicSprite.Flip.Vertically;
				Sprite_ArrowUpDown.color = _colorArrowDown;
			}
		}
		Label_PrevRank.text = Util.ConvNumberToStringWithComma(rpy.lBefore_Rank);
		Label_CurrRank.text = Util.ConvNumberToStringWithComma(rpy.lCur_Rank);
	}
}
