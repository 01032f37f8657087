/*
 * Shows the property tab's tooltip for one skill: its name, its icon in colour or greyed, and a
 * required-enhancement line. The base class calls onInit once to create the texture wrapper and
 * onOpen each time the tooltip opens for a skill. The enhancement line is left empty when the
 * skill is already opened or has no requirement.
 */
using UnityEngine;

public class UI_Unit_SkillTooltip : UI_Unit_SkillTooltipBase
{
    [SerializeField]
    private UITexture   Tex_Skill;
    [SerializeField]
    private UILabel     Label_Name;
    [SerializeField]
    private UILabel     Label_NeedEnhance;

    private UITextureColorScaled    _uiTexSkill;

    protected override void onInit()
    {
		_uiTexSkill = new UITextureColorScaled(Tex_Skill);
    }

    protected override void OnDestroy()
    {
        Tex_Skill = null;
        Label_Name = null;
        Label_NeedEnhance = null;

        UITextureColorScaled.CleanUp(ref _uiTexSkill);
        base.OnDestroy();
    }

    protected override void onOpen(UI_Unit_CardInfoData.SkillData skillData)
    {
		bool bOpened = skillData.bSkillOpened;
		// For a skill that is not opened and needs enhancement 2, the requirement text is
		// formatted with 2; an opened skill or one with a requirement of 0 shows nothing.
		if (bOpened || skillData.byNeedEnhance == 0)
            Label_NeedEnhance.text = string.Empty;
        else
            Label_NeedEnhance.text = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Unit27"), skillData.byNeedEnhance);

        Label_Name.text = skillData.strSkillName;
		_uiTexSkill.SetSkillIcon(skillData.strIconName);
		// The icon is greyed until the skill is opened.
		_uiTexSkill.SetActiveColored(bOpened);
    }
}
