/*
 * Loads the reward box table (keyed by box PID) and the arena reward tier list, and answers
 * queries on them. Box contents are turned into item PID lists, and stage tables from
 * Info_Manager's map data are searched for stages that drop an item. Arena helpers find tiers by
 * number, by first-reward quantity or by rank-end percentage, and pick sprite names for tier
 * numbers 1 to 26. The position of an entry in ListArenaRewardData matters: FindArenaFirstAchieve
 * treats the previous index as the next reward, and SetTearImg_RankEndPer turns index i into tier
 * i+1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Info_Reward : InfoType
{
	private const int REWARD_BOX_COUNT = 10;
	private const int REWARD_COUNT = 4;
	[NonSerialized]
	private Dictionary<int, SRewardBox> DicRewardBoxData = new Dictionary<int, SRewardBox>();

	public List<SArenaReward> ListArenaRewardData = new List<SArenaReward>();
	public Info_Reward()
	{
	}

	public override void Data_Init()
	{
		Load_Reward_Box_Table();
		Load_ArenaReward_Table();
	}
	public override void Data_Release()
	{
		Util.ListDeleteAll(ref this.ListArenaRewardData);
		Util.DicDeleteAll(ref this.DicRewardBoxData);
	}

	private void Load_Reward_Box_Table()
	{
		string tableFileName = "Reward_Box_Table";
		DicRewardBoxData = LoadFile<Dictionary<int, SRewardBox>>(tableFileName);
	}

    private void Load_ArenaReward_Table()
    {
        string tableFileName = "ArenaReward_Table";
        ListArenaRewardData = LoadFile<List<SArenaReward>>(tableFileName);
    }

	/// <summary>
	/// Appends, without clearing, the PID of every box item whose PID is above 0. A box PID of 0 or
	/// less, or one missing from the table, adds nothing, and duplicate item PIDs in a box are
	/// added twice.
	/// </summary>
	public void FillRewardBoxItemPIDs ( int iBoxPID, ref List<int> lstRewardItemPID )
	{
		SRewardBox boxData;
		if ( iBoxPID > 0 && DicRewardBoxData.TryGetValue ( iBoxPID, out boxData ) == true )
		{
			for (int i = 0; i < boxData.sListItemBox.Count; i++ )
			{
				if (boxData.sListItemBox[i].iPID > 0)
					lstRewardItemPID.Add(boxData.sListItemBox[i].iPID);
			}
		}
	}

	public List<int> FindStagePlace(Info_Map.EGAME_MODE_TYPE gameMode, int iItemPID)
	{
		List<int> findPlace = new List<int>();

		// Each stage key is added at most once, and the inner loop stops at the first reward that
		// matches.
		Dictionary<int, Info_Map.Master_Stage> curTable = MonoSingleton<Info_Manager>.instance.Map.GetGameModeData( gameMode );
		foreach (var v in curTable)
		{
			List<int> lstStageRewardItem = v.Value.Get_RewardItemPID_List( false );
			for (int i = 0; i < lstStageRewardItem.Count; i++ )
			{
				if (lstStageRewardItem[i] == iItemPID )
				{
					if (false == findPlace.Contains(v.Key))
						findPlace.Add(v.Key);

					break;
				}
			}
		}

		return findPlace;
	}

	/// <summary>
	/// Returns 0 when no entry has this TearNumber.
	/// </summary>
	public byte GetArenaTearHideCount(byte byTear)
    {
		int iIndex = ListArenaRewardData.FindIndex(item => item.TearNumber == byTear);
		if (iIndex == -1)
			return 0;

		return ListArenaRewardData[iIndex].HideCount;
	}

    /// <summary>
    /// Compares currewarddia with every FirstReward quantity in list order and returns the first
    /// entry that matches. Example: a match at index 3 returns entry 3, with entry 2 as nextreward.
    /// With no match, both results are default structs with TearNumber 0 and null arrays.
    /// </summary>
    public SArenaReward FindArenaFirstAchieve(int currewarddia, out SArenaReward nextreward)
    {
        for(int tearcnt = 0; tearcnt < ListArenaRewardData.Count; tearcnt++)
        {
            for(int tiercnt = 0; tiercnt < ListArenaRewardData[tearcnt].FirstReward.Length; tiercnt++)
            {
                if(ListArenaRewardData[tearcnt].FirstReward[tiercnt].ItemQuantity == currewarddia)
                {
                    // The top entry (index 0) has no better tier, so its next reward is empty.
                    nextreward = (tearcnt > 0) ? ListArenaRewardData[tearcnt - 1] : new SArenaReward();

                    return ListArenaRewardData[tearcnt];
                }
            }
        }
        SArenaReward emptyreward;
        emptyreward = new SArenaReward();
        nextreward = new SArenaReward();
        return emptyreward;
    }

    /// <summary>
    /// Tier 1 is grandmaster, 2 to 4 master, then three tiers per grade down to 23 to 25 bronze,
    /// and 26 is beginner; 0 or anything above 26 clears the sprite name.
    /// </summary>
    public void SetTearImg(UISprite Sprite_Tear, byte byTear)
    {
        switch (byTear)
        {
            case 1:
                Sprite_Tear.spriteName = "image_arena_grade_9_grandmaster";
                break;
		
            case 2:
            case 3:
            case 4:
                Sprite_Tear.spriteName = "image_arena_grade_8_master";
                break;

            case 5:
            case 6:
            case 7:
                Sprite_Tear.spriteName = "image_arena_grade_7_challenger";
                break;
		
            case 8:
            case 9:
            case 10:
                Sprite_Tear.spriteName = "image_arena_grade_6_crystal";
                break;

            case 11:
            case 12:
            case 13:
                Sprite_Tear.spriteName = "image_arena_grade_5_diamond";
                break;

            case 14:
            case 15:
            case 16:
                Sprite_Tear.spriteName = "image_arena_grade_4_platinum";
                break;

            case 17:
            case 18:
            case 19:
                Sprite_Tear.spriteName = "image_arena_grade_3_gold";
                break;

            case 20:
            case 21:
            case 22:
                Sprite_Tear.spriteName = "image_arena_grade_2_silver";
                break;

            case 23:
            case 24:
            case 25:
                Sprite_Tear.spriteName = "image_arena_grade_1_bronze";
                break;

			case 26:
				Sprite_Tear.spriteName = "image_arena_grade_0_beginner";
				break;
			default:
                Sprite_Tear.spriteName = string.Empty;
                break;
        }
    }

	/// <summary>
	/// Applies the same tier-to-sprite mapping as SetTearImg to another sprite.
	/// </summary>
	public void SetTearGradeImg(UISprite teargrade,byte byTear)
	{
		switch (byTear)
		{
			case 1:
				teargrade.spriteName = "image_arena_grade_9_grandmaster";
				break;
			case 2:
			case 3:
			case 4:
				teargrade.spriteName = "image_arena_grade_8_master";
				break;
			case 5:
			case 6:
			case 7:
				teargrade.spriteName = "image_arena_grade_7_challenger";
				break;
			case 8:
			case 9:
			case 10:
				teargrade.spriteName = "image_arena_grade_6_crystal";
				break;
			case 11:
			case 12:
			case 13:
				teargrade.spriteName = "image_arena_grade_5_diamond";
				break;
			case 14:
			case 15:
			case 16:
				teargrade.spriteName = "image_arena_grade_4_platinum";
				break;
			case 17:
			case 18:
			case 19:
				teargrade.spriteName = "image_arena_grade_3_gold";
				break;
			case 20:
			case 21:
			case 22:
				teargrade.spriteName = "image_arena_grade_2_silver";
				break;
			case 23:
			case 24:
			case 25:
				teargrade.spriteName = "image_arena_grade_1_bronze";
				break;
			case 26:
				teargrade.spriteName = "image_arena_grade_0_beginner";
				break;
			default:
				teargrade.spriteName = string.Empty;
				break;
		}
	}
	/// <summary>
	/// Each entry whose GradeMin to GradeMax range contains RankEndPer sets the tier to its index
	/// plus one, so when ranges overlap the last match wins. Entries with GradeMax 0 never match.
	/// Example: RankEndPer 3 inside the range at index 1 gives tier 2, shown as master, while no
	/// match leaves 0 and an empty sprite.
	/// </summary>
	public void SetTearImg_RankEndPer(UISprite Sprite_Tear,int RankEndPer)
    {
        byte byEndTear = 0;
        for (int i = 0; i < ListArenaRewardData.Count; i++)
        {
            if (RankEndPer >= ListArenaRewardData[i].GradeMin)
            {
                if (ListArenaRewardData[i].GradeMax != 0)
                {
                    if ((int)RankEndPer <= ListArenaRewardData[i].GradeMax)
                    {
                        byEndTear = (byte)(i + 1);
                    }
                }
            }
        }

        SetTearImg(Sprite_Tear, byEndTear);
    }
    
    /// <summary>
    /// FillRewardBoxItemPIDs reads only the iPID of each sListItemBox entry.
    /// </summary>
    [Serializable]
    public struct SRewardBox
    {
        public int iBoxPID;
        public int iPerType;
        public List<SItemBox> sListItemBox;
    }
    [Serializable]
    public struct sArenaRewardItem
    {
        public int ItemPID;
        public int ItemQuantity;
    }
    /// <summary>
    /// The entry's position in ListArenaRewardData, not TearNumber, fixes its tier number in
    /// SetTearImg_RankEndPer.
    /// </summary>
    [Serializable]
    public struct SArenaReward
    {
        public byte TearNumber;
        public string TearName;
        public byte TearLevel;
        public sArenaRewardItem[] FirstReward;
        public sArenaRewardItem[] DailyReward;
        public sArenaRewardItem[] WinReward;
        public int GradeMin;
        public int GradeMax;
		public byte HideCount;
	}
    [Serializable]
    public struct SRewardItem
    {
        public int Item_PID;
        public float Item_Per;
    }

    [Serializable]
    public struct SItemBox
    {
        public int iPID;
        public float fPer;
        public int iCount;
    }
}
