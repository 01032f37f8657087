/*
 * Holds game-wide settings: the levels at which contents unlock, a static auto-mode flag, and a
 * check for whether reaching a given level unlocks new content.
 */
using UnityEngine;
using BrivaFen;

public class Info_Game : InfoType {

	public enum ECONTENTS_NEEDLEVEL { // 0이상부터 쓸것.(0 일경우, 처음부터 해금됨)
		MODE_CAMPAIGN_NORMAL = 0,
		MODE_CHAOTIC_TOWER = 1,
		MARKET_NORMAL = 5,
		CHAR_SKILL = 7,
		MAGIC_BOOK = 9,
		MODE_ARENA = 10,
		MODE_CAMPAIGN_HEROIC = 11,
		DAILY_DUNGEON = 14, 
		FRIEND = 15,
		ITEM_ENHANCE = 17,
		/// <summary>
		/// Shares the value 17 with ITEM_ENHANCE.
		/// </summary>
		AKA_RAID = 17,
		MODE_SUMMONERS_WAR = 20,
		GUILD = 25,
		MARKET_HIDDEN = 27,
		MODE_TESTTOWER = 30,
		MODE_EXPLORE = 35,
		SUMMON_RUSH = 40,
		MODE_GUILD_RAID = 46,
		MARKET_BALCK = 50,
		END = 51,
	}

	public enum ECONTENT_TPYE { 
		CHEST = 1,
		MARKET = 2,
		END = 3,
	}

	/// <summary>
	/// Static, so every instance shares this one flag.
	/// </summary>
	public static bool AutoMode = false;

	public const float AUTO_DEALY = 5.0f;

	public Info_Game() { }

	public override void Data_Release()
	{

	}

	/// <summary>
	/// 새로운 컨텐츠가 개방되면 true를 반환한다.
	/// </summary>
	public bool CheckNewContent( int level )
	{
		// Returns true only for exact matches with the levels listed here. For example, 17 is true
		// through ITEM_ENHANCE, while 15 (FRIEND), 1 and 27 are not listed and give false.
		switch ( level )
		{
			// info_game에 걸려있는 컨텐츠들 중 레벨에 맞게 되는지 확인해서 - 되는 시점의 레벨인 경우에만 true
			case (int)ECONTENTS_NEEDLEVEL.CHAR_SKILL:
			case (int)ECONTENTS_NEEDLEVEL.ITEM_ENHANCE:
			case (int)ECONTENTS_NEEDLEVEL.MAGIC_BOOK:
			case (int)ECONTENTS_NEEDLEVEL.MARKET_NORMAL:
			case (int)ECONTENTS_NEEDLEVEL.MODE_ARENA:
			case (int)ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_HEROIC:
			case (int)ECONTENTS_NEEDLEVEL.MODE_SUMMONERS_WAR:
			case (int)ECONTENTS_NEEDLEVEL.MODE_TESTTOWER:
			case (int)ECONTENTS_NEEDLEVEL.MODE_EXPLORE:
			case (int)ECONTENTS_NEEDLEVEL.DAILY_DUNGEON:
			case (int)ECONTENTS_NEEDLEVEL.GUILD:
				return true;
			default:
				return false;
		}
	}
}
