/// <summary>
/// One pick of a random buff: either a status change of the buff (iBufforSkill 1, iBuffSkillIndex
/// is the status index and BuffValue the change) or a skill (iBufforSkill 2, iBuffSkillIndex is the
/// skill PID).
/// </summary>
public class Buff_Value_Info
{
	public int iIndex;
	public int iBufforSkill;
	public int iBuffSkillIndex;
	public Info_Skill.sValue BuffValue;
}
