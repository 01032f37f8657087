using System;
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;

/// <summary>
/// Stage, chapter and game-mode store: the stage tables of every mode, the clear state the server
/// sends, the mode being played and the way back to the lobby.
/// </summary>
public class Info_Map : InfoType
{
	#region Enumeration
	/// <summary>
	/// Crosses the wire as a byte (byGameMode). Daily dungeons are 2..6 (UI_DailyDungeon builds its
	/// buttons as modes 2..6) and the explore attack is 7 (cast as MODE_7); the other spellings are
	/// older names of the same values.
	/// </summary>
	public enum EGAME_MODE_TYPE : byte
	{
		CAMPAIGN_NORMAL = 0,
		CAMPAIGN_HEROIC = 1,
		DIMENSIONAL_RIFT1 = 2,
		DIMENSIONAL_RIFT2 = 3,
		HERO_TEST1 = 4,
		HERO_TEST2 = 5,
		HERO_TEST3 = 6,
		EXPLORE_ATTACK_NotUsed = 7,
		ARENA = 8,
		SUMMONERS_WAR = 9,
		EXPLORE_FARM = 10,
		RAID = 11,
		GUILD_RAID_NotUsed = 12,
		FRIEND_MATCH = 13,
		TEST_TOWER1 = 14,
		TEST_TOWER2 = 15,
		END = 16,
		NONE = 255,

		// 구버전 이름
		NOMAL = CAMPAIGN_NORMAL,
		STAGE = CAMPAIGN_NORMAL,
		e_GameMode_Nomal = CAMPAIGN_NORMAL,
		EXPLORE = EXPLORE_FARM,
		MODE_7 = EXPLORE_ATTACK_NotUsed,
	}

	/// <summary>
	/// Screen to open when the battle scene returns to the lobby. HOME (default) opens the panel of
	/// the mode that was played.
	/// </summary>
	public enum EINGAME_TO_LOBBY_TYPE
	{
		HOME = 0,
		ADVENTURE,
		NEXT_STAGE,
		AGAIN_STAGE,
		ADVENTURE_CHAPTER_REWARD,
		MOVE_TO_UNIT,
	}

	public enum eAPPEARPLACE
	{
		NOT = 0,
		ARTEFACT,		// 신화의 주괴 (일반 모험)
		SUMMONSTONE,	// 소환석 (영웅 모험)
	}

	/// <summary>
	/// Deck type of a match character; the user's unit cards are 0.
	/// </summary>
	public enum EDeckSortType : byte
	{
		User = 0,
	}
	#endregion

	#region Sub-Class
	[Serializable]
	public class Master_SpawnMonster
	{
		public int iPID;
		public int iSummonDeckPID;

		/// <summary>
		/// A monster with a summon deck summons the deck's cards and spells like a summoner.
		/// </summary>
		public bool isSummoner { get { return ( iSummonDeckPID > 0 ); } }

		public Info_Summon_Deck.Master_SummonDeck GetSummonDeckInfo()
		{
			Info_Summon_Deck.Master_SummonDeck sDeckInfo = null;
			if( iSummonDeckPID > 0 )
			{
				MonoSingleton<Info_Manager>.instance.SummonDeck.TryGet_SummonDeck_List( iSummonDeckPID, out sDeckInfo );
			}
			return sDeckInfo;
		}

		public int Get_CheckSum()
		{
			int iCheckSum = 0;
			iCheckSum += iPID;
			iCheckSum += iSummonDeckPID;
			return iCheckSum;
		}
	}

	[Serializable]
	public class Master_StageMonster
	{
		/// <summary>
		/// The first entry is the boss (it spawns first and carries the summon deck).
		/// </summary>
		public Master_SpawnMonster[] SpawnMonsters;
		public int iLevel;
		public byte byEvolution;
		public byte byEnhance;
		public byte[] bySkillLevels;
		public int iSkillOpenCount;
		public int iBossHaveCost;
		public float fBossScale;
		public bool bReSummon;
		public Info_Summon_Deck.ESUMMON_ORDER SummonOrder;
		public Info_Summon_Deck.ESUMMON_PATTERN SummonPattern;
		public Info_Stat.StageMonsterStat_Values StatRates;

		public Master_StageMonster()
		{
			SpawnMonsters = new Master_SpawnMonster[0];
			iLevel = 1;
			bySkillLevels = new byte[0];
			fBossScale = 1f;
			SummonOrder = Info_Summon_Deck.ESUMMON_ORDER.SEQUENCE;
			SummonPattern = Info_Summon_Deck.ESUMMON_PATTERN.TICK_TIME;
			StatRates = new Info_Stat.StageMonsterStat_Values();
		}

		public Master_SpawnMonster BossMonster
		{
			get { return ( SpawnMonsters != null && SpawnMonsters.Length > 0 ) ? SpawnMonsters[0] : null; }
		}

		public Info_Char.Master_Char BossMonsterChar
		{
			get
			{
				Info_Char.Master_Char masterChar = null;
				Master_SpawnMonster boss = BossMonster;
				if( boss != null )
				{
					MonoSingleton<Info_Manager>.instance.Char.TryGetCharData( boss.iPID, out masterChar );
				}
				return masterChar;
			}
		}

		/// <summary>
		/// Fills lstMonster with every distinct monster PID (spawn monsters first, boss at index 0,
		/// then the boss deck's cards) and returns all PIDs with repeats for the attribute graph.
		/// </summary>
		public List<int> GetherAllMonsters( ref List<int> lstMonster )
		{
			if( lstMonster == null ) lstMonster = new List<int>();
			lstMonster.Clear();

			List<int> lstAll = new List<int>();
			for( int i = 0; i < SpawnMonsters.Length; ++i )
			{
				lstAll.Add( SpawnMonsters[i].iPID );
			}

			Master_SpawnMonster boss = BossMonster;
			Info_Summon_Deck.Master_SummonDeck sDeckInfo = ( boss != null ) ? boss.GetSummonDeckInfo() : null;
			if( sDeckInfo != null )
			{
				sDeckInfo.Fill_Card_List( ref lstAll );
			}

			foreach( int iPID in lstAll )
			{
				if( iPID > 0 && false == lstMonster.Contains( iPID ) )
				{
					lstMonster.Add( iPID );
				}
			}
			return lstAll;
		}

		public int Get_CheckSum()
		{
			int iCheckSum = 0;
			iCheckSum += iLevel;
			iCheckSum += byEvolution;
			iCheckSum += byEnhance;
			for( int i = 0; i < bySkillLevels.Length; ++i )
			{
				iCheckSum += bySkillLevels[i];
			}
			iCheckSum += iSkillOpenCount;
			iCheckSum += iBossHaveCost;
			iCheckSum += (int)SummonOrder;
			iCheckSum += (int)SummonPattern;
			for( int i = 0; i < SpawnMonsters.Length; ++i )
			{
				iCheckSum += SpawnMonsters[i].Get_CheckSum();
			}
			return iCheckSum;
		}
	}

	[Serializable]
	public class Master_StageReward
	{
		public int iUser_Exp;
		public int[] iRewardBoxPIDs;

		public Master_StageReward()
		{
			iRewardBoxPIDs = new int[0];
		}

		public int Get_CheckSum()
		{
			int iCheckSum = 0;
			iCheckSum += iUser_Exp;
			for( int i = 0; i < iRewardBoxPIDs.Length; ++i )
			{
				iCheckSum += iRewardBoxPIDs[i];
			}
			return iCheckSum;
		}
	}

	[Serializable]
	public class Master_Stage
	{
		public int iPID;
		public EGAME_MODE_TYPE GameMode;
		public int iChapterIndex;	// 0부터. 일일 던전은 단계 번호
		public int iStageIndex;		// 챕터 안의 순서, 0부터. 시험의 탑은 층 - 1
		public string StageNameKey;
		public string StageDescKey;
		public string StagePrefabName;
		public byte byRequire_Level;
		public int iUse_Stemina;
		public int iScenario_PID;
		public int iStart_Point_No;
		public Def.ESTAGE_MODE StageMode;
		public int iStageModeValue;
		public int iTestTowerInitCost;
		public bool bIsHiddenStage;
		public Master_StageMonster Monster;
		public Master_StageReward Reward;

		public Master_Stage()
		{
			GameMode = EGAME_MODE_TYPE.END;
			StageNameKey = string.Empty;
			StageDescKey = string.Empty;
			StagePrefabName = string.Empty;
			StageMode = Def.ESTAGE_MODE.None;
			Monster = new Master_StageMonster();
			Reward = new Master_StageReward();
		}

		public int iMonster_Level { get { return Monster.iLevel; } }

		public int iBossPID
		{
			get
			{
				Master_SpawnMonster boss = Monster.BossMonster;
				return ( boss != null ) ? boss.iPID : 0;
			}
		}

		/// <summary>
		/// Items of the stage's reward boxes; by default each PID once, in box order.
		/// </summary>
		public List<int> Get_RewardItemPID_List( bool bRemoveDuplicate = true )
		{
			List<int> lstBoxItem = new List<int>();
			for( int i = 0; i < Reward.iRewardBoxPIDs.Length; ++i )
			{
				MonoSingleton<Info_Manager>.instance.Reward.FillRewardBoxItemPIDs( Reward.iRewardBoxPIDs[i], ref lstBoxItem );
			}
			if( false == bRemoveDuplicate )
			{
				return lstBoxItem;
			}

			List<int> lstItemPID = new List<int>();
			foreach( int iItemPID in lstBoxItem )
			{
				if( false == lstItemPID.Contains( iItemPID ) )
				{
					lstItemPID.Add( iItemPID );
				}
			}
			return lstItemPID;
		}

		/// <summary>
		/// Gold of every stage monster: the spawn monsters (the first one as boss) and the boss
		/// deck's entries, all at the stage's monster level.
		/// </summary>
		public int CalcStageMonsterRewardGold()
		{
			int gold = 0;
			for( int i = 0; i < Monster.SpawnMonsters.Length; ++i )
			{
				gold += calcMonsterRewardGold( GameMode, Monster.SpawnMonsters[i].iPID, iMonster_Level, ( i == 0 ) );
			}

			Master_SpawnMonster boss = Monster.BossMonster;
			Info_Summon_Deck.Master_SummonDeck sDeckInfo = ( boss != null ) ? boss.GetSummonDeckInfo() : null;
			if( sDeckInfo != null )
			{
				gold += sDeckInfo.CalcStageMonsterRewardGold( GameMode, iMonster_Level );
			}
			return gold;
		}

		public int Get_CheckSum()
		{
			int iCheckSum = 0;
			iCheckSum += iPID;
			iCheckSum += (byte)GameMode;
			iCheckSum += iChapterIndex;
			iCheckSum += iStageIndex;
			iCheckSum += byRequire_Level;
			iCheckSum += iUse_Stemina;
			iCheckSum += iStart_Point_No;
			iCheckSum += (int)StageMode;
			iCheckSum += iStageModeValue;
			iCheckSum += iTestTowerInitCost;
			iCheckSum += Monster.Get_CheckSum();
			iCheckSum += Reward.Get_CheckSum();
			return iCheckSum;
		}
	}

	/// <summary>
	/// Stages of one chapter of one mode, in PID order. Built from the stage table.
	/// </summary>
	[Serializable]
	public class Master_Chapter
	{
		public EGAME_MODE_TYPE GameMode;
		public int iChapterIndex;
		public List<Master_Stage> lstStage = new List<Master_Stage>();
	}

	/// <summary>
	/// Round start slot. Stored as plain floats; vecStartPos builds the position. bUseFlag is run-time
	/// state of CharManager.
	/// </summary>
	[Serializable]
	public struct CharStartPosInfo
	{
		public int iPositionType;
		public float fPosX;
		public float fPosY;
		public float fPosZ;
		public float fAttackDelayTime;
		[NonSerialized] public bool bUseFlag;

		public Vector3 vecStartPos { get { return new Vector3( fPosX, fPosY, fPosZ ); } }
	}

	/// <summary>
	/// Where the player was sent to get an item (UI_Adventure_Manager.SetAppearPlace); the adventure
	/// map points its arrow at the stage.
	/// </summary>
	public struct AppearPlaceInfo
	{
		eAPPEARPLACE _placeType;
		int _iItemPID;
		int _iStagePID;
		int _iNeedQty;

		public void InitAppearPlace()
		{
			_placeType = eAPPEARPLACE.NOT;
			_iItemPID = 0;
			_iStagePID = 0;
			_iNeedQty = 0;
		}

		public void SetAppearPlace( eAPPEARPLACE placeType, int iItemPID, int iStagePID, int iNeedQty )
		{
			_placeType = placeType;
			_iItemPID = iItemPID;
			_iStagePID = iStagePID;
			_iNeedQty = iNeedQty;
		}

		public eAPPEARPLACE CheckAppearPlaceType() { return _placeType; }
		public int GetStagePID() { return _iStagePID; }
		public int GetNeedQty() { return _iNeedQty; }

		public bool CheckNeedItem( int iItemPID )
		{
			return ( _placeType != eAPPEARPLACE.NOT && iItemPID > 0 && _iItemPID == iItemPID );
		}
	}
	#endregion

	#region Constants..
	const string c_StageTable = "Map/Stage_Table";
	const string c_StartPosTable = "Map/StartPos_Table";

	/// <summary>
	/// Gold multiplier of a boss monster.
	/// </summary>
	const int c_iBossRewardGoldRate = 2;
	#endregion

	#region Variables
	/// <summary>
	/// key = game mode, value = (key = stage PID)
	/// </summary>
	[NonSerialized] private Dictionary<EGAME_MODE_TYPE, Dictionary<int, Master_Stage>> _dicStageTable = new Dictionary<EGAME_MODE_TYPE, Dictionary<int, Master_Stage>>();
	/// <summary>
	/// key = player type (CharManager.EPLAYER_TYPE)
	/// </summary>
	[NonSerialized] private Dictionary<int, List<CharStartPosInfo>> _dicStartPos = new Dictionary<int, List<CharStartPosInfo>>();
	// 테이블에서 만든 색인
	[NonSerialized] private Dictionary<EGAME_MODE_TYPE, List<int>> _dicSortedStagePID = new Dictionary<EGAME_MODE_TYPE, List<int>>();
	[NonSerialized] private Dictionary<EGAME_MODE_TYPE, SortedDictionary<int, Master_Chapter>> _dicChapter = new Dictionary<EGAME_MODE_TYPE, SortedDictionary<int, Master_Chapter>>();

	// 서버 클리어 정보 (key = stage PID)
	public Dictionary<int, SStageState> dicStageNomalClear = new Dictionary<int, SStageState>();
	public Dictionary<int, SStageState> dicStageHeroClear = new Dictionary<int, SStageState>();
	private Dictionary<int, SStageState> dicStageRiftClear = new Dictionary<int, SStageState>();
	private Dictionary<int, SStageState> dicStageHeroTestClear = new Dictionary<int, SStageState>();
	// key = stage PID, value = 영웅 모험 재도전 구매 횟수
	private Dictionary<int, int> dicHeroChargeCount = new Dictionary<int, int>();
	// key = game mode, value = 남은 요일 던전 입장 횟수
	private Dictionary<byte, byte> dicWeekdayClearCount = new Dictionary<byte, byte>();

	/// <summary>
	/// Drops decided by the server when the battle started.
	/// </summary>
	public List<SDrop_Item> lstDrop_Item = new List<SDrop_Item>();

	public int iTestTower_MaxFloor = 0;

	public AppearPlaceInfo sAppearPlaceInfo;

	private EGAME_MODE_TYPE _eLastGameMode = EGAME_MODE_TYPE.END;
	private bool _bTutorialMode = false;
	private EINGAME_TO_LOBBY_TYPE _eInGameToLobbyType = EINGAME_TO_LOBBY_TYPE.HOME;
	// 모험 화면에서 보던 챕터 (key = game mode)
	private Dictionary<EGAME_MODE_TYPE, int> dicSavedCurrChapter = new Dictionary<EGAME_MODE_TYPE, int>();
	private Dictionary<EGAME_MODE_TYPE, int> dicSavedLastClearChapter = new Dictionary<EGAME_MODE_TYPE, int>();
	#endregion

	#region Override Functions
	public override void Data_Init()
	{
		Load_Stage_Table();
		Load_StartPos_Table();
		sAppearPlaceInfo.InitAppearPlace();
	}

	public override void Data_Release()
	{
		_dicStageTable.Clear();
		_dicStartPos.Clear();
		_dicSortedStagePID.Clear();
		_dicChapter.Clear();
		iTestTower_MaxFloor = 0;

		dicStageNomalClear.Clear();
		dicStageHeroClear.Clear();
		dicStageRiftClear.Clear();
		dicStageHeroTestClear.Clear();
		dicHeroChargeCount.Clear();
		dicWeekdayClearCount.Clear();
		lstDrop_Item.Clear();

		sAppearPlaceInfo.InitAppearPlace();
		_eLastGameMode = EGAME_MODE_TYPE.END;
		_bTutorialMode = false;
		_eInGameToLobbyType = EINGAME_TO_LOBBY_TYPE.HOME;
		ClearSavedChapterIndex();
	}

	private void Load_Stage_Table()
	{
		_dicStageTable = LoadFile<Dictionary<EGAME_MODE_TYPE, Dictionary<int, Master_Stage>>>( c_StageTable );
		if( _dicStageTable == null ) _dicStageTable = new Dictionary<EGAME_MODE_TYPE, Dictionary<int, Master_Stage>>();
		Build_StageIndex();
	}

	private void Load_StartPos_Table()
	{
		_dicStartPos = LoadFile<Dictionary<int, List<CharStartPosInfo>>>( c_StartPosTable );
		if( _dicStartPos == null ) _dicStartPos = new Dictionary<int, List<CharStartPosInfo>>();
	}

	/// <summary>
	/// Sorted PIDs and chapters of every mode, and the test tower's top floor. The first-play
	/// tutorial stage is looked up like any stage but is not part of the campaign's order.
	/// </summary>
	private void Build_StageIndex()
	{
		_dicSortedStagePID.Clear();
		_dicChapter.Clear();
		iTestTower_MaxFloor = 0;

		foreach( KeyValuePair<EGAME_MODE_TYPE, Dictionary<int, Master_Stage>> table in _dicStageTable )
		{
			List<int> lstPID = new List<int>( table.Value.Keys );
			if( table.Key == EGAME_MODE_TYPE.CAMPAIGN_NORMAL ) lstPID.Remove( Info_NavigationData.TUTORIAL_STAGE_PID );
			lstPID.Sort();
			_dicSortedStagePID[table.Key] = lstPID;

			SortedDictionary<int, Master_Chapter> dicChapter = new SortedDictionary<int, Master_Chapter>();
			foreach( int iPID in lstPID )
			{
				Master_Stage stage = table.Value[iPID];
				Master_Chapter chapter;
				if( false == dicChapter.TryGetValue( stage.iChapterIndex, out chapter ) )
				{
					chapter = new Master_Chapter();
					chapter.GameMode = table.Key;
					chapter.iChapterIndex = stage.iChapterIndex;
					dicChapter.Add( stage.iChapterIndex, chapter );
				}
				chapter.lstStage.Add( stage );

				if( Check_TestTowerMode( table.Key ) && stage.iStageIndex + 1 > iTestTower_MaxFloor )
				{
					iTestTower_MaxFloor = stage.iStageIndex + 1;
				}
			}
			_dicChapter[table.Key] = dicChapter;
		}
	}
	#endregion

	#region Stage & Chapter
	/// <summary>
	/// Table of one mode (key = stage PID); empty when the mode has no stages.
	/// </summary>
	public Dictionary<int, Master_Stage> GetGameModeData( EGAME_MODE_TYPE gameMode )
	{
		Dictionary<int, Master_Stage> table;
		if( false == _dicStageTable.TryGetValue( gameMode, out table ) || table == null )
		{
			table = new Dictionary<int, Master_Stage>();
		}
		return table;
	}

	public bool TryGetStageInfo( EGAME_MODE_TYPE gameMode, int iStagePID, out Master_Stage stageInfo )
	{
		stageInfo = null;
		Dictionary<int, Master_Stage> table;
		return _dicStageTable.TryGetValue( gameMode, out table ) && table != null && table.TryGetValue( iStagePID, out stageInfo );
	}

	/// <summary>
	/// Looks in the mode being played.
	/// </summary>
	public bool TryGetStageInfo( int iStagePID, out Master_Stage stageInfo )
	{
		return TryGetStageInfo( _eLastGameMode, iStagePID, out stageInfo );
	}

	/// <summary>
	/// Never returns null: an unknown stage gives a new blank stage.
	/// </summary>
	public Master_Stage GetStageInfo( EGAME_MODE_TYPE gameMode, int iStagePID )
	{
		Master_Stage stageInfo;
		if( false == TryGetStageInfo( gameMode, iStagePID, out stageInfo ) )
		{
			Debug.LogWarningFormat( "[Info_Map::GetStageInfo] Not Exist Stage : gameMode({0}), stagePID({1})", gameMode, iStagePID );
			stageInfo = new Master_Stage();
		}
		return stageInfo;
	}

	public Master_Stage GetStageInfo( int iStagePID )
	{
		return GetStageInfo( _eLastGameMode, iStagePID );
	}

	public string GetStageNameKey( EGAME_MODE_TYPE gameMode, int iStagePID )
	{
		return GetStageInfo( gameMode, iStagePID ).StageNameKey;
	}

	/// <summary>
	/// Stage after iStagePID in PID order (the next chapter's first stage after a chapter's last);
	/// PID 0 gives the first stage. -1 when there is none.
	/// </summary>
	public int GetNextStagePID( EGAME_MODE_TYPE gameMode, int iStagePID )
	{
		List<int> lstPID;
		if( _dicSortedStagePID.TryGetValue( gameMode, out lstPID ) )
		{
			for( int i = 0; i < lstPID.Count; ++i )
			{
				if( lstPID[i] > iStagePID ) return lstPID[i];
			}
		}
		return -1;
	}

	public int GetNextStagePID( int iStagePID )
	{
		return GetNextStagePID( _eLastGameMode, iStagePID );
	}

	/// <summary>
	/// Stage before iStagePID in PID order (the previous chapter's last stage before a chapter's
	/// first); 0 when there is none.
	/// </summary>
	public int GetPrevStagePID( int iStagePID, EGAME_MODE_TYPE gameMode )
	{
		List<int> lstPID;
		if( _dicSortedStagePID.TryGetValue( gameMode, out lstPID ) )
		{
			for( int i = lstPID.Count - 1; i >= 0; --i )
			{
				if( lstPID[i] < iStagePID ) return lstPID[i];
			}
		}
		return 0;
	}

	/// <summary>
	/// Floor (from 1) of a test tower; floor 1 is iStageIndex 0.
	/// </summary>
	public bool GetTestTowerStage( EGAME_MODE_TYPE gameMode, int iFloor, out Master_Stage stageInfo )
	{
		stageInfo = null;
		foreach( Master_Stage stage in GetGameModeData( gameMode ).Values )
		{
			if( stage.iStageIndex + 1 == iFloor )
			{
				stageInfo = stage;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Raid stages carry the raid table PID as their stage PID. -1 for an unknown raid stage.
	/// </summary>
	public int GetRaidTableIndex( int iStagePID )
	{
		Master_Stage stageInfo;
		return TryGetStageInfo( EGAME_MODE_TYPE.RAID, iStagePID, out stageInfo ) ? stageInfo.iPID : -1;
	}

	public bool TryGetChapterData( EGAME_MODE_TYPE gameMode, int iChapterIndex, out Master_Chapter chapter )
	{
		chapter = null;
		SortedDictionary<int, Master_Chapter> dicChapter;
		return _dicChapter.TryGetValue( gameMode, out dicChapter ) && dicChapter.TryGetValue( iChapterIndex, out chapter );
	}

	/// <summary>
	/// Stages of a chapter in PID order (key = stage PID); null when the chapter does not exist.
	/// </summary>
	public Dictionary<int, Master_Stage> GetChapterStage( EGAME_MODE_TYPE gameMode, int iChapterIndex )
	{
		Master_Chapter chapter;
		if( false == TryGetChapterData( gameMode, iChapterIndex, out chapter ) )
		{
			return null;
		}

		Dictionary<int, Master_Stage> dicStage = new Dictionary<int, Master_Stage>();
		foreach( Master_Stage stage in chapter.lstStage )
		{
			dicStage.Add( stage.iPID, stage );
		}
		return dicStage;
	}

	/// <summary>
	/// Stage count of a campaign chapter (normal and heroic chapters have the same stages).
	/// </summary>
	public int GetChapterStageCount( int iChapterIndex )
	{
		Master_Chapter chapter;
		return TryGetChapterData( EGAME_MODE_TYPE.CAMPAIGN_NORMAL, iChapterIndex, out chapter ) ? chapter.lstStage.Count : 0;
	}

	/// <summary>
	/// Level needed for the chapter after the player's current one (its first stage); -1 when there
	/// is no further chapter.
	/// </summary>
	public int GetNextChapterRequireLevel( EGAME_MODE_TYPE gameMode )
	{
		Master_Chapter chapter;
		if( TryGetChapterData( gameMode, GetLastClearChapterIndex( gameMode ) + 1, out chapter ) && chapter.lstStage.Count > 0 )
		{
			return chapter.lstStage[0].byRequire_Level;
		}
		return -1;
	}

	public void Get_RoundStartInfo( int iPlayerType, ref List<CharStartPosInfo> lstStartPos )
	{
		if( lstStartPos == null ) lstStartPos = new List<CharStartPosInfo>();
		lstStartPos.Clear();

		List<CharStartPosInfo> lstTable;
		if( _dicStartPos.TryGetValue( iPlayerType, out lstTable ) && lstTable != null )
		{
			foreach( CharStartPosInfo info in lstTable )
			{
				CharStartPosInfo newValue = info;
				newValue.bUseFlag = false;
				lstStartPos.Add( newValue );
			}
		}
	}
	#endregion

	#region Clear State
	private Dictionary<int, SStageState> getClearDic( EGAME_MODE_TYPE gameMode )
	{
		switch( gameMode )
		{
		case EGAME_MODE_TYPE.CAMPAIGN_NORMAL:	return dicStageNomalClear;
		case EGAME_MODE_TYPE.CAMPAIGN_HEROIC:	return dicStageHeroClear;
		case EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
		case EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:	return dicStageRiftClear;
		case EGAME_MODE_TYPE.HERO_TEST1:
		case EGAME_MODE_TYPE.HERO_TEST2:
		case EGAME_MODE_TYPE.HERO_TEST3:		return dicStageHeroTestClear;
		default:								return null;
		}
	}

	/// <summary>
	/// Pages count from 0; the first page replaces the clear state.
	/// </summary>
	public void Recv_Rpy_Stage( Rpy_Stage rpy )
	{
		if( rpy.iPageCurCount <= 0 )
		{
			dicStageNomalClear.Clear();
			dicStageHeroClear.Clear();
			dicStageRiftClear.Clear();
			dicStageHeroTestClear.Clear();
			dicHeroChargeCount.Clear();
		}

		addStageState( dicStageRiftClear, rpy.listRiftStage );
		addStageState( dicStageHeroTestClear, rpy.listHeroTestStage );
		addStageState( dicStageNomalClear, rpy.listNormalStage );
		if( rpy.listHeroStage != null )
		{
			foreach( SStageState_Hero state in rpy.listHeroStage )
			{
				dicStageHeroClear[state.tStateState.iStage_PID] = state.tStateState;
				SetHeroChargeCount( state.tStateState.iStage_PID, state.byResetTryCnt );
			}
		}
	}

	private void addStageState( Dictionary<int, SStageState> dicClear, List<SStageState> lstState )
	{
		if( lstState == null ) return;
		foreach( SStageState state in lstState )
		{
			dicClear[state.iStage_PID] = state;
		}
	}

	/// <summary>
	/// The mode was already set when the deck was opened (UI_DeckSetting.OpenDeck).
	/// </summary>
	public void Recv_Rpy_Game_Start( Rpy_Game_Start rpy )
	{
		lstDrop_Item = ( rpy.listDrop_Item != null ) ? rpy.listDrop_Item : new List<SDrop_Item>();
	}

	/// <summary>
	/// Records the clear. nextStageOpen: a campaign stage cleared for the first time that has a next
	/// stage. isNewRecord: first clear or more stars than before.
	/// </summary>
	public void Recv_Rpy_Game_Success( Rpy_Game_Success rpy, out bool nextStageOpen, out bool isNewRecord )
	{
		nextStageOpen = false;
		isNewRecord = false;

		EGAME_MODE_TYPE gameMode = (EGAME_MODE_TYPE)rpy.byGameMode;
		if( Check_DailyDungeonMode( gameMode ) )
		{
			dicWeekdayClearCount[rpy.byGameMode] = rpy.byWday_Dungeon_Count;
		}

		Dictionary<int, SStageState> dicClear = getClearDic( gameMode );
		if( dicClear == null ) return;

		SStageState oldState;
		bool bFirstClear = ( false == dicClear.TryGetValue( rpy.iStage_PID, out oldState ) );

		SStageState newState = new SStageState();
		newState.iStage_PID = rpy.iStage_PID;
		newState.byStar_Count = Math.Max( oldState.byStar_Count, rpy.byStar_Count );
		newState.byClear_Count = rpy.byClear_Count;
		dicClear[rpy.iStage_PID] = newState;

		isNewRecord = bFirstClear || ( rpy.byStar_Count > oldState.byStar_Count );
		nextStageOpen = bFirstClear && Check_CampaignMode( gameMode ) && GetNextStagePID( gameMode, rpy.iStage_PID ) > 0;
	}

	/// <summary>
	/// Entries left after a clear ticket: heroic tries of the stage, or the day's dungeon entries.
	/// </summary>
	public void Recv_Rpy_ClearCount( byte byGameMode, int iStage_PID, byte byRemain_ClearCnt )
	{
		EGAME_MODE_TYPE gameMode = (EGAME_MODE_TYPE)byGameMode;
		if( Check_DailyDungeonMode( gameMode ) )
		{
			dicWeekdayClearCount[byGameMode] = byRemain_ClearCnt;
			return;
		}

		Dictionary<int, SStageState> dicClear = getClearDic( gameMode );
		SStageState state;
		if( dicClear != null && dicClear.TryGetValue( iStage_PID, out state ) )
		{
			state.byClear_Count = byRemain_ClearCnt;
			dicClear[iStage_PID] = state;
		}
	}

	public void Recv_Rpy_WeekDay_Dungeon_Info( Rpy_WeekDay_Dungeon_Info rpy )
	{
		dicWeekdayClearCount.Clear();
		if( rpy.listSWday_Dungeon == null ) return;
		foreach( SWeekday_Dungeon info in rpy.listSWday_Dungeon )
		{
			dicWeekdayClearCount[info.byGameMode] = info.byClear_Count;
		}
	}

	public bool ContianStageWeekdayClearInfo( byte byGameMode )
	{
		return dicWeekdayClearCount.ContainsKey( byGameMode );
	}

	public byte GetStageWeekdayClearCount( EGAME_MODE_TYPE gameMode )
	{
		byte byCount;
		return dicWeekdayClearCount.TryGetValue( (byte)gameMode, out byCount ) ? byCount : (byte)0;
	}

	public int GetHeroChargeCount( int iStagePID )
	{
		int iCount;
		return dicHeroChargeCount.TryGetValue( iStagePID, out iCount ) ? iCount : 0;
	}

	public void SetHeroChargeCount( int iStagePID, int iCount )
	{
		dicHeroChargeCount[iStagePID] = iCount;
	}

	/// <summary>
	/// Test tower floors count as cleared up to the user's final clear floor.
	/// </summary>
	public bool IsClearStage( EGAME_MODE_TYPE gameMode, int iStagePID )
	{
		if( Check_TestTowerMode( gameMode ) )
		{
			Master_Stage stageInfo;
			if( false == TryGetStageInfo( gameMode, iStagePID, out stageInfo ) ) return false;
			Info_User.SUser sUser = MonoSingleton<Info_Manager>.instance.User.sUser;
			int iFinalClear = ( gameMode == EGAME_MODE_TYPE.TEST_TOWER1 ) ? sUser.byTestTower1_FinalClear : sUser.byTestTower2_FinalClear;
			return stageInfo.iStageIndex + 1 <= iFinalClear;
		}

		Dictionary<int, SStageState> dicClear = getClearDic( gameMode );
		return dicClear != null && dicClear.ContainsKey( iStagePID );
	}

	public bool IsClearStage( int iStagePID )
	{
		return IsClearStage( _eLastGameMode, iStagePID );
	}

	/// <summary>
	/// iStage_PID 0 in the result means the stage was never cleared.
	/// </summary>
	public SStageState GetStageClearInfo( int iStagePID, EGAME_MODE_TYPE gameMode )
	{
		SStageState state = new SStageState();
		Dictionary<int, SStageState> dicClear = getClearDic( gameMode );
		if( dicClear != null ) dicClear.TryGetValue( iStagePID, out state );
		return state;
	}

	/// <summary>
	/// Highest cleared stage PID of the mode; 0 when none.
	/// </summary>
	public int GetLastClearStagePID( EGAME_MODE_TYPE gameMode )
	{
		int iLastPID = 0;
		Dictionary<int, SStageState> dicClear = getClearDic( gameMode );
		Dictionary<int, Master_Stage> table = GetGameModeData( gameMode );
		if( dicClear != null )
		{
			foreach( int iPID in dicClear.Keys )
			{
				if( iPID > iLastPID && table.ContainsKey( iPID ) ) iLastPID = iPID;
			}
		}
		return iLastPID;
	}

	/// <summary>
	/// Chapter the player has reached: the chapter of the next stage to play when the player's level
	/// allows it, otherwise the chapter of the last cleared stage (0 when nothing is cleared).
	/// </summary>
	public int GetLastClearChapterIndex( EGAME_MODE_TYPE gameMode )
	{
		int iLastPID = GetLastClearStagePID( gameMode );
		int iNextPID = GetNextStagePID( gameMode, iLastPID );

		Master_Stage stageInfo;
		if( iNextPID > 0 && TryGetStageInfo( gameMode, iNextPID, out stageInfo )
			&& ( iLastPID == 0 || stageInfo.byRequire_Level <= getUserLevel() ) )
		{
			return stageInfo.iChapterIndex;
		}
		if( iLastPID > 0 && TryGetStageInfo( gameMode, iLastPID, out stageInfo ) )
		{
			return stageInfo.iChapterIndex;
		}
		return 0;
	}

	public bool IsClearCurrentChapter( EGAME_MODE_TYPE gameMode, int iChapterIndex )
	{
		Master_Chapter chapter;
		if( false == TryGetChapterData( gameMode, iChapterIndex, out chapter ) || chapter.lstStage.Count == 0 )
		{
			return false;
		}
		foreach( Master_Stage stage in chapter.lstStage )
		{
			if( false == IsClearStage( gameMode, stage.iPID ) ) return false;
		}
		return true;
	}

	private static int getUserLevel()
	{
		Info_Manager infoMgr = MonoSingleton<Info_Manager>.instance;
		return ( infoMgr != null && infoMgr.User != null ) ? infoMgr.User.GetLevel() : 0;
	}
	#endregion

	#region Game Mode
	public void SetGameMode( EGAME_MODE_TYPE gameMode )
	{
		_eLastGameMode = gameMode;
		_bTutorialMode = false;
	}

	/// <summary>
	/// The first-play tutorial is a normal campaign battle on the tutorial stage.
	/// </summary>
	public void SetTutorialGameMode()
	{
		SetGameMode( EGAME_MODE_TYPE.CAMPAIGN_NORMAL );
		_bTutorialMode = true;
		MonoSingleton<StageManager>.instance.SetCurrentStageID( EGAME_MODE_TYPE.CAMPAIGN_NORMAL, Info_NavigationData.TUTORIAL_STAGE_PID );
	}

	public EGAME_MODE_TYPE GetLastGameMode()
	{
		return _eLastGameMode;
	}

	/// <summary>
	/// bCheckInGame: also require the battle scene to be the scene loaded or being loaded
	/// (SceneTypeTo, so it holds while the battle loads).
	/// </summary>
	public bool Check_GameMode( EGAME_MODE_TYPE gameMode, bool bCheckInGame = false )
	{
		return ( _eLastGameMode == gameMode ) && ( false == bCheckInGame || isInGameScene() );
	}

	private static bool isInGameScene()
	{
		return MonoSingleton<SR_SceneManager>.instance.SceneTypeTo == SR_SceneManager.E_TYPE.SR_Game;
	}

	public static bool Check_CampaignMode( EGAME_MODE_TYPE gameMode )
	{
		return ( gameMode == EGAME_MODE_TYPE.CAMPAIGN_NORMAL || gameMode == EGAME_MODE_TYPE.CAMPAIGN_HEROIC );
	}

	public bool Check_CampaignMode()
	{
		return Check_CampaignMode( _eLastGameMode );
	}

	private static bool Check_DailyDungeonMode( EGAME_MODE_TYPE gameMode )
	{
		return ( gameMode >= EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 && gameMode <= EGAME_MODE_TYPE.HERO_TEST3 );
	}

	private static bool Check_TestTowerMode( EGAME_MODE_TYPE gameMode )
	{
		return ( gameMode == EGAME_MODE_TYPE.TEST_TOWER1 || gameMode == EGAME_MODE_TYPE.TEST_TOWER2 );
	}

	/// <summary>
	/// Arena only: both decks play by themselves and the arena result panel is used. Friend match
	/// and Summoners War use the default result.
	/// </summary>
	public bool Check_ArenaMode( EGAME_MODE_TYPE gameMode )
	{
		return ( gameMode == EGAME_MODE_TYPE.ARENA );
	}

	public bool Check_ArenaMode( bool bCheckInGame = false )
	{
		return Check_GameMode( EGAME_MODE_TYPE.ARENA, bCheckInGame );
	}

	/// <summary>
	/// Battles against another user's deck.
	/// </summary>
	public bool Check_MatchMode()
	{
		switch( _eLastGameMode )
		{
		case EGAME_MODE_TYPE.ARENA:
		case EGAME_MODE_TYPE.FRIEND_MATCH:
		case EGAME_MODE_TYPE.SUMMONERS_WAR:
		case EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// The opponent summons from its match deck; these are the modes whose start reply raises
	/// StageManager's match-list flag (Arena, Friend match, Summoners War).
	/// </summary>
	public bool Check_AutoSummonMode()
	{
		switch( _eLastGameMode )
		{
		case EGAME_MODE_TYPE.ARENA:
		case EGAME_MODE_TYPE.FRIEND_MATCH:
		case EGAME_MODE_TYPE.SUMMONERS_WAR:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Modes without a player summoner in battle (no mode is set, or the explore farm dispatch).
	/// </summary>
	public bool Check_NotSummonerMode()
	{
		switch( _eLastGameMode )
		{
		case EGAME_MODE_TYPE.EXPLORE_FARM:
		case EGAME_MODE_TYPE.END:
		case EGAME_MODE_TYPE.NONE:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Drops come with the start reply of stage battles: campaign, daily dungeons and test towers.
	/// </summary>
	public bool Check_InGameItemDropEnable()
	{
		return Check_CampaignMode( _eLastGameMode ) || Check_DailyDungeonMode( _eLastGameMode ) || Check_TestTowerMode( _eLastGameMode );
	}

	/// <summary>
	/// Stage battles have a boss monster; battles against a user do not.
	/// </summary>
	public bool Check_InGameNeedBossMarkMode()
	{
		return ( false == Check_MatchMode() ) && ( false == Check_NotSummonerMode() );
	}

	/// <summary>
	/// Every battle but the first-play tutorial can be paused.
	/// </summary>
	public bool Check_InGamePauseButtonVisible()
	{
		return ( false == _bTutorialMode );
	}

	/// <summary>
	/// The battle-cry cinematic needs the player's own play; arena plays itself.
	/// </summary>
	public bool IsCineBattleCryPlayableMode()
	{
		return ( false == Check_ArenaMode( _eLastGameMode ) );
	}
	#endregion

	#region To Lobby
	public void SetInGameToLobbyType( EINGAME_TO_LOBBY_TYPE toLobbyType )
	{
		_eInGameToLobbyType = toLobbyType;
	}

	public EINGAME_TO_LOBBY_TYPE GetInGameToLobbyType()
	{
		return _eInGameToLobbyType;
	}

	/// <summary>
	/// The lobby has opened the screen asked for; later returns open the mode's own panel.
	/// </summary>
	public void MoveLobbyCompete()
	{
		_eInGameToLobbyType = EINGAME_TO_LOBBY_TYPE.HOME;
	}

	public void SaveChapterIndex( EGAME_MODE_TYPE gameMode, int iCurrChapterIndex, int iLastClearChapterIndex = -1 )
	{
		dicSavedCurrChapter[gameMode] = iCurrChapterIndex;
		dicSavedLastClearChapter[gameMode] = iLastClearChapterIndex;
	}

	/// <summary>
	/// -1 when nothing is saved for the mode.
	/// </summary>
	public int GetSavedCurrChapterIndex( EGAME_MODE_TYPE gameMode )
	{
		int iChapterIndex;
		return dicSavedCurrChapter.TryGetValue( gameMode, out iChapterIndex ) ? iChapterIndex : -1;
	}

	public void ClearSavedChapterIndex()
	{
		dicSavedCurrChapter.Clear();
		dicSavedLastClearChapter.Clear();
	}
	#endregion

	#region Reward Gold
	/// <summary>
	/// Gold of one monster: its reward gold type times its level, doubled for a boss. Types 0 or less
	/// drop nothing.
	/// </summary>
	public static int CalcMonsterRewardGold( int iRewardGoldType, int iMobLevel, bool bBossMob )
	{
		if( iRewardGoldType <= 0 || iMobLevel <= 0 ) return 0;
		int gold = iRewardGoldType * iMobLevel;
		return bBossMob ? ( gold * c_iBossRewardGoldRate ) : gold;
	}

	/// <summary>
	/// Monsters drop gold only in the campaign modes.
	/// </summary>
	public static int CalcMonsterRewardGoldByCharPID( EGAME_MODE_TYPE gameMode, int iCharPID, int iMobLevel )
	{
		return calcMonsterRewardGold( gameMode, iCharPID, iMobLevel, false );
	}

	private static int calcMonsterRewardGold( EGAME_MODE_TYPE gameMode, int iCharPID, int iMobLevel, bool bBossMob )
	{
		if( false == Check_CampaignMode( gameMode ) ) return 0;
		int iRewardGoldType = MonoSingleton<Info_Manager>.instance.Char.GetCharRewardGoldType( iCharPID );
		return CalcMonsterRewardGold( iRewardGoldType, iMobLevel, bBossMob );
	}
	#endregion

	#region CheckSum
	/// <summary>
	/// Sum of the row checksums of one mode's table, in int arithmetic like Info_Item.Get_CheckSum.
	/// </summary>
	public int Get_Map_CheckSum( EGAME_MODE_TYPE gameMode )
	{
		int iCheckSum = 0;
		foreach( Master_Stage stage in GetGameModeData( gameMode ).Values )
		{
			iCheckSum += stage.Get_CheckSum();
		}
		return iCheckSum;
	}
	#endregion
}
