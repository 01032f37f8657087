/*
 * Scroll cell for one raid boss skill. The icon is always set from the skill PID, and the
 * description label is filled from the skill data or cleared when the lookup fails.
 */
using UnityEngine;

public class UI_Raid_SkillIcon : UIScrollCell
{
    [SerializeField]
    private UITexture Tex_Skill     = null;

    [SerializeField]
    private UILabel   Label_BossSkill = null;

    public void SetSkillIcon(int iSkillPId)
    {
        IconUtil.SetSkillIcon(Tex_Skill, iSkillPId);
        Info_Skill.Master_Skill sData;
        if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillPId, out sData) == true)
        {
            Label_BossSkill.text = sData.GetSkillDesc();
        }
        else
        {
            Label_BossSkill.text = string.Empty;
        }
    }
}
