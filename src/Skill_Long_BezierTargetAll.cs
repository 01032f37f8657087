using UnityEngine;

// 모든 대상에게 베지어 곡선으로 발사 ( 폭염의 그림자 )

public class Skill_Long_BezierTargetAll : Skill_Long_Bezier
{
	private int iRealTargetCount = 0;
	public Skill_Long_BezierTargetAll () {}
	
	public override void OnSkill( GameObject skillCastChar )
	{
		// 상위 클래스 - Skill_Long_Bezier 에서의 구현 안쓰고 바로 이펙트 적용
		OnSkill_BaseCall( skillCastChar );
		
		// 스킬을 생성해도 좋다는 permission을 부여한다.
		OnCreateSkill();

		// The target count is fixed at cast time; the skill ends after that many shots.
		iRealTargetCount = TargetChar.Length;
	}

	// 조건적인 스킬이펙트 ( 올 프롭 타입이 아니면 쓰고 잇음 )
	protected override void TargetEffectCheck()
	{
		// 타깃 정한다.
		TargetSetting_RealTime();

		if (TargetChar == null || TargetChar.Length <= 0)
			return;

		// 타게이 캐릭터 발사
		MakeRemote( iCurrentCreateSkillIndex );

		iCurrentCreateSkillIndex++;

		fCurrentCreateSkillTime = fSkillCreateDelayTime;

	}

	protected override void CreateSkillPermissionEnd()
	{
		// 타격 횟수 초과해서 더이상 타격 할 거 없으면 타격 종료
		if ( iCurrentCreateSkillIndex >= iRealTargetCount )
		{
			bStartSkillBase 		= 	false;
		}
	}

}
