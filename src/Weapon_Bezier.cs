/*
 * Fires a projectile that flies along a Bezier path from the caster toward its target.
 * SetWeaponPos builds the angle-handler table, runs the base setup, and then picks one of two path
 * engines. The first is Bezier_Base, built from four points offset from the launch and target
 * positions. The second is Bezier_Advance_Base, built from a stored point list that starts at the
 * attach point. Each Update refreshes the target, applies the angle handler, can pull the path's
 * end onto the target, and then advances along the path. FixedUpdate repeats pass-through hits on
 * a timer. The end callbacks clear the angle table, and the advanced engine's callback also
 * deactivates the weapon and plays the hit effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Weapon_Bezier : Weapon {
	//변수 설정
	//==============================================================================================================

	private Info_Skill.cSkill_BezierData	bezierData;							//베지어 데이터
	private BezierBaseInterface				bezierInterface;					//베지어 엔진
	private bool							bTargetChar			= false;		//타켓팅 하는 베지어인지
	/// <summary>
	/// Maps bezierData.eBezierAngleType to a handler. Once the table is cleared at path end,
	/// UpdateAngle finds no key and stops turning the effect.
	/// </summary>
	private Dictionary<Info_Skill.eBEZIER_ANGLE_TYPE, deleCallBackFunction>	dicUpdateAngleType	= new Dictionary<Info_Skill.eBEZIER_ANGLE_TYPE, deleCallBackFunction>();	//각도 타입에 따른 함수

	//이펙트 좌우 체크를 위한 변수
	private Vector2		vecOldPos		= Vector2.zero;								//이펙트의 이전 위치
	/// <summary>
	/// Scale captured after the path is set up. The flip handler mirrors its x, so repeated flips
	/// never compound.
	/// </summary>
	private Vector3		vecOriginScale	= Vector3.zero;								//이펙트 원래의 사이즈

	/// <summary>
	/// Scale saved while the effect is hidden at zero scale, restored once a path exists again.
	/// </summary>
	private Vector3 backUpScale = new Vector3();
	//==============================================================================================================

	//=====================================================================
	// 베지어 앵글 타입 초기화 : private void InitBezierAngle ()
	//=====================================================================
	private void InitBezierAngle ()
	{
		dicUpdateAngleType.Clear();
		dicUpdateAngleType.Add( Info_Skill.eBEZIER_ANGLE_TYPE.NONE      , deleUpdateAngle_None      );
		dicUpdateAngleType.Add( Info_Skill.eBEZIER_ANGLE_TYPE.FLIP      , deleUpdateAngle_Flip      );
		dicUpdateAngleType.Add( Info_Skill.eBEZIER_ANGLE_TYPE.DIRECTION	, deleUpdateAngle_Direction );
	}

	public void SetWeaponPos (Char target, Vector3 targetpos, int damage, float fSpd, int homingUp_, float fRateSize, Skill_Base skillBase_,
	                          Info_Skill.cSkill_BezierData bezierData_, int bezierCount, int ifHitSkillDamage_, Char DamageCalculateFromCastChar_ = null, Char reActionFromAttacker_ = null, int reActionFromAttacker_SkillPID_ = 0)
	{
		// The table is built before the base setup. Clearing it first lets a reused weapon rebuild
		// it, since Dictionary.Add throws on a duplicate key.
		InitBezierAngle();
		base.SetWeaponPos(target, targetpos, damage, fSpd, homingUp_, fRateSize, skillBase_, false, ifHitSkillDamage_, DamageCalculateFromCastChar_, reActionFromAttacker_, reActionFromAttacker_SkillPID_);

		bezierData = bezierData_;
		// For pass-through damage, the timer starts at the full interval, so the first sub-target
		// check comes one interval after launch.
		if ( bezierData.bPassedDamage )
		{
			SetSubTarget();
			fMultiHitDamageCheckTime = fDamageMultiHitTime;
		}

		// New-version data uses the advanced engine with target tracking. Otherwise, target-char
		// data uses the four-point engine, and everything else uses the advanced engine without
		// tracking.
		if ( bezierData.bNewVersionBezier )		{ SetWeaponBezierPattern_Advance(bezierCount, true); }
		else if ( bezierData.bTargetCharBezier)	{ SetWeaponBezierPattern(bezierCount); }
		else									{ SetWeaponBezierPattern_Advance(bezierCount); }

		vecOriginScale = cachingTR.localScale;
	}

	//패턴 설정
	//=====================================================================
	// 베지어 패턴 설정 : private void SetWeaponBezierPattern (int )
	//=====================================================================
	private void SetWeaponBezierPattern (int bezierCount)
	{
		Vector3 vecAttachPoint = Vector3.zero;
		// A near-zero preset attach point means none was given, so the launch point is computed
		// from the caster instead.
		if ( SR_Global.bIsEqualFloat(skillBase.vecAttachPoint, (Vector3)Vector2.zero, 0.00001f) )
		{
			EffectManager.GetEffectPos(ref vecAttachPoint, eRomotePos, skillBase.Base_Info.vRemoteEffectPos, MyChar as Char	, null, MyChar.cachingTR.position);
		}
		else
		{
			vecAttachPoint = skillBase.vecAttachPoint;
		}
		// TargetPos is replaced with the hit-effect position on the target. The last two path
		// points are offset from it.
		EffectManager.GetEffectPos(ref TargetPos  , skillBase.Base_Info.eHitEffectPos, skillBase.Base_Info.vHitEffectPos, Target	, null);

		bezierInterface = new Bezier_Base();
		// Points 0 and 1 are offsets from the launch point, and points 2 and 3 are offsets from
		// the target, all taken from pattern bezierCount.
		Vector3 vecPoint0 = new Vector3( vecAttachPoint.x + bezierData.listVecPointList[bezierCount][0].x,
										 vecAttachPoint.y + bezierData.listVecPointList[bezierCount][0].y,
										 vecAttachPoint.y + bezierData.listVecPointList[bezierCount][0].y );
		Vector3 vecPoint1 = new Vector3( vecAttachPoint.x + bezierData.listVecPointList[bezierCount][1].x,
										 vecAttachPoint.y + bezierData.listVecPointList[bezierCount][1].y,
										 vecAttachPoint.y + bezierData.listVecPointList[bezierCount][1].y );
		Vector3 vecPoint2 = new Vector3( TargetPos.x + bezierData.listVecPointList[bezierCount][2].x,
										 TargetPos.y + bezierData.listVecPointList[bezierCount][2].y,
										 TargetPos.y + bezierData.listVecPointList[bezierCount][2].y );
		Vector3 vecPoint3 = new Vector3( TargetPos.x + bezierData.listVecPointList[bezierCount][3].x,
										 TargetPos.y + bezierData.listVecPointList[bezierCount][3].y,
										 TargetPos.y + bezierData.listVecPointList[bezierCount][3].y );
		// Random.Range(0, 2) returns 0 or 1, so half the time the two control points are mirrored
		// vertically about their anchors. For example, attach y 2 and point 1 y 5 give 2*2-5 = -1,
		// so the curve bows down instead of up. The endpoints stay put.
		if ( bezierData.bRandomBezierUpAndDown && UnityEngine.Random.Range(0, 2) == 1 )
		{
			vecPoint1.y = 2 * vecAttachPoint.y - vecPoint1.y;
			vecPoint2.y = 2 * TargetPos.y - vecPoint2.y;
		}

		//bezier에 datapack에서 뽑아 넘겨줌
		Bezier_Base bezier = bezierInterface as Bezier_Base;
		// The engine gets the four points, speed and acceleration, with SetWeaponDamageCheck as
		// its callback. BezierEnd, the end delegate, only clears the angle table.
		bezier.InitBezier( SetWeaponDamageCheck, vecPoint0, vecPoint1, vecPoint2, vecPoint3, bezierData.fSpeed, bezierData.fAcc );
		bezier.AddBezierEndDelegate(BezierEnd);
	}

	//[참고] 여러 각도중에서 한개 고른다.
	//=====================================================================
	// 베지어 패턴_고급 설정 : private void SetWeaponBezierPattern_Advance (int , bool )
	//=====================================================================
	private void SetWeaponBezierPattern_Advance (int bezierCount, bool bTargetChar_ = false)
	{
		if ( skillBase == null ) Debug.LogError("skillBase is Null");
		if ( skillBase.Base_Info == null ) Debug.LogError("skillBase.Base_Info is Null");

		bTargetChar = bTargetChar_;

		bezierInterface = new Bezier_Advance_Base();

		Vector3 vecAttachPoint = Vector3.zero;
		// Same zero check as the four-point pattern, but the remote position type comes from
		// Base_Info and the target is passed along.
		if ( SR_Global.bIsEqualFloat(skillBase.vecAttachPoint, (Vector3)Vector2.zero, 0.00001f) )
		{
			EffectManager.GetEffectPos(ref vecAttachPoint, skillBase.Base_Info.eRemoteEffectPos, skillBase.Base_Info.vRemoteEffectPos, MyChar as Char, Target);
		}
		else
		{
			vecAttachPoint = skillBase.vecAttachPoint;
		}

		//패턴 개수를 넘으면 순환
		if ( bezierCount >= bezierData.listVecPointList.Count )
		{
			// Example: with 5 patterns, bezierCount 7 becomes 2, so extra projectiles cycle
			// through the list.
			bezierCount %= bezierData.listVecPointList.Count;
		}

		(bezierInterface as Bezier_Advance_Base).InitBezierAdvance( BezierAdvanceEnd, (Vector2)vecAttachPoint
		                                                          , bezierData.listVecPointList[bezierCount]
		                                                          , bezierData.fSpeed, bezierData.fAcc );
	}

	//=====================================================================
	// 유니티 초기화 : protected override void Update ()
	//=====================================================================
	protected override void Update ()
	{
		// Checks run in order: pause, no engine, release delay (which pins the effect on
		// TargetPos), then a lost caster or target, which deactivates the weapon.
		if ( bSkillPause ) return;
		if ( bezierInterface == null ) return;

		if ( bApplyEffectReleaseDelayTime) {
			cachingTR.position = TargetPos;
			return;
		}
		if ( MyChar == null || Target == null )
		{
			SetInActiveWeapon(false);
			return;
		}

		// The target position is refreshed first, so a tracking path's last point follows a moving
		// target.
		UpdateTargetPos ();
		UpdateAngle();

		//타켓팅 여부에 따라 전진 포인트 설정
		if ( bTargetChar )
		{
			bezierInterface.SetLastPoint(TargetPos);
		}

		Vector3 tempPos = cachingTR.position;
		// The angle handlers run before this step. The flip therefore reads the direction of the
		// previous frame's move: the position after that move minus the position saved before it.
		vecOldPos = (Vector2)tempPos;
		bezierInterface.UpdatePlay(ref tempPos);
		cachingTR.position = tempPos;
	}

	//=====================================================================
	// 유니티 초기화 : protected override void FixedUpdate ()
	//=====================================================================
	protected override void FixedUpdate ()
	{
		base.FixedUpdate();

		if ( bezierData.bPassedDamage )
		{
			// Countdown timer: with an interval of 0.5, sub-targets are hit about every 0.5
			// seconds of TimeUtil.deltaTime. After each check it restarts at the full interval and
			// any overshoot is dropped.
			fMultiHitDamageCheckTime -= TimeUtil.deltaTime;

			if ( fMultiHitDamageCheckTime <= 0 )
			{
				CheckPassedDamage();
				fMultiHitDamageCheckTime = fDamageMultiHitTime;
			}
		}
	}

	//=====================================================================
	// 관통 데미지 체크 : private void CheckPassedDamage ()
	//=====================================================================
	private void CheckPassedDamage ()
	{
		SubTargetDamageCheck(true);
	}

	//=====================================================================
	// 베지어 끝 : private void BezierEnd ()
	//=====================================================================
	private void BezierEnd ()
	{
		dicUpdateAngleType.Clear();
	}

	//=====================================================================
	// 베지어 고급 패턴 끝 : private void BezierAdvanceEnd ()
	//=====================================================================
	private void BezierAdvanceEnd ()
	{
		// Only the advanced engine's end deactivates the weapon here, plays the hit effect on
		// Target, and stops angle updates.
		SetInActiveWeapon(false);
		PlayHitEffect(Target, true);
		dicUpdateAngleType.Clear();
	}

	//=====================================================================
	// 각도 갱신 : protected override void UpdateAngle ( bool )
	//=====================================================================
	protected override void UpdateAngle ( bool bOnlyFlip = false )
	{
		// Missing keys, from an unregistered type or a cleared table, skip the update. bOnlyFlip
		// is not used.
		if ( dicUpdateAngleType.ContainsKey(bezierData.eBezierAngleType) )
		{
			dicUpdateAngleType[bezierData.eBezierAngleType]();
		}
	}

	#region 각도별 이펙트 처리 function
		//각도 처리 하지 않음
		//=====================================================================
		// 각도 갱신_없음 : private void deleUpdateAngle_None ()
		//=====================================================================
		private void deleUpdateAngle_None ()
		{

		}

		//이펙트 좌우 처리 flip
		//=====================================================================
		// 각도 갱신_좌우 처리 : private void deleUpdateAngle_Flip ()
		//=====================================================================
		private void deleUpdateAngle_Flip ()
		{
			float fDirction = cachingTR.position.x - vecOldPos.x;
			// No horizontal movement counts as moving right (1).
			fDirction = fDirction < 0 ? -1 : 1;

			Vector3 vecScale = vecOriginScale;
			vecScale.x *= fDirction;
			cachingTR.localScale = vecScale;
		}

		//각도에 따라서 이펙트 회전 처리 rotation or direction
		//=====================================================================
		// 각도 갱신_방향 처리 : private void deleUpdateAngle_Direction ()
		//=====================================================================
		private void deleUpdateAngle_Direction ()
		{
			//RotateOption일 때는 계속 회전
			if ( bRotateOption )
			{
				// Adds 30 degrees per Update call, so the spin rate follows the frame rate, not
				// time.
				cachingTR.localEulerAngles = new Vector3( 0, 0, cachingTR.localEulerAngles.z + 30 );
				return;
			}

			//각도에 따라 이펙트 방향을 바꾸는 옵션
			if ( bAngleOption )
			{
				Vector3 tempVec3 = cachingTR.position;
				Vector3 tempTargetPos = Vector3.zero;
				if ( bezierInterface != null )
				{
					// With no path available the effect is hidden by zero scale; the scale it had
					// is backed up and comes back once a path is available.
					if ( !bezierInterface.bHasBezier() ) {
						if ( cachingTR.localScale != Vector3.zero ) backUpScale = cachingTR.localScale;
						cachingTR.localScale = Vector3.zero;
						return;
					}
					if ( cachingTR.localScale == Vector3.zero ) cachingTR.localScale = backUpScale;
					tempTargetPos = bezierInterface.GetNextPosition_PointAtTime();
				}
				// The angle is measured between the vector from the next path point back to the
				// current position and +x. Acos gives 0 to 180, and the sign flips when the
				// current point is below the next. Example: current (0,0) and next (1,0) give dot
				// -1, which is 180 degrees. Without an engine the next point is the origin.
				float dot = Vector3.Dot((tempVec3 - tempTargetPos).normalized, Vector3.right);
				float angle = Mathf.Acos(dot) * Mathf.Rad2Deg;
				if ( tempVec3.y < tempTargetPos.y ) angle *= -1;

				cachingTR.localEulerAngles = new Vector3(0, 0, angle);
			}
		}
	#endregion
	
	//=====================================================================
	// 파괴됨 : protected override void OnDestroy ()
	//=====================================================================
	protected override void OnDestroy ()
	{
		// Nulls the engine and table before base cleanup, so no callback here can reach them
		// afterwards.
		bezierInterface = null;
		dicUpdateAngleType = null;
		base.OnDestroy();
	}
}
