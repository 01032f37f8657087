/*
 * Fills one battle-history cell from a record: opponent icon, frame, tier, name, time since the
 * match and point change. Records with byWin 0 or 3 show the loss sprite and any other value shows
 * the victory sprite. A zero point change hides the arrow and delta label; otherwise the arrow is
 * tinted and rotated for the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// 대전기록 아이템 
/// </summary>
public class UI_Arena_BattleRecordItem : UIScrollCell  
{
	[SerializeField] UITexture	Tex_Char;
	[SerializeField] UITexture	Tex_Frame;
	[SerializeField] UISprite	Sprite_Arrow;
	[SerializeField] UISprite	Sprite_Result;
	[SerializeField] UISprite	Sprite_Tear;
	[SerializeField] UI_ArenaRank	_ArenaRank;
	[SerializeField] UILabel	Label_ID;
	[SerializeField] UILabel	Label_Day;
	[SerializeField] UILabel	Label_DeltaRank;

	BrivaFen.TARENA_RECORD	sRecord;


	protected override void OnDestroy()
	{
		Tex_Char = null;
		Tex_Frame = null;
		Sprite_Arrow = null;
		Sprite_Result = null;
		Label_ID = null;
		Label_Day = null;
		Label_DeltaRank = null;
		Sprite_Tear = null;
		_ArenaRank = null;

		base.OnDestroy();
	}

	public void SetRecord( BrivaFen.TARENA_RECORD _sRecord )
	{
		sRecord = _sRecord;
		IconUtil.SetCharIconWithFrame(Tex_Char, _sRecord.iCardIcon, Tex_Frame, _sRecord.iFrameIcon);
		Info_Manager.instance.Reward.SetTearImg(Sprite_Tear, _sRecord.byTear);
		_ArenaRank.SetRank(_sRecord.byTear);

		// 아이디
		Label_ID.text = sRecord.szEnemyName;

		// 시간 체크
		Info_Manager.instance.String.SetLabel(Label_Day, GetGapTime());

		string szDeltaRank = string.Empty;
		// Positive values get an explicit plus: 15 shows "+15", while -12 keeps its own sign and 0
		// shows "0".
		if (sRecord.iAddPoint > 0)
		{
			szDeltaRank = string.Format("+{0}", sRecord.iAddPoint);
		}
		else
		{
			szDeltaRank = sRecord.iAddPoint.ToString();
		}
		Label_DeltaRank.text = szDeltaRank;

		//패배
		if (sRecord.byWin == 0 ||sRecord.byWin == 3)
		{
			// With no point change, the arrow and delta are hidden and only the result sprite is
			// set.
			if(sRecord.iAddPoint == 0 )
			{
				Sprite_Result.spriteName = "icon_arena_lose";
				Label_DeltaRank.gameObject.SetActive(false);
				Sprite_Arrow.gameObject.SetActive(false);
			}
			else
			{
				// 패배
				// Victory 나 Lose 이미지 샐상
				Sprite_Result.spriteName = "icon_arena_lose";
				Sprite_Arrow.color = new Color32(248, 66, 0, 255);
				// Red tint and a -90 degree turn; the win branch uses green and +90.
				Sprite_Arrow.transform.localRotation = new Quaternion { eulerAngles = new Vector3(0.0f, 0.0f, -90.0f) };

				Sprite_Arrow.gameObject.SetActive(true);
				Label_DeltaRank.gameObject.SetActive(true);
			}
		}
		//승리
		else
		{
			if(sRecord.iAddPoint == 0)
			{
				Sprite_Result.spriteName = "icon_arena_victory";
				Label_DeltaRank.gameObject.SetActive(false);
				Sprite_Arrow.gameObject.SetActive(false);
			}
			else
			{
				// 승리
				// Victory 나 Lose 이미지 샐상
				Sprite_Result.spriteName = "icon_arena_victory";
				Sprite_Arrow.color = new Color32(139, 248, 0, 255);
				Sprite_Arrow.transform.localRotation = new Quaternion { eulerAngles = new Vector3(0.0f, 0.0f, 90.0f) };

				Sprite_Arrow.gameObject.SetActive(true);
				Label_DeltaRank.gameObject.SetActive(true);
			}
		}
		// Runs after either branch, so the chosen result sprite is swapped for the current
		// language.
		Info_Manager.instance.String.ConvertLanguageSprite(Sprite_Result);
	}


	/// <summary>
	/// Picks the largest nonzero unit of time since lRegTime, measured against server time. 1 day 5
	/// hours gives "1+Info19", 0 days 3 hours gives "3+Info20", and under a minute gives the bare
	/// key "Info18".
	/// </summary>
	string GetGapTime()
	{
		// Days is the whole-day count, while Hours and Minutes are the remainders within the day
		// and the hour.
		System.TimeSpan gapTime = MonoSingleton<TimeManager>.instance.dtServerTime - TimeManager.UNIXtoDateTime(sRecord.lRegTime);
		
		int day = gapTime.Days;
		string rtString = string.Empty;
		if (day == 0)
		{
			int hour = gapTime.Hours;
			if (hour == 0)
			{
				int min = gapTime.Minutes;				
				if (min == 0)
				{
					rtString = "Info18";
				}
				else
				{
					rtString = string.Format("{0}+{1}", min, "Info21");
				}
			}
			else
			{
				rtString = string.Format("{0}+{1}", hour, "Info20");
			}
		}
		else
		{
			rtString = string.Format("{0}+{1}", day, "Info19");
		}
		return rtString;
	}
}
