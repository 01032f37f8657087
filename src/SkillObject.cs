using UnityEngine;

using System;//Action<T>,deleCallBackFunction
using DG.Tweening;
// 스킬 오브젝트의 기반이 되는 스크립트


// 다른 스킬 오브젝트들의 기반이되는 베이스
// 오브젝트에 Pause 기능 추가를 위한 Abstract 기반
public class SkillObject : CachingMonoBehaviour
{
    // 보류
	protected Char castMyChar;
	
//날릴 char
    protected Char_Skill_Object MyChar;
//버프때문에 baseChar
    protected Char_Skill_Object realMyChar;    //공격자

    public Char Target;                 //피격자
    protected Char ReActionFromAttacker_StaticSkillOnly;   // 스킬에 관련된 카운터 리액션을 위한 공격자 정보 스킬 프로젝타일 등
    protected int iReActionFromAttacker_SkillPID;          // 스킬에 관계된 카운터 위한 공격한 스킬 ID (고유ID)
  
    public Skill_Base skillBase;                          //스킬 정보
    public Char DamageCalculateFromCastChar;                // 실제 데미지 계산을 위한 버프때문에 변경된 char

    protected bool bSkillPause;                //스킬 포즈 유무


    protected int iSkillLevel = 1;
    protected int nSkillNum;		// 스킬 번호.

    public bool bNeedInActiveDestroy;          //enable이 false일때 destroy (워리어 컷신 공격용 프로젝타일 destroy)
    public float fDamageCheckDelayTime;

	public int  iSkillNumber = -1;
	public float _fSkillChargeTime_	{get{return fSkillChargeTime;} set{fSkillChargeTime=value;}}
	public float _fSkillTotalChargeTime_ {get{return fSkillTotalChargeTime;}set{fSkillTotalChargeTime = value;}}
    protected float fSkillChargeTime;
    protected float fSkillTotalChargeTime;

    public Char_Skill_Object _MyChar_
    {
        get { return MyChar; }
        set { MyChar = value; }
    }


    /// <summary>
    /// Both references start as the same character. They only differ if MyChar is later reassigned
    /// through _MyChar_.
    /// </summary>
    public void SetCharSkillObjectMyChar(Char_Skill_Object charSkillObj)
    {
        MyChar = charSkillObj;
        realMyChar = charSkillObj;
    }

    public void SetMyCharRealMyChar(Char_Skill_Object myChar)
    {
        MyChar = myChar;
        realMyChar = myChar;
    }

  	protected override void OnDestroy()
	{
		MyChar = null;
		realMyChar = null;
		Target = null;
		ReActionFromAttacker_StaticSkillOnly = null;

		skillBase = null;

		DamageCalculateFromCastChar = null;
		
		base.OnDestroy();
	}

    public void SetData_Sub(bool bNeedDestroy)
    {
        bNeedInActiveDestroy = bNeedDestroy;
    }

    public Char_Skill_Object GetRealMyChar()
    {
        return realMyChar;
    }

    public bool GetbSkillPause()
    {
        return bSkillPause;
    }

    public virtual void SetSkillPause(int hashChar)
    {
    }

    public virtual void SetResumePause()
    {
    }

    //스킬오브젝트 초기화
    public virtual void InitSKillObject()
    {

    }

    ////////
    //스킬 번호 얻기
    public virtual int GetSkillNum()
    {
        return 0;
    }

    public void deleNeedDefaultSortOrder()
    {
        ReflectionSortOrderSettingOff(cachingGO);
    }

  
    

    ////////////////////////////////////////////////////////////////////////////////////////////////
    // 재귀함수 설정에 애니메이션 속도를 설정
    // time 1은 기본

    public void SetSkillObject_Animation(Transform trans, float time)
    {
        // Children are handled first, then this node. Time 1 is normal speed and 0 freezes
        // Animation and Animator components.
        for (int i = 0; i < trans.childCount; i++)
        {            
            SetSkillObject_Animation(trans.GetChild(i), time);
        }

        Animation anim = trans.GetComponent<Animation>();

        if (anim != null)
        {
            foreach (AnimationState aniState in anim)
            {
                aniState.speed = time;
            }
        }

        Animator animator = trans.GetComponent<Animator>();
        if (animator != null)
        {
            animator.speed = time;
        }

        ParticleSystem particle = trans.GetComponent<ParticleSystem>();

        if (particle != null)
        {
            // Particles only know play or pause, so any positive time resumes them at their own
            // speed rather than scaling them.
            if (time > 0)
                particle.Play();
            else
                particle.Pause();
        }
    }





    // 이펙트 강제 Destroy를 위한 걸림 확인
    // 이펙트 온오프 부분 예외처리가 늦음으로 인해서 
    // 이펙트 오브젝트에 강제 Destroy를 부여하기 위해 체크하는 함수
    // 이펙트 Destroy함수
    protected void CheckAddEffect3DDestroy(ref GameObject goEffect,
                                           float destroyTime, bool bDestroy = false)
    {
        // Nothing happens for a null effect or a non-positive time. skillBase must be set, because
        // its Base_Info is read with no null check.
        if (goEffect != null && destroyTime > 0.0f)
        {
            Effect3D_Destroy refEffect3D_Destroy = goEffect.GetComponent<Effect3D_Destroy>();

            // An existing Effect3D_Destroy is reused and re-initialised, so calling this again
            // resets the timer instead of stacking components.
            if (refEffect3D_Destroy == null)
                refEffect3D_Destroy = goEffect.AddComponent<Effect3D_Destroy>() as Effect3D_Destroy;

            refEffect3D_Destroy.fDestroyTime = destroyTime;
            refEffect3D_Destroy.bHitEffectUpdateEffect = skillBase.Base_Info.bHitEffectUpdatePosition;
            refEffect3D_Destroy.Target = Target;
            refEffect3D_Destroy.skillInfo = skillBase.Base_Info;
            refEffect3D_Destroy.bDestroy = bDestroy;
            refEffect3D_Destroy.Init();
            refEffect3D_Destroy.SetFlipStart();
        }
    }

    public void HitDamageCallFunction(Char TargetChar, int iSkillLevel)
    {
        // The shield, gauge and buff steps run in this order for each hit. Each step checks its
        // own table data, so any of them may do nothing.
        CheckDefensiveMatrix(TargetChar, iSkillLevel);

        //타겟에 게이지 추가하기
        CheckTargetAddGauge(TargetChar);

        //무기공격력상승(몬스터)
        SetWeaponBuff(TargetChar);
    }
    

    // 방어막 처리
    protected bool CheckDefensiveMatrix(Char TargetChar, int iSkillLevel)
    {
        Info_Skill.Master_Skill Skill;
        
        // The method returns false when nSkillNum is missing from the skill table or the skill is
        // not a shield. True means HP was added.
        if( false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData( nSkillNum, out Skill ) )
        {
            return false;
        }

        if (Skill.IsShieldSkill() == true)
        {
            //현재는 추가시에만 방어막을 처리한다
            // 추가과정에서
            // 방어막 가설치되어 있으면 Object를 찾아서 HP값 상승만 실시
            // 예전에 있었던 것은 일단 제외 때문에 문의에서 얻은 값을 적용

            int iHP = Skill.iDefensiveMatrixHP;
            bool bDamageAbsorb = Skill.bDefensiveMatrix_DamageAbsorb;
            // The shield is scaled by realMyChar, not MyChar, so a buffed or swapped caster still
            // uses the base character's stats. realMyChar must be set before a shield skill hits.
            Char BuffMChar = realMyChar.GetChar();


            int iLevelValue = 0;
            // Physics skills scale the shield from the attacker's attack, every other damage style
            // from magic attack. The multiplier is applied before rounding, so 500 * 0.1 * 3
            // becomes 150.
            if (Skill.eDamageStyle == Info_Skill.eDAMAGE_STYLE.PHYSIC)
                iLevelValue = System.Convert.ToInt32((BuffMChar.GetAttack() * Skill.sShield_SkillLevel_Value.fValPer ) * iSkillLevel);
            else
                iLevelValue = System.Convert.ToInt32((BuffMChar.Get_MagicAttack() * Skill.sShield_SkillLevel_Value.fValPer ) * iSkillLevel);
                
            // Shield HP is the table base plus the flat per-level bonus times level plus the
            // attacker-power part. Example: base 100, nValPlus 20, level 3, attack 500, fValPer
            // 0.1 gives 100 + 60 + 150 = 310.
            iHP += System.Convert.ToInt32(Skill.sShield_SkillLevel_Value.nValPlus * iSkillLevel) + iLevelValue;
            

                                          
          

            // There is one shield object per target, found by the child name "DefensiveMatrix". A
            // repeated hit adds HP to the existing component instead of making a second shield.
            Transform trans = TargetChar.transform.FindChild("DefensiveMatrix");
            
            if (trans == null)
            {
                GameObject goDefensiveMatrix = new GameObject("DefensiveMatrix");
                trans = goDefensiveMatrix.transform;
                goDefensiveMatrix.transform.parent = TargetChar.transform;
            }

            DefensiveMatrix refDefMatrix = trans.GetComponent<DefensiveMatrix>();

            if (refDefMatrix == null)
                refDefMatrix = trans.gameObject.AddComponent<DefensiveMatrix>();

            refDefMatrix.AddDefensiveHP(Skill.iShieldType, iHP, TargetChar, bDamageAbsorb, Skill.iDefensiveMatrixDestroy_CallSkillID);

            // The timer is only set when the table gives a positive end time. With zero or less
            // the shield is left without a time limit here.
            if (Skill.fDefensiveMatrix_EndTime > 0.0f)
            {
                refDefMatrix.SetDefense_TimeInfo(true, Skill.fDefensiveMatrix_EndTime);            
            }
            return true;
        }
        return false;
    }

    //타겟에 게이지 추가하기
    protected void CheckTargetAddGauge(Char TargetChar)
    {
        int iAddGauge = skillBase.Base_Info.iTarget_SkillAddGauge;

        // The gauge is only added when the table value is positive, so zero or negative values
        // leave the target unchanged.
        if (iAddGauge > 0)
            TargetChar.AddSkillUseNeedGauge(iAddGauge);
    }
    


    //스킬에서의 무기 사용에 따른 버프 추가
    protected void SetWeaponBuff(Char TargetChar)
    {
        Info_Skill.Master_Skill Skill;

        if (false == MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(nSkillNum, out Skill))
        {
            return;
        }

		int buffTableIndex = Skill.iBuffTable_Index;

		// A buff index of zero or less means the skill has no weapon buff.
		if (buffTableIndex > 0)
		{
            Info_Skill.Master_SkillBuff BuffInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(buffTableIndex);

			Char attackerChar = null;

			// With no MyChar the buff is applied with a null attacker.
			if (MyChar != null)
				attackerChar = MyChar.GetChar();

			// This overwrites the iSkillLevel field with the live level from skillBase. When
			// skillBase is null, the last stored level (1 by default) is used.
			if (skillBase != null)
                iSkillLevel = skillBase.Get_SkillLevel();
           
			TargetChar.SetBuff(iSkillLevel, 1, attackerChar, BuffInfo, nSkillNum, skillBase );
			 
		}
    }
    /////////////////////////////////////

   
    //다른 스킬 오브젝트 레이어 셋팅 전에 먼저 셋팅 필요시 스킬 오브젝트 레이어 임시 변경
    public void CheckSortOrderSkillOn(GameObject goEffect, deleCallBackFunction deleCallBack)
    {
        //셋팅 필요한 스킬인지 체크해서 셋팅 필요하면 아래 코드 입력
        if (MonoSingleton<SkillObjectPauseManager>.instance.IsNeedChangeLayer(realMyChar.cachingGO,
                                                                               GetSkillNum()) == true)
        {
            // Order 6 puts the effect above others until the pause manager invokes the registered
            // callback. That callback is expected to restore order 0 through
            // deleNeedDefaultSortOrder.
            SortingOrderUtil.SetOrder(goEffect, 6);
            MonoSingleton<SkillObjectPauseManager>.instance.deleNeedDefaultLayerSkillObject += deleCallBack;
        }
    }

    //오브젝트의 레이어 설정 원래대로 돌리기
    protected void ReflectionSortOrderSettingOff(GameObject goSkill)
    {
        SortingOrderUtil.SetOrder(goSkill, 0);
    }


    //서포트 스킬 부분 추가
    protected virtual void Check_SupportSkill()
    {
        
    }
}
