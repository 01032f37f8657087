// Small enums the battle and UI code names without a class. Most are other names for slots of
// Info_Stat.ECHAR_STAT_TYPE (the Char.Info.nStatus / nBuffStatus index) or of
// Info_Skill.eSTATE_TYPE (the Char.bBuffType index), and take those values.

/// <summary> Char status index, the names Char.8 reads the current values by. </summary>
public enum eSTAT
{
	CURRENT_HP = (int)Info_Stat.ECHAR_STAT_TYPE.HP,
	PHYSIC_ATTACK = (int)Info_Stat.ECHAR_STAT_TYPE.ATK,
	MAGIC_ATTACK = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK,
	PHYSIC_DEFENSE = (int)Info_Stat.ECHAR_STAT_TYPE.DEF,
	MAGIC_DEFENSE = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF,
	PHYSIC_CRITICAL_RATE = (int)Info_Stat.ECHAR_STAT_TYPE.CRITICAL,
	PHYSIC_PENETRATION_RATE = (int)Info_Stat.ECHAR_STAT_TYPE.DEF_PEN,
	MAGIC_CRITICAL_RATE = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_CRITICAL,
	CURRENT_ENERGY = (int)Info_Stat.ECHAR_STAT_TYPE.MP,
	ATTACK_SPEED = (int)Info_Stat.ECHAR_STAT_TYPE.ATK_SPEED,
	ATTACK_DELAY = (int)Info_Stat.ECHAR_STAT_TYPE.ATK_DELAY,
	MOVE_SPEED = (int)Info_Stat.ECHAR_STAT_TYPE.MOV_SPEED,
	ENUM_END = (int)Info_Stat.ECHAR_STAT_TYPE.STATUS_END,
}

/// <summary> Char status index, the names the buff code (Char.3) uses. </summary>
public enum eCHAR_STATUS
{
	HP = (int)Info_Stat.ECHAR_STAT_TYPE.HP,
	PHYSICRESIST = (int)Info_Stat.ECHAR_STAT_TYPE.DEF,
	MOVESPEED = (int)Info_Stat.ECHAR_STAT_TYPE.MOV_SPEED,
	MAX_COUNT = (int)Info_Stat.ECHAR_STAT_TYPE.STATUS_END,
}

/// <summary> Char status index, the names the heal and resurrection code (Char.6) uses. </summary>
public enum STATUS_TYPE
{
	STATUS_ATTACK = (int)Info_Stat.ECHAR_STAT_TYPE.ATK,
	STATUS_HEAL_INCREASE = (int)Info_Stat.ECHAR_STAT_TYPE.HEAL_INCREASE,
}

/// <summary>
/// Char status index whose buff shows a text (Char.Show_Buff_Text). Each value is the stat the
/// case's text names (Stat23 move speed, Stat21 attack speed, Stat12 critical, Stat4 HP ...).
/// </summary>
public enum BUFF_NUMBER
{
	BUFF_ATTACK_SPEED = (int)Info_Stat.ECHAR_STAT_TYPE.MOV_SPEED,
	BUFF_SKILL_SPEED = (int)Info_Stat.ECHAR_STAT_TYPE.ATK_SPEED,
	BUFF_ATTACK_POWER = (int)Info_Stat.ECHAR_STAT_TYPE.ATK,
	BUFF_MAGIC_POWER = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK,
	BUFF_ARMOR = (int)Info_Stat.ECHAR_STAT_TYPE.DEF,
	BUFF_MAGIC_REGIST = (int)Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF,
	BUFF_REFLECT_DAMAGE = (int)Info_Stat.ECHAR_STAT_TYPE.CRITICAL,
	BUFF_MOVE_SPEED = (int)Info_Stat.ECHAR_STAT_TYPE.HP,
}

/// <summary> Char.bBuffType index, the names Char.10 checks the states by. </summary>
public enum STATE_NUMBERING
{
	INVINCIBLE = (int)Info_Skill.eSTATE_TYPE.INVINCIBLE,
	AI_CHANGE = (int)Info_Skill.eSTATE_TYPE.AGGRO,
	BATTLE_CONTINUE = (int)Info_Skill.eSTATE_TYPE.HOLD_PERSON,
	CHAR_MOVE = (int)Info_Skill.eSTATE_TYPE.HOLD_PERSON2,
	TARGET_INVINCIBLE = (int)Info_Skill.eSTATE_TYPE.LIGHT_SHELL,
}

/// <summary> Index into PlayerCharInfo.SkillSlot (slot 0 is the first unit skill). </summary>
public enum eItemSlot_Type
{
	SKILL_ACTIVE = 0,
}

/// <summary> Caster value Skill_Base.SetAbsoluteSkill_Magic keeps for a spell cast on a spot. </summary>
public enum SPELL_SPAWN_POSITION_TYPE
{
	NONE = 0,
	MAGICSQUARE_RING = 1,
}

/// <summary> Character PID whose debug log Char prints; no character has PID 0. </summary>
public enum U_PID
{
	PLAYER = 0,
}

/// <summary> Master data type index of a checksum sent to the game server (0..50). </summary>
public enum PACKET_CHECKSUM_TYPE
{
	NONE = 0,
	CHAR = 1,
	SKILL = 2,
	HEAL = 3,
	BUFF = 4,
	ITEM = 5,
	ITEM_ENHANCE_ARTIFACT = 6,
	STAGE_DEFAULT = 10,
	STAGE_CRUSHEDTIME = 11,
	STAGE_HEROIC = 12,
	STAGE_DIMENSIONAL = 13,
	STAGE_SUMMONERS_WAR = 14,
	STAGE_TEST_TOWER = 15,
}

/// <summary> Kind of card a PlayerCharInfo is linked as. </summary>
public enum ECHAR_TYPE
{
	UNIT = 0,
	SUMMONER = 1,
}

/// <summary> bySyncType of Req_C2S_Sync. </summary>
public enum E_C2S_Sync : byte
{
	eCHECK_SERVER_TIME = 0,
}

/// <summary>
/// A mail reward of a profile icon: item PIDs from SELECT_START (BrivaFen.EMAIL_REWARD_TYPE.ICON)
/// up, whose quantity tells a character icon from a frame.
/// </summary>
public enum EEMAIL_TYPE
{
	SELECT_REWARD_TYPE_CHAR_ICON = 1,
	SELECT_REWARD_TYPE_CHAR_FRAME = 2,
	SELECT_START = 9000,
}

/// <summary>
/// byManageType of a guild log line: the values of BrivaFen.EGUILD_MANAGE_TYPE, and three kinds
/// that enum has no member for.
/// </summary>
public enum DEFGuildManageType : byte
{
	PERMIT = 0,					// EGUILD_MANAGE_TYPE_MASTER_DELEGATION
	EXILED = 1,					// EGUILD_MANAGE_TYPE_MEMBER_KICK
	ACCEPT = 6,					// EGUILD_MANAGE_TYPE_JOIN_CONFIRM
	UPGRADE_SKILL_BY_CASH = 7,	// EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_BUY
	UPGRADE_SKILL = 8,			// EGUILD_MANAGE_TYPE_BUFF_SKILLPOINT_UP
	JOIN = 100,					// EGUILD_MANAGE_TYPE_JOIN
	GUILD_QUIT = 101,			// EGUILD_MANAGE_TYPE_QUIT
	LEVELUP = 105,				// EGUILD_MANAGE_TYPE_LEVEL_UP
	CHANGE_GUILD_NAME = 106,
	DONATION = 108,
	DONATE = 109,
}
