///////////////////////////////////////////////////////////////////////////////
// PlayerSlotSkillList
//	: 유저 정보 중 캐릭터 한마리의 스킬 슬롯 전체의 정보를 나타냄.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 정해진 4개의 장착 같은 슬롯 ] 스킬 정보]
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;
using BrivaFen;
using static Info_Char;
using static Info_Map;
using static Info_NavigationData;



/// <summary>
/// Four skill slots. The first _iOpenSkillCount slots hold the master's skill PIDs and levels, and
/// the rest are set to PID 0.
/// </summary>
public class PlayerSlotSkillList : PlayerSlotList<PlayerSlotSkillInfo>
{
	#region Constructors and Default

	private const int c_cntSlot = 4;		// 최대 오픈 슬롯 4개만 잡음.

	/// <summary>
	/// Number of leading open slots. GetSkillLevelSum sums only these, and OnCharEnhance opens
	/// slots only beyond this count.
	/// </summary>
	private int _iOpenSkillCount;


	public PlayerSlotSkillList ( PlayerCharInfo owner )
		: base( owner, c_cntSlot )
	{
		this.closeSkillSlotAll();
	}


	public PlayerSlotSkillList(PlayerCharInfo owner, PlayerSlotSkillList src)
		:
		base( owner, c_cntSlot )
	{
		// Copies the open count as well, since CopyFrom copies only the slots themselves.
		this._iOpenSkillCount = src._iOpenSkillCount;
		this.CopyFrom( src );
	}


	public PlayerSlotSkillList(PlayerCharInfo owner, Master_Char info, ref BrivaFen.SCard netCard)
		:
		base( owner, c_cntSlot )
	{
		if (info != null)
		{
			// The count is the smaller of what the card's enhance allows and the number of levels
			// sent, capped at 4. For example, 3 allowed with 2 levels gives 2 open slots, and
			// slots 2 and 3 are closed.
			this._iOpenSkillCount = Mathf.Min(
				Def.ValCheck.GetOpenSkillCount( netCard.byEnhance, info.UnitSkillPIDs.Count ),
				netCard.list_Skill_Level.Count );

			if (c_cntSlot < this._iOpenSkillCount)
			{
				this._iOpenSkillCount = c_cntSlot;
			}

			for (int i = 0; i < this._iOpenSkillCount; ++i)
			{
				this.Values[i].SetSlot( info.UnitSkillPIDs[i], netCard.list_Skill_Level[i] );
			}


			this.closeSkill( this._iOpenSkillCount );
		}
		else
		{
			this.closeSkillSlotAll();
		}
	}


	public PlayerSlotSkillList (PlayerCharInfo owner, Master_Char info, byte byCharEnhance)
		: base( owner, c_cntSlot )
	{
		this.openSkillWithSameSkillLevel( info, byCharEnhance, 1 );		// 기본 레벨은 1
	}


	public PlayerSlotSkillList ( PlayerCharInfo owner, Master_Char info, byte byCharEnhance, TutorialDeckData data )
		: base( owner, c_cntSlot )
	{
		this.openSkillWithSameSkillLevel( info, byCharEnhance, data.mSkillLevel );
	}



	public PlayerSlotSkillList ( PlayerCharInfo owner, Master_Char info, ref SSoldierIcon freindSoldier )
		: base( owner, c_cntSlot )
	{
		if (info != null)
		{
			// Opens as many slots as the master lists, capped at 4 by
			// applyOpenSkillWithSameSkillLevel, each with level 0.
			this._iOpenSkillCount = info.UnitSkillPIDs.Count;		// 친구가 보내준 정보는 보정 안 함(기존 로직)

			this.applyOpenSkillWithSameSkillLevel( info, 0 );		// 친구가 보내준 정보는 스킬 레벨 정보 필요없음.
		}
		else
		{
			this.closeSkillSlotAll();
		}
	}



	public PlayerSlotSkillList ( PlayerCharInfo owner, Master_Char info, Master_StageMonster mobInfo )
		: base( owner, c_cntSlot )
	{
		if (info != null)
		{
			// Same rule as the network card constructor, using the monster's own enhance and level
			// array.
			this._iOpenSkillCount
				= Mathf.Min( mobInfo.bySkillLevels.Length, Def.ValCheck.GetOpenSkillCount(mobInfo.byEnhance, info.UnitSkillPIDs.Count) );

			if (c_cntSlot < this._iOpenSkillCount)
			{
				this._iOpenSkillCount = c_cntSlot;
			}

			for (int i = 0; i < this._iOpenSkillCount; ++i)
			{
				this.Values[i].SetSlot( info.UnitSkillPIDs[i], mobInfo.bySkillLevels[i] );
			}


			this.closeSkill( this._iOpenSkillCount );
		}
		else
		{
			this.closeSkillSlotAll();
		}
	}

	#endregion



	#region Refreshers

	private void openSkillWithSameSkillLevel(Master_Char info, byte byCharEnhance, int skillLevel)
	{
		if (info != null)
		{
			// The count from GetOpenSkillCount is capped to 4 in applyOpenSkillWithSameSkillLevel
			// before any slot is indexed.
			this._iOpenSkillCount = Def.ValCheck.GetOpenSkillCount( byCharEnhance, info.UnitSkillPIDs.Count );

			this.applyOpenSkillWithSameSkillLevel( info, skillLevel );
		}
		else
		{
			this.closeSkillSlotAll();
		}		
	}



	private void applyOpenSkillWithSameSkillLevel(Master_Char info, int skillLevel)
	{
		if (c_cntSlot < this._iOpenSkillCount)
		{
			this._iOpenSkillCount = c_cntSlot;
		}

		for (int i = 0; i < this._iOpenSkillCount; ++i)
		{
			this.Values[i].SetSlot( info.UnitSkillPIDs[i], skillLevel );
		}

		this.closeSkill( this._iOpenSkillCount );
	}



	private void closeSkill ( int idxFrom )
	{
		for (int i = idxFrom; i < c_cntSlot; ++i)
		{
			// SetValue also forces the value to 0 whenever the PID is 0.
			this.Values[i].SetSlot( 0, 0 );
		}
	}



	private void closeSkillSlotAll()
	{
		// Zeroes the open count together with the slots so that the level sum and later opening
		// stay consistent.
		this._iOpenSkillCount = 0;
		this.Clear();
	}

	#endregion Refreshers

	#region Getters

	/// <summary>
	/// Returns the level of the first slot with this PID, or 0 when none matches.
	/// </summary>
	public int GetSkillLevel(int skillPID)
	{
		int retSkillLevel = 0;
		foreach (PlayerSlotSkillInfo info in this.Values)
		{
			if (info.iPID == skillPID)
			{
				retSkillLevel = info.iSkillLevel;
				break;
			}
		}

		return retSkillLevel;
	}
	#endregion Getters

	#region State Changers

	public void OnCharEnhance ( Master_Char info, byte byCardEnhance )
	{
		if (info != null)
		{
			int iNewOpenSkillCount = Def.ValCheck.GetOpenSkillCount( byCardEnhance, info.UnitSkillPIDs.Count );

			if (c_cntSlot < iNewOpenSkillCount)
			{
				iNewOpenSkillCount = c_cntSlot;
			}

			// The open count only grows here. A lower count leaves the already opened slots as
			// they are.
			if (this._iOpenSkillCount < iNewOpenSkillCount)
			{
				for (int i = this._iOpenSkillCount; i < iNewOpenSkillCount; ++i)
				{
					PlayerSlotSkillInfo slot = this.Values[i];
					int skillPID = info.UnitSkillPIDs[i];

					// A newly opened slot gets the master's skill at level 1 only if it is empty
					// (PID 0 or below), so an existing entry keeps its level.
					if ((slot.iSkillPID <= 0) && (slot.iSkillPID != skillPID))
					{
						this.Values[i].SetSlot( skillPID, 1 );
					}
				}

				this._iOpenSkillCount = iNewOpenSkillCount;
			}
		}
	}

	#endregion State Changers



	#region Stat Calculation

	public int GetSkillLevelSum()
	{
		int iSkillLevelSum = 0;
		// Closed slots beyond the open count are not added.
		for (int i = 0; i < _iOpenSkillCount; ++i)
		{
			iSkillLevelSum += this.Values[i].iSkillLevel;
		}

		return iSkillLevelSum;
	}
	#endregion
}
