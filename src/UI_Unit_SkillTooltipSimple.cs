/*
 * Skill tooltip that calls startCheckAnyInput each time it finishes opening.
 */
using UnityEngine;

public class UI_Unit_SkillTooltipSimple : UI_Unit_SkillTooltipBase
{
	protected override void onOpen(UI_Unit_CardInfoData.SkillData skillData)
	{
		startCheckAnyInput();
	}
}
