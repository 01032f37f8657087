using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스킬 오브젝트 동시사용을 막기 위한 정적 매니저
/// 기존엔 내부 변수를 이용해 스킬 오브젝트 UID를 기억하던 방식을 사용
/// 현재 : 내부 변수를 지워 제거하고 이 매니저를 이용한 처리로 변경.
/// 기존 사용 방식 유지
/// 
/// UID에 따른 방식과 스킬 타입을 비교해 처리하던 기존 방식을 보완해 UID가 정상 처리되지 않을 경우를 파악한 개선
/// </summary>
public class SkillStaticManager:MonoSingleton<SkillStaticManager>
{
    private Dictionary<GameObject, List<int>> dicStaticSkill = new Dictionary<GameObject, List<int>>();

    public override void Load()
    {
        // Does not call base.Load, unlike SkillObjectPauseManager.
        dicStaticSkill.Clear();
    }

    /// <summary>
    /// 스킬 사용자 holder의 자식의 cast로 넘어오고, 스킬은 PID로 넘어옴
    /// </summary>
    public bool IsUseStaticSkill(GameObject useGO, int skillPID)
    {        
        if (dicStaticSkill.ContainsKey(useGO))
        {
            List<int> lstSkill = dicStaticSkill[useGO];

            if (lstSkill.Contains(skillPID))
            {
                return true;
            }
            else
            { 
                return false; 
            }
        }

        return false;
    }

    /// <summary>
    /// 스킬 사용자 holder의 자식의 cast로 넘어오고, 스킬은 PID로 넘어옴
    /// </summary>
    public bool AddListStaticSkill(Char useChar, int skillPID)
    {
        //이전에 사용했는지 체크

        bool bRet = IsUseStaticSkill(useChar.cachingGO, skillPID);
        if (true == bRet)
        {          
            return false;
        }
        
        if (!dicStaticSkill.ContainsKey(useChar.cachingGO))
        {
            dicStaticSkill.Add(useChar.cachingGO, new List<int>());
        }

        dicStaticSkill[useChar.cachingGO].Add(skillPID);

        return true;
    }

    /// <summary>
    /// 스킬 사용자 holder의 자식의 cast로 넘어오고, 스킬은 PID로 넘어옴
    /// </summary>
    public bool DelListStaticSkill(GameObject useGO, int skillPID)
    {        
        if (!dicStaticSkill.ContainsKey(useGO))
        {
            return false;
        }

        if (dicStaticSkill[useGO].Contains(skillPID))
        {
            dicStaticSkill[useGO].Remove(skillPID);

            // An empty list removes its object's key, so ContainsKey means at least one recorded
            // skill.
            if (0 >= dicStaticSkill[useGO].Count)
            {
                dicStaticSkill.Remove(useGO);
            }

            return true;
        }

        return false;
    }

    protected override void OnDestroy()
    {
        dicStaticSkill.Clear();
        dicStaticSkill = null;

        base.OnDestroy();
    }
}
