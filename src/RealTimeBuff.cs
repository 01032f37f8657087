/*
 * Timed buff attached to a character. StartTime binds it to its parent. With a tick time and both
 * objects active, it starts TickTime. Otherwise it applies the HP amount from status slot 3 and
 * the gauge amount from slot 20 once. Each tick applies the HP change plus the status array, or
 * one randomly chosen entry, and raises bBuffState. Update consumes that flag and starts release
 * coroutines, which undo the status after iSkillEndCycle seconds. EndTimeCheck counts down
 * fEndTime and calls EndTime, which stops ticking and tells the parent. Every timer pauses while
 * SkillManager.bBtnSkill is true.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RealTimeBuff : CachingMonoBehaviour
{
    /// <summary>
    /// Slot number passed back to Parent.EndBuff so the parent knows which buff ended.
    /// </summary>
    public int Index = 0;
    public Char Parent;
    public Char castChar;
    public int iSkillIndex = 0;
    public int iBuffNum = 0;
    /// <summary>
    /// Indexed by status slot. Slot 3 is read as an HP change and slot 20 as a skill gauge amount,
    /// each as a fraction of the maximum plus a flat value.
    /// </summary>
    public Info_Skill.sValue[] sStatus;
    public int iBuffCount = 0;
    public Info_Skill.sBuffValue[] sBuffInfo;
    /// <summary>
    /// Remaining time counted down by EndTimeCheck, starting from fEndTime.
    /// </summary>
    public float checkEndTime = 0.0f;
    public float fEndTime = 0.0f;
    public float fTickTime = 0.0f;
    /// <summary>
    /// Cleared by StartTime; EndTime sets it again, which ends the TickTime loop and stops Update
    /// from scheduling releases for ticks.
    /// </summary>
    public bool bBuffEnd = true;
    public byte iBuffType = 0;
    public bool bBuff = false;
    public CharColors.DAMAGE_COLOR eDamageColor = CharColors.DAMAGE_COLOR.NONE;
    public int iSkillEndCycle = 0;
    /// <summary>
    /// Value 1 switches each tick to applying one random entry of lstBuff_Value instead of the full
    /// sStatus.
    /// </summary>
    public int iBuffStatus_Random_Apply = 0;
    public int iRandomBuff_SelectIndex = 0;
    //  버프 스킬num 저장용.
    public List<int> listAddSkill_Index = new List<int>();
    public int iBuffDontControlState = 0;
    /// <summary>
    /// Raised by each tick and cleared by Update when it starts the release coroutines for that
    /// tick.
    /// </summary>
    public bool bBuffState = false;
    public Info_Skill.sValue sSkillLevel_AddStatus;
    public List<Buff_Value_Info> lstBuff_Value = new List<Buff_Value_Info>();
    public float fChangeSpriteScale = 1.0f;
    public bool bHavePhysicImmunityFlag = false;
    public bool bHaveMagicImmunityFlag = false;
    public int iEndBuff_CallSkill_PID = -1;

    public void StartTime(Char parent, int index)
    {
        Parent = parent;
        Index = index;
        bBuffEnd = false;
		// Ticking needs a positive tick time and both objects active, since Unity cannot start a
		// coroutine on an inactive object.
		if (fTickTime > 0 && parent.gameObject.activeSelf == true && cachingGO.activeSelf == true)
        {
            StartCoroutine("TickTime");
        }
        else
		{
				// Applied once instead of per tick: MaxHP 1000, fValPer 0.1, nValPlus 5 gives 105.
				// Convert.ToInt32 rounds to the nearest integer.
				int hp = System.Convert.ToInt32(Parent.MaxHP * sStatus[3].fValPer + sStatus[3].nValPlus);
				if (hp != 0)
				{
					Parent.SetDamage(iSkillIndex, Info_Skill.eDAMAGE_STYLE.PHYSIC, hp, false, null, CharColors.DAMAGE_COLOR.NONE);
					// Computed after SetDamage has run; the buff text appears only when that sum
					// exceeds MaxHP.
					int addHp = Parent.GetHP() + hp;
					if (addHp > Parent.MaxHP)
					{
						Parent.Show_Buff_Text(3, hp);
					}
				}
				// The gauge amount from slot 20 is computed the same way, but only a positive
				// amount is added.
				int mp = System.Convert.ToInt32(Parent.MaxMP * sStatus[20].fValPer + sStatus[20].nValPlus);
				if (mp > 0)
				{
					Parent.AddSkillUseNeedGauge(mp);
				}
        }

        // With fEndTime 0 or less no countdown starts, so the buff ends only when EndTime is
        // called.
        if (fEndTime > 0 && parent.gameObject.activeSelf == true && cachingGO.activeSelf == true)
        {
            StartCoroutine("EndTimeCheck");
        }
    }

    IEnumerator TickTime()
    {
        int index = 3;
        int iHP_Value = 0;
            // The per-tick HP amount is fixed when ticking starts, so later changes to MaxHP do
            // not change it.
            iHP_Value = Convert.ToInt32(Parent.MaxHP * sStatus[index].fValPer + sStatus[index].nValPlus);

        float fCurrentTickTime = fTickTime;
        while (bBuffEnd == false)
        {
            // While the skill button flag or ignore-damage is set, the tick timer is frozen and
            // the frame is skipped.
            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            {
                yield return new WaitForEndOfFrame();
                continue;
            }
			if ( MonoSingleton<CharManager>.instance.Check_IgnoreDamage() == true )
			{
				yield return new WaitForEndOfFrame();
				continue;
			}
            Parent.eDamageColor = eDamageColor;

			if (iBuffStatus_Random_Apply != 1)
			{
				if (listAddSkill_Index.Count > 0)
				{
					CheckBuffSkill();
				}
			}

            fCurrentTickTime -= Time.deltaTime;
            // On a tick the loop yields after applying, so time is taken off once per frame.
            if (fCurrentTickTime <= 0)
            {
                // The counter resets to the full tick time and any overshoot below zero is
                // dropped. With fTickTime 1 at 60 fps, each tick comes after about 60 frames,
                // landing slightly late rather than early.
                fCurrentTickTime = fTickTime;
                bBuffState = true;

                if (iBuffStatus_Random_Apply == 1)
                {
					// Random.Range with ints excludes the upper bound, so any index 0 to Count-1
					// can be chosen; lstBuff_Value must not be empty.
					iRandomBuff_SelectIndex = UnityEngine.Random.Range(0, lstBuff_Value.Count);
					// Only the chosen slot is filled, so Set_BuffStatus applies that single status
					// and leaves the other 23 at default.
					Info_Skill.sValue[] sTempStatus = new Info_Skill.sValue[24];

					Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];
					if (sBuffValueInfo.iBufforSkill == 1)
					{
						sTempStatus[sBuffValueInfo.iBuffSkillIndex] = sBuffValueInfo.BuffValue;
						Parent.Set_BuffStatus(castChar, iSkillIndex, sTempStatus, true);
					}
					else
					{
						Add_RandomBuff_Skill();
					}
                }
                else
                {
                    // A negative amount goes to HP_Decrease and a positive one to HP_Recovery;
                    // zero skips both, but the status array is applied either way.
                    if (iHP_Value < 0)
                    {
                        Parent.HP_Decrease(iHP_Value, false, false, false, 0);
                    }
                    else if (iHP_Value > 0)
                    {
                        Parent.HP_Recovery(iHP_Value, 0);
                    }
                    Parent.Set_BuffStatus(castChar, iSkillIndex, sStatus, true);
                }
                // Stops ticking if applying the tick deactivated this object.
                if (cachingGO.activeSelf == false) break;
                yield return new WaitForEndOfFrame();
            }
            else
            {
                yield return new WaitForEndOfFrame();
            }
        }
    }

    public void CheckBuffSkill()
    {
        // Skill indexes of 0 or less are skipped; the rest are checked against the parent's tribe
        // and job class, where NONE on the skill matches any character.
        foreach (int iTempSkillIndex in listAddSkill_Index)
        {
            if (iTempSkillIndex > 0)
            {
                Info_Skill.Master_Skill tmpSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iTempSkillIndex);

                if (tmpSkill.TargetCharType.TribeType != Info_Char.E_TRIBE.NONE)
                {
                    if (tmpSkill.TargetCharType.TribeType != Parent.Info.TribeType)
                    {
                        continue;
                    }
                }

                if (tmpSkill.TargetCharType.JobClassType != Info_Char.E_JOB_CLASS.NONE)
                {
                    if (tmpSkill.TargetCharType.JobClassType != Parent.Info.JobClassType)
                    {
                        continue;
                    }
                }
            }
        }
    }

    IEnumerator EndTimeCheck()
    {
        // Starts from the full duration each time the coroutine is started.
        checkEndTime = fEndTime;
        while (true)
        {
            yield return new WaitForEndOfFrame();

            // The continue comes after the yield, so the countdown freezes for every frame the
            // skill button flag is set.
            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            {
                continue;
            }

            checkEndTime -= Time.deltaTime;
            if (checkEndTime <= 0)
            {
                EndTime();
                yield break;
            }
        }
    }

    public void OnDisable()
    {
    }

    /// <summary>
    /// The flag is set before stopping so the tick loop also exits on its own check. StopCoroutine
    /// by name works because TickTime was started by the same string.
    /// </summary>
    public void EndTime()
    {
        bBuffEnd = true;
        StopCoroutine("TickTime");
        Parent.EndBuff(Index);
    }

    void Update()
    {
        // Runs while a release cycle is set or ticking is live. Each raised flag is consumed once,
        // so every tick schedules its own release.
        if (iSkillEndCycle > 0 || (fTickTime > 0 && bBuffEnd == false))
        {
            if (bBuffState == true)
            {
                bBuffState = false;
                if (iSkillEndCycle > 0)
                {
                    // The first release coroutine starts only for a positive cycle; the second
                    // starts regardless but exits at once when the cycle is 0 or less.
                    StartCoroutine("Release_BuffStateCheck", iSkillEndCycle);
                }
                StartCoroutine("Release_BuffState2Check", iSkillEndCycle);
            }
        }
    }

    IEnumerator Release_BuffStateCheck(int endCycle)
    {
        // The cycle counts whole seconds of unpaused frame time; endCycle 3 releases about three
        // seconds after the tick.
        float fEndCycleTime = (float)endCycle;
        if (fEndCycleTime <= 0) yield break;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            {
                continue;
            }

            fEndCycleTime -= Time.deltaTime;
            if (fEndCycleTime <= 0)
            {
                Release_BuffState();
                yield break;
            }
        }
    }

    IEnumerator Release_BuffState2Check(int endCycle)
    {
        float fEndCycleTime = (float)endCycle;
        if (fEndCycleTime <= 0) yield break;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.bBtnSkill == true)
            {
                continue;
            }
                        
            fEndCycleTime -= Time.deltaTime;
            if (fEndCycleTime <= 0)
            {
                Release_BuffState2();
                yield break;
            }
        }
    }

    /// <summary>
    /// Only a non-random buff asks the parent to end it, passing false as the second argument.
    /// </summary>
    void Release_BuffState()
    {
        if (iBuffStatus_Random_Apply != 1)
        {
            Parent.EndBuff(Index, false);
        }
    }

    /// <summary>
    /// Undoes what a tick applied by calling Set_BuffStatus with false. It uses the same
    /// single-slot array for the random mode, or the full sStatus otherwise.
    /// </summary>
    void Release_BuffState2()
    {
        if (iBuffStatus_Random_Apply == 1)
        {
			Info_Skill.sValue[] sTempStatus = new Info_Skill.sValue[24];

			Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];
            if (sBuffValueInfo.iBufforSkill == 1)
            {
				sTempStatus[sBuffValueInfo.iBuffSkillIndex] = sBuffValueInfo.BuffValue;
				Parent.Set_BuffStatus(castChar, iSkillIndex, sTempStatus, false);
			}
        }
        else
        {
            Parent.Set_BuffStatus(castChar, iSkillIndex, sStatus, false);
        }
    }

	public void Add_RandomBuff_Skill()
	{
		if (Parent.gameObject == null) return;

		Buff_Value_Info sBuffValueInfo = lstBuff_Value[iRandomBuff_SelectIndex];
		// The chosen entry's skill is filtered by target tribe and job class the same way
		// CheckBuffSkill filters its list.
		Info_Skill.Master_Skill tmpSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(sBuffValueInfo.iBuffSkillIndex);
		if (tmpSkill.TargetCharType.TribeType != Info_Char.E_TRIBE.NONE)
		{
			if (tmpSkill.TargetCharType.TribeType != Parent.Info.TribeType) return;
		}
		
		if (tmpSkill.TargetCharType.JobClassType != Info_Char.E_JOB_CLASS.NONE)
		{
			if (tmpSkill.TargetCharType.JobClassType != Parent.Info.JobClassType) return;
		}
	}
}
