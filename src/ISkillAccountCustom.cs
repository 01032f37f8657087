/// <summary>
/// An object that owns custom skills (a character or a summoned object).
/// </summary>
public interface ISkillAccountCustom
{
	Char GetChar();
	void AddInitSkillCustom_Check();
	void CheckNeedInitSkillCustom(int skillPID);
	void AddSkillCustomSkillBaseListFunction(int customSkillPID);
	Skill_Base GetSkillCustomSkillBase(int customSkillPID);
	void DestroySkillCustom(bool bAddRoot = false);
}
