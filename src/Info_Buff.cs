/// <summary>
/// Buff states by the names the older battle code (Char.cs) uses. BALANCE_TYPE values are
/// Char.bBuffType indexes (Info_Skill.eSTATE_TYPE), except s_Move_Speed, which indexes
/// Char.nBuffStatus (Info_Stat.ECHAR_STAT_TYPE).
/// </summary>
public static class Info_Buff
{
	public enum BALANCE_TYPE
	{
		s_Stun = (int)Info_Skill.eSTATE_TYPE.STUN,
		s_Unmovable_Freeze = (int)Info_Skill.eSTATE_TYPE.FREEZE,
		s_Sleeping = (int)Info_Skill.eSTATE_TYPE.SLEEP,
		s_Petrifaction = (int)Info_Skill.eSTATE_TYPE.HOLD_PERSON2,
		s_Crazy = (int)Info_Skill.eSTATE_TYPE.CRAZY,
		s_Confuse = (int)Info_Skill.eSTATE_TYPE.FASCINATION,
		s_Bound = (int)Info_Skill.eSTATE_TYPE.HOLD_PERSON,
		s_Power_Exchange = (int)Info_Skill.eSTATE_TYPE.ATTACK_CHANGE_MAGIC,
		s_Guard = (int)Info_Skill.eSTATE_TYPE.INVINCIBLE,
		s_Move_Boost = (int)Info_Skill.eSTATE_TYPE.SLOW,
		s_Move_Speed = (int)Info_Stat.ECHAR_STAT_TYPE.MOV_SPEED,
	}
}
