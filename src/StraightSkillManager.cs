/*
 * Fires a character's skill after a delay counted in physics steps. A singleton keeps one delayed
 * unit per character GameObject and lets each unit count down on every FixedUpdate. A unit reports
 * false once it has cast its skill through SkillManager, or when its character is missing or
 * inactive, and the manager then drops it. While the character is in skill pause, the unit keeps
 * its remaining time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StraightSkillUnit
{
    public Char useChar;
    public float fStraightTime;
    public int iSkillNum;

    public StraightSkillUnit(Char useChar_, float fStraightTime_, int iSkillNum_)
    {
        useChar = useChar_;
        fStraightTime = fStraightTime_;
        iSkillNum = iSkillNum_;
    }

    ~StraightSkillUnit()
    {
        useChar = null;
        fStraightTime = 0;
        iSkillNum = 0;
    }

    /// <summary>
    /// Returns false when the unit should be dropped: no character, inactive character, or the
    /// skill has fired. Returns true while skill pause time is needed, so a paused unit is
    /// held rather than removed.
    /// </summary>
    public bool FixedUpdatePlay()
    {
        Char chTemp = useChar;

        if (chTemp == null)
            return false;

        if (!useChar.activeSelf)
            return false;

        if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(chTemp))
            return true;

        // Inside FixedUpdate, Time.deltaTime is the fixed step. With a 0.02 step, a delay of 0.05
        // becomes 0.03, then 0.01, then -0.01, and the skill is cast on the third step.
        fStraightTime -= Time.deltaTime;

        if (fStraightTime <= 0.0f)
        {
            MonoSingleton<SkillManager>.instance.CreateSkillCustom(chTemp, iSkillNum);
            return false;
        }

        return true;
    }
}

public class StraightSkillManager : MonoSingleton<StraightSkillManager>
{
    
    #region MemberVariables
    Dictionary<GameObject, StraightSkillUnit> dicStraightSkillUnit = new Dictionary<GameObject, StraightSkillUnit>();
    List<GameObject> listKeyGameObject = new List<GameObject>();
    #endregion // MemberVariables

    #region Method_Public
    protected override void Awake()
    {        
        base.Awake();
        dicStraightSkillUnit.Clear();
        listKeyGameObject.Clear();        
    }

    public void AddStraightSkillUnit(StraightSkillUnit unit)
    {
        // Stores a fresh copy keyed by the character's cachingGO. Dictionary.Add throws if that
        // character already has a pending unit.
        dicStraightSkillUnit.Add(unit.useChar.cachingGO, new StraightSkillUnit(unit.useChar, unit.fStraightTime, unit.iSkillNum));
    }

    public void DelStraightSkillUnit(GameObject useChar_)
    {
        if (dicStraightSkillUnit.ContainsKey(useChar_))
            dicStraightSkillUnit.Remove(useChar_);
    }
    #endregion // Method_Public

    #region Method_Private
    void FixedUpdate()
    {
        // Finished keys are collected first and removed after the loop, because removing from the
        // dictionary while enumerating it throws.
        foreach(KeyValuePair< GameObject, StraightSkillUnit> unitPair in dicStraightSkillUnit)
        {
            if(!unitPair.Value.FixedUpdatePlay())
            {
                listKeyGameObject.Add(unitPair.Key);
            }
        }

        // Walking backwards lets RemoveAt shrink the list without skipping entries, and it leaves
        // the list empty for the next step.
        for(int i = listKeyGameObject.Count - 1; i >= 0; --i)
        {
            dicStraightSkillUnit.Remove(listKeyGameObject[i]);
            listKeyGameObject.RemoveAt(i);
        }
    }      

    protected override void OnDestroy()
    {
        dicStraightSkillUnit = null;
        listKeyGameObject = null;

        base.OnDestroy();
    }
    #endregion // Method_Private
}
