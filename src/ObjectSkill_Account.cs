/*
 * Builds one skill object on this object for each skill ID and keeps the objects in the same
 * order. UseSkill fires the skill at a list position, but only while that skill's object is
 * active.
 */
using UnityEngine;
using System.Collections.Generic;


public class ObjectSkill_Account : MonoBehaviour
{
	public List<Skill_Base> SkillBaseData = new List<Skill_Base>();

	public void Init(List<int> skillIDList)
	{
		// Destroys any skills from an earlier Init so they do not pile up.
		ClearSkillBaseData();

        Info_Skill.Master_Skill skillInfo = null;
        for (int i = 0; i < skillIDList.Count; ++i)
        {
            skillInfo = Info_Manager.instance.Skill.GetSkillData(skillIDList[i]);
            SkillBaseData.Add(SkillManager.instance.Add_Skill_Object(gameObject, 1,0, skillInfo, gameObject)); 
        }
    }

	public void UseSkill(int index)
	{
		// The index refers to a position in the list given to Init. An index outside that range
		// throws.
		Skill_Base skillBase = SkillBaseData[index];
		if(skillBase.gameObject.activeInHierarchy)
		{
			skillBase.CreateSkill();
		}
	}

	void OnDestroy()
	{
		SkillBaseData = null;
	}

	void ClearSkillBaseData()
	{
		for( int iLoop=0; iLoop<SkillBaseData.Count; ++iLoop )
		{
			Destroy( SkillBaseData[iLoop] );
		}
		SkillBaseData.Clear();
	}
}
