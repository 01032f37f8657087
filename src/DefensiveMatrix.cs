using UnityEngine;
using System;

/// <summary>
/// 방어막
/// 스킬호출 이전에 방어막의 생성의 여부를 알고 그에 관련된 처리를 해야하기 때문에
/// 매니저 클래스를 통하였습니다. 
/// </summary>

public class DefensiveMatrix : CachingMonoBehaviour
{
	private bool bUseSpecialShield = false;

	public Char defensiveMatrixChar;

	private int ShieldHP = 0;
	private int ShieldHPMax = 0;
	private bool bDamageAbsorb = false;

    // 해당쉴드가 깨질때 콜되는 스킬
    private int iDestroy_CallSkillID = 0;
	public bool bEndTimeflag = false;
	public float fEndTime = 0.0f;

    // 쉴드가 캐릭터에게 이펙트를 컨트롤하도록 한다.
    public enum ShieldType
    {
        None = -1,
        BaseShield = 0,
        SpecialShield = 1 // 특수 스킬 이펙트류
    }

	// Use this for initialization
	void Awake ()
	{
		SetActive (false);
	}

	private void Init_BaseShield()
	{
		// Clears any earlier shield and its effect before new HP is set, so a new base shield
		// replaces rather than stacks.
		SetActive (true); 

        // 아직 디액티브처리를 하지않은 전쉴드가 있다면 끄고온다.
        if(ShieldHP > 0)
        {
            defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);
		}

		ShieldHP = 0;
		bDamageAbsorb = false;

        iDestroy_CallSkillID = 0;
	}

	private void Init_SpecialShield()
	{
		cachingGO.SetActive (true);

		bUseSpecialShield = true;    
        
        // 아직 디액티브처리를 하지않은 전쉴드가 있다면 끄고온다.
        if(ShieldHP > 0)
        {
            defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);
		}
	}

    public void AddDefensiveHP(int iType, int hp, Char Target_, bool bDamageAbsorb_, int iDestroy_CallSkillID_)
    {
        this.defensiveMatrixChar = Target_;	// 연결

        if (iType == (int)ShieldType.BaseShield)
		{
            Add_BaseShield(hp, bDamageAbsorb_, iDestroy_CallSkillID_);

            // 이펙트 컨트롤 우선순위 변경
            Target_.eProtectLevel = Char.PROTECT_LEVEL.DAMAGE;
        }
        else
		{
            Add_SpecialShield();

            // 이펙트 컨트롤 우선순위 변경
            Target_.eProtectLevel = Char.PROTECT_LEVEL.DEBUFF;
		}
    }

	private void Add_BaseShield(int hp, bool bDamageAbsorb_, int iDestroy_CallSkillID_)
    {
		Init_BaseShield();

        ShieldHP = hp;
        ShieldHPMax = hp;
        defensiveMatrixChar.HUD_SetSheildValue(ShieldHP, ShieldHPMax);
        bDamageAbsorb = bDamageAbsorb_;

        // 파괴될때 실행되는 스킬 아이디.
        iDestroy_CallSkillID = iDestroy_CallSkillID_;

		// 특수이펙트 중일때는 Turn On 하지 않는다.
		if(!bUseSpecialShield)
			defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Shield);
    }

	private void Add_SpecialShield()
	{
		// Only one special shield at a time; a second add is ignored.
		if (bUseSpecialShield)
			return;

		Init_SpecialShield();
		
        // 전체 쉴드와 특수 이펙트의 경우에 전체쉴드 끄기
        if(ShieldHP > 0)
		{
            defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);
		}

        defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Special_Shield);
    }

	/// <summary>
	/// After the special effect ends, a base shield with HP left shows its effect again; otherwise
	/// the object is destroyed.
	/// </summary>
	private void End_SpecialShield()
	{
		// 특수이펙트 종료
		bUseSpecialShield = false;
		defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Special_Shield);

        // 래핑되는 특수 이펙트의 경우에 한해서
        // 쉴드의 종료 타이밍이 도달하였을시 그 남아있던 쉴드의 이펙트에 한해서만 보여주게 한다.
        if(ShieldHP > 0)
		{
            defensiveMatrixChar.BaseEffect_SetActive(CharEffectLinker.E_BASE_EFFECT.Shield);
		}
        else
        {
            // 둘다 끝나면 밀어버린다.
            Destroy(cachingGO);
        }
	}

    /// <summary>
    /// damage is negative here. Returns true only when a special shield took the hit and damage was
    /// zeroed; base shield hits return false.
    /// </summary>
    public bool SetDamage(ref int damage, bool bBaseAttack)
    {
		// 특수 이펙트의 경우 한 방 밥이라서 무조건 데미지 받으면 없어짐.
		if (!bBaseAttack && bUseSpecialShield)
		{
			End_SpecialShield();
			damage = 0;
			return true;
		}

		if (ShieldHP <= 0)
			return false;

        // Adds negative damage, e.g. shield 50 with damage -80 leaves -30, and that overflow is
        // passed back to the caller as the damage.
        ShieldHP += damage;

        if (ShieldHP <= 0)
        {
            damage = ShieldHP;
            SetInActive();
        }
        else
        {
            defensiveMatrixChar.HUD_SetSheildValue(ShieldHP, ShieldHPMax);
        }
		
		if (bDamageAbsorb)
		{
			// Heals by the damage amount; when the shield breaks this is only the overflow.
			defensiveMatrixChar.HP_Recovery(Mathf.Abs(damage), 0);
		}

		return false;
    }

	/// <summary>
	/// The destroy skill fires on every call with the flag set, even when HP remains; the object is
	/// destroyed only once HP is zero and no special shield remains.
	/// </summary>
	public void SetInActive(bool bCheck_CallSkillID = true)
	{
        if (ShieldHP <= 0)
        {
            ShieldHP = 0;
            defensiveMatrixChar.BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);
            defensiveMatrixChar.HUD_HideSheild();
        }

        // 쉴드가 다 될경우에 파괴시 스킬 확인하여 발동한다.
        if (bCheck_CallSkillID)
        {
            if (iDestroy_CallSkillID > 0)
            {
                SkillManager.instance.CreateSkillCustom(defensiveMatrixChar.cachingGO, iDestroy_CallSkillID, null, null, null);
            }
        }

        if (ShieldHP <= 0)
        {
            if(bUseSpecialShield == true)
            {
                // 특수이펙트의 쉴드는 이미 다 되었기 때문에 남아있는 특수이펙트가 없어질떄까지 기다린다.
            }
            else
            {
                Destroy(cachingGO);
            }
        }
	}

    void Update()
    {
		// The timer is frozen while skill pause time applies to the shielded character.
		if (SkillManager.instance.IsNeedSkillPauseTime(defensiveMatrixChar))
			return;

		if (bEndTimeflag) {
			fEndTime -= Time.deltaTime;

			if (fEndTime <= 0) {
				fEndTime = 0;
				bEndTimeflag = false;
				ShieldHP = 0;
				SetInActive ();
			}
		}
    }

	public void SetDefense_TimeInfo(bool _bEndTime, float _fEndTime)
	{
		Debug.Log ("SetDefense_TimeInfo");
		bEndTimeflag = _bEndTime;
		fEndTime = _fEndTime;
	}
}
