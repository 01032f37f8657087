using System;
using UnityEngine;

/// <summary>
/// Straight projectile that moves to the target's hit point and applies non-target damage once on
/// arrival.
/// </summary>
public class Weapon_NonHoming : Weapon {

    //변수 설정
    //==============================================================================================================
    protected bool			bNonHoming		= false;
    //==============================================================================================================

    //=====================================================================
    //호밍 설정 : public void SetbNonHoming (bool )
    //=====================================================================
    public void SetbNonHoming (bool bNonHoming_)
    {
        bNonHoming = bNonHoming_;
        // Target position is refreshed right away so the first frame moves toward the current hit
        // point.
        UpdateTargetPos();
    }

    //타겟 위치 갱신
    //=====================================================================
    //타겟 위치 갱신 : protected override void UpdateTargetPos ()
    //=====================================================================
    protected override void UpdateTargetPos ()
    {
        // Recomputed every frame, so the projectile follows a moving target.
        TargetPos = EffectManager.CalculatePos( Target, eHitPos );
    }

    //=====================================================================
    //유니티 초기화 : protected override void Update ()
    //=====================================================================
    protected override void Update ()
    {
        if(bSkillPause)
            return;

        //타겟 소실
        if ( MyChar == null || Target == null )
        {
            // With the target gone, the projectile finishes at the last known point and ends
            // without damage.
            base.transform.position = Vector3.MoveTowards( base.transform.position, TargetPos, Speed * TimeUtil.deltaTime ); 

            //하나의 지점일 경우 이곳으로 들어옴
            if ( transform.position == TargetPos )
            {
                Char tempChar = MyChar as Char;
                if ( tempChar != null )	tempChar.DelUseSkillWeaponList(this);
                SetInActiveWeapon(false); //스킬 끝났다런 신호를 보낸다
            }
        }
        else
        {
            //각도 설정
            //--------------------------------------------------
            UpdateAngle(false);
				
            //무빙
            //--------------------------------------------------
            base.transform.position = Vector3.MoveTowards( base.transform.position, TargetPos, Speed * TimeUtil.deltaTime );

            //한번에 이동할 때 임의의 적에게 도착했을때 데미지 처리를 해본다
            if ( transform.position == TargetPos && !bDamageEnd )
            {
                // bDamageEnd guards against repeat damage while the projectile sits on the target
                // point.
                SetWeaponDamage_NonTarget();
                bDamageEnd = true;
            }
        }
    }

}
