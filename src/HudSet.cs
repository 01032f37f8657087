/*
 * Bundles one character's HUD: an HP bar child and a DamageText component, plus a skill tooltip
 * and a battle-cry target state borrowed from HudMgr when needed. Use links the set to a
 * character. Each frame, Update moves it to that character's UI position. Once the follower is
 * cleared, the set hands itself back through HudMgr.UngetHudSet. Deactivating the set returns any
 * borrowed tooltip and battle-cry state.
 */
using System;
using UnityEngine;

public class HudSet : CachingMonoBehaviour
{
	Hud_HpBar _hpBar;
	Hud_SkillTooltip _skillTooltip;
	DamageText _damageText;
	Hud_BattleCryTargetState _battleCryState;

	/// <summary>
	/// Null means the set is free, and Update then returns it to the pool.
	/// </summary>
	ICharObj _followCharObj;
	public  Char FollowChar { get { return _followCharObj as Char; } }

	/// <summary>
	/// The set is created inactive, and HudSetReusableMgr.Get activates it through Use.
	/// </summary>
	public static HudSet Create(GameObject goParent, GameObject prefabHpBar)
	{
		HudSet instHudSet = null;

		GameObject go = NGUITools.AddChild(goParent);
		go.name = "HudSet";
		instHudSet = go.AddComponent<HudSet>();
		instHudSet.init(prefabHpBar);
		go.SetActive(false);
		
		return instHudSet;
	}

	void init(GameObject prefabHpBar)
	{
		_hpBar      = HudInstT<Hud_HpBar>.CreateInst(this.cachingGO, prefabHpBar);
		_damageText = this.cachingGO.AddComponent<DamageText>();
	}
	
	protected override void OnDestroy ()
	{
		_followCharObj = null;
		_hpBar      = null;
		_damageText = null;

		_skillTooltip = null;

		_battleCryState = null;

		base.OnDestroy ();
	}
	
	public override void SetActive (bool bActive)
	{
		if(!bActive)
		{
			skillTooltipUnget();
			battleCryStateUnget();
		}

		base.SetActive (bActive);
	}

	public void Use(ICharObj charObj)
	{
		this.SetActive(true);

		_followCharObj = charObj;

		// The HP bar and damage text are linked only when the follower is a Char. Any other
		// ICharObj still drives the position.
		Char target = charObj as Char;
		if(target != null)
		{
			if(_hpBar != null)
			{
				_hpBar.LinkToChar(target);
			}
			
			if(_damageText != null)
			{
				_damageText.LinkToChar(target);
			}
		}
	}
	
	/// <summary>
	/// Clearing the follower stops the positioning in Update. The battle-cry state is released
	/// before the set is deactivated.
	/// </summary>
	public void Unuse()
	{
		_followCharObj = null;

		_skillTooltip = null;
		
		if(_damageText != null)
		{
			_damageText.Clear();
		}

		battleCryStateUnget();

		this.SetActive(false);
	}
	

	/// <summary>
	/// Runs only while the set is active. Without a follower, the set returns itself through
	/// HudMgr, which calls Unuse and then pools it.
	/// </summary>
	void Update()
	{
		if(_followCharObj == null)
		{
			HudMgr.UngetHudSet(this);
			return;
		}

		_followCharObj.CalcPosUI(cachingTR);
	}

	/// <summary>
	/// Both callbacks call the held tooltip's ShowSkillTooltip, if a tooltip is held.
	/// </summary>
	public void OnCineBattleCryEfxFinish()
	{
		ShowSkillTooltip();
	}
	
	public void OnSkillPauseFinish()
	{
		ShowSkillTooltip();
	}

	void ShowSkillTooltip()
	{
		if(_skillTooltip != null)
		{
			_skillTooltip.ShowSkillTooltip();
		}
	}

	public void ShowHpBar(bool bShow)
	{
		if(_hpBar != null)
		{
			_hpBar.SetActive(bShow);
		}
	}

	public void SetHP(float currHP, float maxHP)
	{
		if(_hpBar != null)
		{
			_hpBar.SetHP(currHP, maxHP);
		}
	}

	public void HideSheild()
	{
		if(_hpBar != null)
		{
			_hpBar.HideSheild();
		}
	}

	public void SetSheildValue(float currVal, float maxVal)
	{
		if(_hpBar != null)
		{
			_hpBar.SetSheildValue(currVal, maxVal);
		}
	}

	public void SetDebugText(string str)
	{
		if(_hpBar != null)
		{
			_hpBar.SetDebugLabel(str);
		}
	}

	/// <summary>
	/// A null skillData releases the held state. Otherwise a state is borrowed on first use and
	/// attached to this set's transform.
	/// </summary>
	public void SetBattleCryTarget(Info_Skill.Master_Skill skillData, int nSkillType)
	{
		if(skillData != null)
		{
			if(_battleCryState == null)
			{
				_battleCryState = HudMgr.GetBattleCryTargetState();
			}

			if(_battleCryState != null)
			{
				_battleCryState.SetBattleCryTarget(cachingTR, skillData, nSkillType);
			}
		}
		else
		{
			battleCryStateUnget();
		}
	}

	/// <summary>
	/// Returns true while a battle-cry state is held, so the result follows the most recent
	/// SetBattleCryTarget call.
	/// </summary>
	public bool IsBattleCryTarget()
	{
		return _battleCryState != null;
	}
	
	void battleCryStateUnget()
	{
		if(_battleCryState != null)
		{
			HudMgr.UngetBattleCryTargetState(_battleCryState);

			_battleCryState = null;
		}
	}

	public void SetRecoveryHPText(int iHP)
	{
		if(_damageText != null)
		{
			_damageText.SetRecoveryHPText(iHP);
		}
	}

	public void AddDamageText(int damage)
	{
		if(_damageText != null)
		{
			_damageText.AddDamageText(damage);
		}
	}
	
	public void DelDamageText(int damage)
	{
		if(_damageText != null)
		{
			_damageText.DelDamageText(damage);
		}
	}
	
	public void SetDamageText(int damage, bool bCritical)
	{
		if(_damageText != null)
		{
			_damageText.SetDamageText(damage, bCritical);
		}
	}

	public void SetHealText(int iHP)
	{
		if(_damageText != null)
		{
			_damageText.SetHealText(iHP);
		}
	}

	public void SetVariationMPText(int iMP)
	{
		if(_damageText != null)
		{
			_damageText.SetVariationMPText(iMP);
		}
	}

	public void SetMissText(string text, bool bPlayer)
	{
		if(_damageText != null)
		{
			_damageText.SetDamageMissText(text, bPlayer);
		}
	}
	
	public void SetVariationStateText(string text, bool bBuff)
	{
		if(_damageText != null)
		{
			_damageText.SetVariationStateText(text, bBuff);
		}
	}
	
	public void SetBattleEndText(int ivalue, bool bPlayer)
	{
		if(_damageText != null)
		{
			_damageText.SetBattleEndText(ivalue, bPlayer);
		}
	}

	public void SetGoldText(int ivalue)
	{
		if(_damageText != null)
		{
			_damageText.SetGoldText(ivalue);
		}
	}

	public void SetAbilitySkillText(string idString)
	{
		if(_damageText != null)
		{
			_damageText.SetAbilitySkillText(idString);
		}
	}

	/// <summary>
	/// An unknown skill id returns without borrowing a tooltip. While a cinematic battle cry plays,
	/// bSetPlayDone is false, and OnCineBattleCryEfxFinish later calls the held tooltip's
	/// ShowSkillTooltip.
	/// </summary>
	public void ShowSkillTooltip(int skillPID)
	{
		Info_Skill.Master_Skill data;
		if(!MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out data))
		{
			return;
		}

		if(_skillTooltip == null)
		{
			_skillTooltip = HudMgr.GetSkillTooltip();
		}

		if(_skillTooltip != null)
		{
			bool bSetPlayDone = !CineBattleCryEfxMgr.IsCineBattleCryPlaying();

			_skillTooltip.SetSkillTooltip(this, data, bSetPlayDone);
		}

	}

	/// <summary>
	/// Only the reference is dropped here; HudMgr.UngetSkillTooltip is not called.
	/// </summary>
	public void OnSkillTooltipPlayDone()
	{
		_skillTooltip = null;
	}

	void skillTooltipUnget()
	{
		if(_skillTooltip != null)
		{
			HudMgr.UngetSkillTooltip(_skillTooltip);
			
			_skillTooltip = null;
		}
	}
}
