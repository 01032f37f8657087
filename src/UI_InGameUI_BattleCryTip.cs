/*
 * Shows a timed tooltip with a character icon, skill icon, skill name and description. Each
 * ShowTooltip call fills these widgets, activates the object and restarts a countdown, after which
 * CloseTooltip hides it.
 */
using UnityEngine;

//---------------------------------------------------------------
public class UI_InGameUI_BattleCryTip : CachingMonoBehaviour
{
    [SerializeField] private UITexture Tex_Char;
    
    [SerializeField] private UITexture Tex_Skill;
    [SerializeField] private UILabel   Label_SkillName;
    [SerializeField] private UILabel   Label_SkillDesc;

    [SerializeField] private float _visibleTime = 2f;
    
    //-----------------------------------------------------------
    protected override void OnDestroy()
    {
        Tex_Char = null;
        Tex_Skill = null;
        Label_SkillName = null;
        Label_SkillDesc = null;

        base.OnDestroy();
    }

    public void ShowTooltip(ICharObj charObj, Info_Skill.Master_Skill infoSkill)
    {
        IconUtil.SetCharIcon(Tex_Char, charObj.GetPID());
        IconUtil.SetSkillIcon(Tex_Skill, infoSkill.iPID);

        Label_SkillName.text = infoSkill.GetSkillName();
        Label_SkillDesc.text = infoSkill.GetSkillDesc();

        SetActive(true);

        // Clearing the pending close lets a second call within the visible time restart the timer,
        // so the earlier close cannot hide the new tooltip early.
        CancelInvoke();
        Invoke("CloseTooltip", _visibleTime);
    }

    public void CloseTooltip()
    {
        SetActive(false);
    }
}
