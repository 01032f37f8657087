///////////////////////////////////////////////////////////////////////////////
// PlayerSlotArtifactList
//	: 유저 정보 중 캐릭터 한마리의 아티팩트 슬롯 전체의 정보를 나타냄.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 정해진 6개의 장착 같은 슬롯 ] 아티팩트 정보]
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections.Generic;
using BrivaFen;
using static Info_Card_Reference;
using static Info_Char;
using static Info_Item;
using static Info_Stat;


/// <summary>
/// Holds a character's six artifact slots. It keeps the enhance recipe that matches the owner's
/// current enhance step and a battle-power stat object that is built on first use. It forwards
/// character and inventory events to every slot.
/// </summary>
public class PlayerSlotArtifactList : PlayerSlotList<PlayerSlotArtifactInfo>
{
	#region Constants

	/// <summary>
	/// GetEquipStates builds a six-element array and loops to 6 directly, so changing this count
	/// means changing that method as well.
	/// </summary>
	private const int c_cntSlot = 6;

	#endregion Constants

	#region Constructors and References

	public PlayerSlotArtifactList ( PlayerCharInfo owner )
		: base( owner, c_cntSlot )
	{

	}



	/// <summary>
	/// Only the first min(6, PID count, enhance point count) slots are filled. For example, 6 PIDs
	/// with 4 enhance points fills slots 0 to 3, and slots 4 and 5 stay as the base constructor
	/// left them.
	/// </summary>
	public PlayerSlotArtifactList ( PlayerCharInfo owner, ref SCard card )
		: base( owner, c_cntSlot )
	{
		int iSlotMax
			= Mathf.Min( this.Length,
						Mathf.Min( card.list_Artifact_PID.Count,
									card.list_Artifact_EnhancePoint.Count ) );

		for (int i = 0; i < iSlotMax; ++i)
		{
			this.Values[i].SetSlot( card.list_Artifact_PID[i], card.list_Artifact_EnhancePoint[i] );
		}
	}


	/// <summary>
	/// The enhance step the cached recipe was looked up for. validateEnhanceRecipe compares against
	/// it to decide whether to look the recipe up again.
	/// </summary>
	private byte _byCharEnhanceForRecipe;
	private Enhance_Source _recipeMasterRef;
	/// <summary>
	/// Reading Recipe may trigger a lookup with the owner's current enhance. It can still return
	/// null when the owner or its master is missing or the lookup finds nothing.
	/// </summary>
	public Enhance_Source Recipe { get { validateEnhanceRecipe(); return this._recipeMasterRef; } }
	/// <summary>
	/// Created once by validateStatBattlePower and then kept. setSlot reports equip changes to it
	/// only after it exists.
	/// </summary>
	private Info_Stat.MyCharTotalStat_BattlePower _statBattlePower;

	private bool validateEnhanceRecipe ()
	{
		if (this._recipeMasterRef != null)
		{
			return true;
		}

		// A cached recipe is returned as-is, even if the owner's enhance has changed since. Only
		// the overload below checks the step.
		return validateEnhanceRecipe( GetCharEnhance() );
	}



	// char enhance value가 이미 업데이트되기 한 이후에 호출되어야 한다.
	private bool validateEnhanceRecipe ( byte byCharEnhance )
	{
		// Looks the recipe up again when nothing is cached or the step differs. For example, with
		// a recipe cached for step 2 and a call with 3, the step becomes 3, the reference is
		// reset, and a lookup is made for step 3.
		if ((this._recipeMasterRef == null) || (this._byCharEnhanceForRecipe != byCharEnhance))
		{
			this._byCharEnhanceForRecipe = byCharEnhance;

			// Reset first so that a missing master or a failed lookup leaves null rather than the
			// previous step's recipe.
			this._recipeMasterRef = null;
			var masterChar = GetCharMaster();
			if (masterChar != null)
			{
				this._recipeMasterRef = MonoSingleton<Info_Manager>.instance.Card_Reference.GetCharEnhanceRecipe
					(masterChar.iRecipe_PID, this._byCharEnhanceForRecipe);
			}
		}

		return (this._recipeMasterRef != null);
	}



	/// <summary>
	/// Builds the stat object from the owner's master, evolution and enhance. It reports every slot
	/// that has a PID but is not yet EQUIP_ON, then refreshes the recipe slots. It returns false
	/// when there is no owner or master.
	/// </summary>
	private bool validateStatBattlePower()
	{
		if (this._statBattlePower == null)
		{
			var masterChar = GetCharMaster();
			if (masterChar != null)
			{
				byte byCharEvolution, byCharEnhance;
				int iCharLevel;
				GetCharEvolutionEnhanceLevel( out byCharEvolution, out byCharEnhance, out iCharLevel );

				this._statBattlePower = new MyCharTotalStat_BattlePower(masterChar, byCharEvolution, byCharEnhance, this);

				foreach (var item in this.Values)
				{
					var artifact = item as PlayerSlotArtifactInfo;
					if (artifact.IsEquipOnNotApplyed())
					{
						this._statBattlePower.OnArtifactEquipOn(artifact.itemMaster);
					}
				}

				// Passes bCharEnhance false so slots are not cleared. Slots holding a PID are
				// marked EQUIP_ON, so they stop reporting IsEquipOnNotApplyed.
				onCharEnhanceForRecipe( iCharLevel, byCharEnhance, false );
			}
		}

		return (this._statBattlePower != null);
	}

	#endregion Constructors and References



	#region Overrides

	/// <summary>
	/// GetSlot returns null for an index at or past Length, and setSlot then does nothing.
	/// </summary>
	public override void SetSlot ( int idxSlot, int pid, int val )
	{
		setSlot( GetSlot( idxSlot ), pid, val );
	}



	private void setSlot ( PlayerSlotArtifactInfo slot, int pid, int val )
	{
		if (slot == null)
		{
			return;
		}

		if (this._statBattlePower != null)
		{
			// Reports only a real PID change on a slot whose recipe master is known, passing that
			// slot's current recipe master.
			if ((slot.iItemPID != pid) && (slot.itemMaster != null))
			{
				this._statBattlePower.OnArtifactEquipOn( slot.itemMaster );
			}
		}

		slot.SetSlot( pid, val );
	}

	#endregion Overrides



	#region Char State Functions	

	public void OnCharEvolution(byte byCharEvolution)
	{
		if (this._statBattlePower != null)
		{
			this._statBattlePower.OnCharEvolution(byCharEvolution);
		}
	}



	public void OnCharEnhance ( int iCharLevel, byte byCharEnhance )
	{
		// The recipe is refreshed with bCharEnhance true, which clears each slot it covers before
		// assigning the new recipe item. Only after that is the stat object told.
		onCharEnhanceForRecipe( iCharLevel, byCharEnhance, true );
		
		if (this._statBattlePower != null)
		{
			this._statBattlePower.OnCharEnhance(byCharEnhance);
		}
	}



	private void onCharEnhanceForRecipe ( int iCharLevel, byte byCharEnhance, bool bCharEnhance )
	{
		// char enhance value가 이미 업데이트되기 한 이후에 호출되어야 한다.
		if (validateEnhanceRecipe( byCharEnhance ))
		{
			// Slot i receives recipe entry i, for min(recipe length, 6) slots.
			int checkLength = Mathf.Min( this._recipeMasterRef.Length, this.Length );
			for (int i = 0; i < checkLength; ++i)
			{
				this.Values[i].SetRecipeItemPID( this._recipeMasterRef[i], iCharLevel, bCharEnhance );
			}
		}

	}



	public void OnLevelUp ( int iCharLevel )
	{
		// Does nothing until a recipe has been cached by an enhance or validation call.
		if (this._recipeMasterRef != null)
		{
			int checkLength = Mathf.Min( this._recipeMasterRef.Length, this.Length );
			for (int i = 0; i < checkLength; ++i)
			{
				this.Values[i].OnLevelUp( iCharLevel );
			}
		}
	}



	public void ValidateStates ( int iCharLevel, byte byCharEvolution, byte byCharEnhance )
	{
		if (this._recipeMasterRef == null)
		{
			// Runs only while no recipe is cached, and then passes bCharEnhance false so slot data
			// is kept.
			onCharEnhanceForRecipe( iCharLevel, byCharEnhance, false );
		}
	}

	#endregion Char State Functions



	#region Item state functions

	public void OnHaveItemFirstAdded ( int iCharLevel, int iAddedItemPID )
	{
		// Inventory events reach the slots only after a recipe is cached. Each slot still ignores
		// them if it holds an item or has no recipe master.
		if (this._recipeMasterRef != null)
		{
			foreach (PlayerSlotArtifactInfo info in this.Values)
			{
				info.OnHaveItemFirstAdded( iCharLevel, iAddedItemPID );
			}
		}
	}



	public void OnHaveItemQtyChanged ( int iCharLevel, int itemPID )
	{
		if (this._recipeMasterRef != null)
		{
			foreach (PlayerSlotArtifactInfo info in this.Values)
			{
				info.OnHaveItemQtyChanged( iCharLevel, itemPID );
			}
		}
	}

	public void OnHaveItemRemoved ( int iCharLevel, int iRemovedItemPID )
	{
		if (this._recipeMasterRef != null)
		{
			foreach (PlayerSlotArtifactInfo info in this.Values)
			{
				info.OnHaveItemRemoved( iCharLevel, iRemovedItemPID );
			}
		}
	}

	#endregion Item state functions



	#region Stat Calculation

	/// <summary>
	/// 동시 조건 : 모든 슬롯(아티팩트)/ 모든 레벨업 레벨 / 모든 각성 단계 
	/// </summary>
	public void CalcCharTotalStatTo ( int iCharLevel, ref CharStat_Result totalCharStat )
	{
		// May build the stat object first. If that fails, totalCharStat is left as passed in.
		if (validateStatBattlePower())
		{
			this._statBattlePower.CalcCharTotalStatTo( iCharLevel, this, ref totalCharStat );
		}
	}

	public int GetCharStateAndBattlePower (int iCharLevel, byte byCharEvolution, byte byCharEnhance,
											PlayerSlotSkillList skillList,
											ref CharStat_Result totalStats)
	{
		// Stays 0, with totalStats untouched, when the stat object cannot be built.
		int retBattlePower = 0;
		if (validateStatBattlePower())
		{
			//전투력 연산
			retBattlePower = this._statBattlePower.GetTatalStatAndBattlePower(ref totalStats, iCharLevel, byCharEvolution, byCharEnhance, this, skillList);
		}


		//여기서 BaseStat은 사용하지 않음

		return retBattlePower;
	}

	/// <summary>
	/// 스텟 UI 에서 보여줄 특수 타입 스탯 획득
	/// </summary>
	public void GetCharStatsForStatUI(int iCharLevel, ref CharStat_Result totalStats, ref CharStat_Result baseStats)
	{
		if (validateStatBattlePower())
		{
			//아티펙트 연산 
			_statBattlePower.GetCharStatsForStatUI(iCharLevel, this, ref totalStats, ref baseStats);
		}
		else
		{
			// Unlike the other stat methods, this one clears both outputs when no stat object can
			// be built.
			totalStats.Clear();
			baseStats.Clear();
		}
	}

	#endregion Stat Calculation



	#region Stat UI
	public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipState ( int idxSlot, int iCharLevel, bool bReCheckState )
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE retState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

		// Any index outside 0 to Length-1, including a negative one, yields UNKNOWN.
		if (0 <= idxSlot && idxSlot < this.Length)
		{
			retState = this.Values[idxSlot].GetEquipState( iCharLevel, bReCheckState );
		}

		return retState;
	}



	public PlayerSlotArtifactInfo.EEQUIP_STATE[] GetEquipStates ( bool bHaveChar, int iCharLevel, bool bReCheckState )
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE[] retEquipStates
			= new PlayerSlotArtifactInfo.EEQUIP_STATE[] {
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN,
				PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN, PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN };

		// Without an owned character, all six entries stay UNKNOWN and no slot is checked.
		if (bHaveChar)
		{
			for (int i = 0; i < 6; ++i)
			{
				retEquipStates[i] = this.Values[i].GetEquipState( iCharLevel, bReCheckState );
			}
		}

		return retEquipStates;
	}



	public PlayerSlotArtifactInfo.EEQUIP_STATE CalcEquipStateHaveItemOrNot (int idxSlot, int itemPID, int iCharLevel)
	{
		PlayerSlotArtifactInfo.EEQUIP_STATE retNewState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

		// Reading Recipe here can run the recipe lookup, so this works before any character event
		// has cached it.
		if ((0 <= idxSlot && idxSlot < this.Length) && (this.Recipe != null))
		{
			retNewState = this.Values[idxSlot].GetEquipStateHaveItemOrNot( itemPID, iCharLevel );
		}

		return retNewState;
	}

	#endregion Stat UI

	#region Recv Packet processes

	/// <summary>
	/// 자동 아티팩트 장착을 통해 변경이 일어난 슬롯 위치 반환
	/// </summary>
	public List<int> Recv_Rpy_Item_PutOn_Auto ( BrivaFen.Rpy_Item_PutOn_Auto rpy )
	{
		// Collects the indices of slots whose PID differs from the reply. For example, current
		// [10, 0, …] against reply [10, 20, …] updates and returns only index 1.
		List<int> itsa = new List<int>();

		// The enhance point list is read with the same index, so it must hold at least this many
		// entries.
		int iUpdateSlotLen = Mathf.Min( this.Length, rpy.list_Artifact_PID.Count );

		for (int i = 0; i < iUpdateSlotLen; ++i)
		{
			PlayerSlotArtifactInfo target = this.Values[i];
			int pid = rpy.list_Artifact_PID[i];
			if (target.iPID != pid)
			{
				this.setSlot( target, pid, rpy.list_Artifact_EnhancePoint[i] );
				itsa.Add( i );
			}
		}

		return itsa;
	}



	public void Recv_Rpy_Artifact_Enhance (int idxSlot, int iEnhancePoint)
	{
		// Goes through the base SetValue, so the slot's onSetValue recomputes its enhance level
		// and stats.
		this.SetValue( idxSlot, iEnhancePoint );
	}

	#endregion
}
