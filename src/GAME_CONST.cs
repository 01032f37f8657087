/// <summary>
/// Fixed values of the battle UI.
/// </summary>
public static class GAME_CONST
{
	/// <summary> Height of the UI design resolution (1280x720). </summary>
	public const float UI_DESIGN_HEIGHT = 720f;

	/// <summary> Sorting order of the card list, and of a card while it is dragged above it. </summary>
	public const int UI_OREDER_CARDLIST = 10;
	public const int UI_OREDER_DRAGCARD = 20;

	/// <summary> Seconds a card takes to slide back to its place in the list. </summary>
	public const float CARD_MOVE_ORIGIN_POS_TIME = 0.2f;

	/// <summary> Seconds the summoner waits after a card is used before the next one. </summary>
	public const float CARD_SUMMON_END_DELAYTIME = 1.0f;

	/// <summary> Target info value of a spell cast on a spot the player picks (a magic square). </summary>
	public const int SPELL_SPAWN_POSITION_TYPE = 1;

	/// <summary> Height in design units above the touched spot where a spot spell appears. </summary>
	public const float MY_ARTIFACT_SPAWN_Y_VALUE = 100f;

	/// <summary> Char.SkillBaseData slots: 1 is the first unit skill, 6 the passive ability. </summary>
	public const int SKILL_SLOT_ACTIVE = 1;
	public const int SKILL_SLOT_PASSIVE = 6;
}
