/*
 * Shows one page of VIP benefit text and slides it between three slots at x -1000, 0 and 1000. The
 * parent places each page with SetExplain, then calls MoveExplain on all three with the
 * already-shifted grade. A page leaving at the edge wraps to the opposite slot with a neighbouring
 * grade, while the others tween one slot over.
 */
using UnityEngine;
using System.Text;

public class UI_VipBenefitExplane : CachingMonoBehaviour {

	[SerializeField]
	private UILabel		Label_Explain		= null;
	[SerializeField]
	private UILabel		Label_VIPGrade		= null;
	[SerializeField]
	private TweenPosition	twPos			= null;
	[System.NonSerialized]
	public bool			isMoveOn			= false;

	void	Awake()
	{
		// An enabled NGUI tween runs by itself, so it stays off until MoveExplain starts it.
		twPos.enabled = false;
	}

	protected override void OnDestroy()
	{
		Label_Explain		= null;
		Label_VIPGrade		= null;
		twPos				= null;

		base.OnDestroy();
	}

	public void SetExplain(int idxSlot, int iVIPGrade)
	{
		// Stops any running tween, then snaps the page to its slot: idxSlot 0, 1 and 2 give x
		// -1000, 0 and 1000, keeping y.
		twPos.enabled = false;

		Vector3		pos = cachingTR.localPosition;
		pos.x = -1000.0f + (idxSlot * 1000.0f);
		cachingTR.localPosition = pos;

		// 혜택 내용을 기술하자
		SetBenefitExplain(iVIPGrade);
	}

	// VIP 창의 Label에 VIP에 따른 혜택 글씨 보여줌
	private void		SetBenefitExplain(int iVIPGrade)
	{
		Info_VIP.Master_VIP		sVIP;
		// If no table entry exists for the grade, both labels are blanked and nothing else is
		// built.
		if (MonoSingleton<Info_Manager>.instance.VIP.TryGetVIPInfo(iVIPGrade, out sVIP) == false)
		{
			Label_VIPGrade.text = string.Empty;
			Label_Explain.text  = string.Empty;

			return;
		}

		StringBuilder		strBenefitExplain = new StringBuilder();

		// 스테미너 구입 횟수에 대한 설명. Index = 13
		strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Cash13"), sVIP.iMaxCnt_Buy_Stamina));
		// The stamina line is always added; each later benefit is appended only when its count is
		// above zero or its flag is set.
		if (sVIP.iMaxCnt_Reset_Hero_Try > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash15"), sVIP.iMaxCnt_Reset_Hero_Try));
		}
		if (sVIP.iMaxCnt_Buy_SkillPoint > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash16"), sVIP.iMaxCnt_Buy_SkillPoint));
		}
		if (sVIP.iMaxCnt_Reset_Arena_Try > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash17"), sVIP.iMaxCnt_Reset_Arena_Try));
		}
		if (sVIP.iMax_SkillPoint > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash19"), sVIP.iMax_SkillPoint));
		}
		if (sVIP.fSummonerswar_Reward_Gold > 0.0f)
		{
			// The gold reward ratio is shown times 100, so 0.15 formats as 15.
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash20"), sVIP.fSummonerswar_Reward_Gold * 100));
		}
		if (sVIP.bTF_Open_Market_Hidden == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash21"));
		}
		if (sVIP.bTF_Open_Market_Black == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash22"));
		}
		if (sVIP.bTF_Use_Clearticket == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+DailyDungeon1+Cash26"));
		}
		if (sVIP.bTF_Use_Clearticket_10 == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash24"));
		}
		if (sVIP.bTF_Use_Clearticket_Unlimited == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash30"));
		}
		if (sVIP.bTF_Use_Artifact_Enhance == true)
		{
			strBenefitExplain.Append(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash25"));
		}
		if (sVIP.iMaxCnt_Tower_Try > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash27"), sVIP.iMaxCnt_Tower_Try));
		}
		if (sVIP.iMax_Cave_Cnt > 0)
		{
			strBenefitExplain.Append(string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("\n+Cash29"), sVIP.iMax_Cave_Cnt));
		}

		Label_VIPGrade.text = Info_VIP.ConvVipGradeToString(iVIPGrade);
		Label_Explain.text  = strBenefitExplain.ToString();
	}

	// VIPGrade : VIP 등급
	// bMoveLeft : 왼쪽인가?
	public void MoveExplain(int iVIPGrade, bool bMoveLeft)
	{
		Vector3		curPos = cachingTR.localPosition;
		// Left move with new grade 2 and pages showing 2, 3, 4: the page at -1000 tweens to 0
		// still showing 2, the page at 0 tweens to 1000 showing 3, and the page at 1000 wraps to
		// -1000 showing 1. Branches compare x exactly against the slot values.
		if (bMoveLeft)
		{
			// 왼쪽으로 밀려나가야하는 애.
			if (curPos.x == 1000.0f)
			{
				// curPos is never written back to the transform, so the wrap relies on
				// ResetToBeginning sampling the tween at its from value.
				curPos.x = -1000.0f;
				SetTweenPosition(ref curPos, 0.0f);
				SetBenefitExplain(iVIPGrade - 1);
			}
			else if (curPos.x == 0.0f)
			{
				SetTweenPosition(ref curPos, 1000.0f);
				twPos.enabled = false;
				SetBenefitExplain(iVIPGrade + 1);
					
				twPos.PlayForward();
			}
			else
			{
				SetTweenPosition(ref curPos, 0.0f);
				twPos.enabled = false;
				SetBenefitExplain(iVIPGrade);
					
				twPos.PlayForward();
			}
		}
		else
		{
			// 오른쪽으로 밀려나가야 하는 애
			if (curPos.x == -1000.0f)
			{
				// Mirror of the left move: with new grade 4, the page at -1000 wraps to 1000
				// showing 5, and the others shift left showing 3 and 4.
				curPos.x = 1000.0f;
				SetTweenPosition(ref curPos, 0.0f);
				twPos.enabled = false;
				SetBenefitExplain(iVIPGrade + 1);
			}
			else if (curPos.x == 0.0f)
			{
				SetTweenPosition(ref curPos, -1000.0f);
				twPos.enabled = false;
				SetBenefitExplain(iVIPGrade - 1);
					
				twPos.PlayForward();
			}
			else
			{
				SetTweenPosition(ref curPos, 0.0f);
				twPos.enabled = false;
				SetBenefitExplain(iVIPGrade);
					
				twPos.PlayForward();
			}
		}
	}

	private void		SetTweenPosition(ref Vector3 from, float toX)
	{
		twPos.from		= from;
		// Only x animates, since the target keeps the start y.
		twPos.to		= new Vector3(toX, from.y);
		twPos.ResetToBeginning();
	}

	// TweenPosition의 "On Finished"
	public void	OnTweenMoveFinish()
	{
		// The parent accepts another slide click only once some page has isMoveOn false.
		isMoveOn = false;
	}
}
