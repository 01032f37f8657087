///////////////////////////////////////////////////////////////////////////////
// PlayerSlotArtifactInfo
//	: 유저 정보 중 캐릭터 한마리의 아티팩트 슬롯 하나의 정보를 나타냄.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 정해진 6개의 장착 같은 슬롯 중 하나의 ] 아티팩트 정보]
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;

/// <summary>
/// One artifact slot: the base PID is the equipped item and the base value its enhance points,
/// while the recipe item PID and equip state track what could go into the slot.
/// </summary>
public class PlayerSlotArtifactInfo : PlayerSlotInfo
{
	#region Constructors and Clear

	public PlayerSlotArtifactInfo()
		:base()
	{
		this.iRecipeItemPID = 0;
		this._recipeItemMasterRef = null;
		this._byEnhance_NotUseDirectly = 0;	// 유니티 3.2에서 property의 on-demand 미지원으로, 어쩔 수 없이 setter쓸때 주의해서 쓰거나 setter금지
		this.eEquipState = EEQUIP_STATE.UNKNOWN;
	}



	/// <summary>
	/// Runs from the base constructor before this class's field initializers finish only in theory;
	/// here _enhanceStat is initialized at declaration, so Clear is safe to reach it.
	/// </summary>
	protected override void onClear ()
	{
		this.iRecipeItemPID = 0;
		this._recipeItemMasterRef = null;
		this.eEquipState = EEQUIP_STATE.UNKNOWN;
		this.byEnhance = 0;
		this._enhanceStat.Clear();
	}



	/// <summary>
	/// Any positive item PID marks the slot EQUIP_ON; a zero PID leaves the previous state
	/// untouched.
	/// </summary>
	protected override void onSetPID ()
	{
		if (0 < this.iItemPID)
		{
			this.eEquipState = EEQUIP_STATE.EQUIP_ON;
		}
	}



	/// <summary>
	/// Recomputes enhance level from the rarity and enhance points, and rebuilds enhance stats only
	/// when the level actually changes, e.g. points rising within the same level skip the rebuild.
	/// </summary>
	protected override void onSetValue ()
	{
		if (this._recipeItemMasterRef != null)
		{
			// Reads the backing field rather than byEnhance, so the getter's lazy fill cannot make
			// the comparison see the new value already.
			var newByEnhance = MonoSingleton<Info_Manager>.instance.Item_Reference.GetItemEnhance(this._recipeItemMasterRef.ItemRarityType, this.iEnhancePoint);
			if (this._byEnhance_NotUseDirectly != newByEnhance)
			{
				this.byEnhance = newByEnhance;
				this._enhanceStat.Set(
					this._recipeItemMasterRef.GetEnhanceStatInfo(),
					this.byEnhance);
			}
		}
	}



	protected override void onCopyFrom ( PlayerSlotInfo src )
	{
		PlayerSlotArtifactInfo srcArtifact = src as PlayerSlotArtifactInfo;
		if (srcArtifact != null)
		{
			this.iRecipeItemPID = srcArtifact.iRecipeItemPID;
			this._recipeItemMasterRef = srcArtifact.itemMaster;
			this.eEquipState = srcArtifact.eEquipState;
			this.byEnhance = srcArtifact.byEnhance;
			this._enhanceStat.CopyFrom( srcArtifact.enhanceStat );
		}
	}

	#endregion Constructors and Clear



	#region Recipe Item getter

	private Info_Item.Master_Item _recipeItemMasterRef;
	public int iItemPID { get { return this.iPID; } }			// 하나의 슬롯에는 하나의 아이템을 등록한다는 가정
	public int iEnhancePoint { get { return this.iValue; } }	// 하나의 슬롯에는 하나의 아이템을 등록한다는 가정
	public int iRecipeItemPID { get; private set; }
	public Info_Item.Master_Item itemMaster { get { return this._recipeItemMasterRef; } }
	#endregion Recipe Item getter



	#region Setters + @

	/// <summary>
	/// With bCharEnhance the whole slot is cleared first, so a character enhance drops the equipped
	/// item and enhance data before the new recipe is set.
	/// </summary>
	public void SetRecipeItemPID( int recipeItemPID, int iCharLevel, bool bCharEnhance )
	{
		if (bCharEnhance)
		{
			this.Clear();
		}
		else if (0 < this.iItemPID)
		{
			this.eEquipState = EEQUIP_STATE.EQUIP_ON;
		}

		this.iRecipeItemPID = recipeItemPID;
		// The master stays null if the recipe PID is zero or the lookup fails, which makes every
		// later equip state handler skip this slot.
		this._recipeItemMasterRef = null;	// 나중에 계산해서 구하기 전까지는 없는 걸로 간주한다.
		if (0 < recipeItemPID)
		{
			if (MonoSingleton<Info_Manager>.instance.Item.TryGetItem( this.iRecipeItemPID, out this._recipeItemMasterRef ))
			{
				// An equipped slot only refreshes its enhance stats; equip state is checked only
				// for empty slots.
				if (0 < this.iItemPID)
				{
					this._enhanceStat.Set( this._recipeItemMasterRef.GetEnhanceStatInfo(), this.byEnhance );
				}
				else
				{
					this.doCheckEquipState( iCharLevel );
				}
			}
		}
	}

	#endregion Setters + @



	#region Equip State

	public enum EEQUIP_STATE
	{
		/// <summary>
		/// 세팅되어 있고, 상태에도 반영되어 있음.
		/// </summary>
		EQUIP_ON,

		/// <summary>
		/// 장착 가능 : 캐릭 레벨 + 보유하고 있음
		/// </summary>
		EQUIP_ENABLE,

		/// <summary>
		/// 장착 가능[캐릭 레벨 만족해도] : 캐릭 레벨 + 융합이력 만족
		/// </summary>
		FUSE_ENABLE,


		/// <summary>
		/// 장착 가능했지만 장착조건(캐릭터 레벨)을 만족하지 못해서 레시피만 보유함.
		/// </summary>
		EQUIP_ENABLE_BUT_LEVEL,

		/// <summary>
		/// 장착 가능했지만 장착조건(캐릭터 레벨)을 만족하지 못해서 융합에만 사용 가능함.
		/// </summary>
		FUSE_ENABLE_BUT_LEVEL,

		/// <summary>
		/// 빈 슬롯(융합할 재료 아이템조차 보유하고 있지 않음.)
		/// </summary>
		NOT_HAVE,

		/// <summary>
		/// 장착 가능성 체크 아직 시행 안 됨.
		/// </summary>
		UNKNOWN,
	}
	public EEQUIP_STATE eEquipState { get; private set; }
	public bool IsSortOfEquipEnableState { get { return (this.eEquipState == EEQUIP_STATE.EQUIP_ENABLE) || (this.eEquipState == EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL); } }
	public bool IsSortOfFuseEnabelState { get { return (this.eEquipState == EEQUIP_STATE.FUSE_ENABLE) || (this.eEquipState == EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL); } }



	/// <summary>
	/// Owning the recipe item itself wins over fuse checks; only without it are fuse materials
	/// considered.
	/// </summary>
	private void doCheckEquipState( int iCharLevel )
	{
		var foundHaveItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem( this.iRecipeItemPID );
		if (foundHaveItem != null)
		{
			this.doCheckEquipStateRecipeHaveItem( iCharLevel );
		}
		else
		{
			this.doCheckEquipStateFuseEnableOrNot( iCharLevel );
		}
	}



	private void doCheckEquipStateRecipeHaveItem( int iCharLevel )
	{
		this.eEquipState = this.calcEquipStateRecipeItem( iCharLevel );
	}



	private void doCheckEquipStateFuseEnableOrNot( int iCharLevel )
	{
		this.eEquipState = this.calcEquipStateFuseItemOrNot( iCharLevel );
	}



	private EEQUIP_STATE calcEquipStateRecipeItem( int iCharLevel )
	{
		// Assumes _recipeItemMasterRef is non-null; every caller checks it first.
		return (iCharLevel >= this._recipeItemMasterRef.Require_Level) ? EEQUIP_STATE.EQUIP_ENABLE : EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL;
	}



	/// <summary>
	/// Defaults to NOT_HAVE when fusing is impossible, regardless of level.
	/// </summary>
	private EEQUIP_STATE calcEquipStateFuseItemOrNot( int iCharLevel )
	{
		EEQUIP_STATE retNewState = EEQUIP_STATE.NOT_HAVE;

		if (MonoSingleton<Info_Manager>.instance.Item.IsArtefactEnableFuse( this._recipeItemMasterRef ))
		{
			retNewState = (iCharLevel >= this._recipeItemMasterRef.Require_Level) ? EEQUIP_STATE.FUSE_ENABLE : EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL;
		}

		if (this.eEquipState != retNewState)
		{
			this.eEquipState = retNewState;
		}

		return this.eEquipState;
	}



	/// <summary>
	/// Only empty slots with a known recipe react; a slot already in an equip enable state keeps it
	/// since adding items cannot lower it.
	/// </summary>
	public void OnHaveItemFirstAdded ( int iCharLevel, int iAddedItemPID )
	{
		if ((0 >= this.iItemPID) && (this._recipeItemMasterRef != null))
		{
			if (!this.IsSortOfEquipEnableState)
			{
				// 레시피 Item : 보유하고 있고 장착 가능 상태로 즉시 바뀜.
				if (this._recipeItemMasterRef.PID == iAddedItemPID)
				{
					this.doCheckEquipStateRecipeHaveItem( iCharLevel );
				}
				// 융합재료 Item : 만족 여부 다시 체크
				else
				{
					this.doCheckEquipStateFuseEnableOrNot( iCharLevel );
				}
			}
		}
	}

	/// <summary>
	/// A change in the recipe item's own quantity is ignored; only material counts can change fuse
	/// eligibility.
	/// </summary>
	public void OnHaveItemQtyChanged ( int iCharLevel, int itemPID )
	{
		if ((0 >= this.iItemPID) && (this._recipeItemMasterRef != null))
		{
			// 레시피 Item : 보유 + 장착 가능 상태 -> 체크 필요 없음
			if (this._recipeItemMasterRef.PID != itemPID && !this.IsSortOfEquipEnableState)
			{				
				// 융합재료 Item : 만족 여부 다시 체크
				this.doCheckEquipStateFuseEnableOrNot( iCharLevel );
			}
		}
	}



	/// <summary>
	/// Losing the recipe item falls back to the fuse check; losing another item only matters when
	/// the slot was fuse enabled.
	/// </summary>
	public void OnHaveItemRemoved ( int iCharLevel, int iRemovedItemPID )
	{
		if ((0 >= this.iItemPID) && (this._recipeItemMasterRef != null))
		{
			// 레시피 Item : 보유하고 있다가 사라짐. 어떤 융합재료가 동일하게 재료가 되는지 다시 체크해야함
			if (this._recipeItemMasterRef.PID == iRemovedItemPID)
			{
				this.doCheckEquipStateFuseEnableOrNot( iCharLevel );
			}
			// 융합재료 Item : 만족 여부 다시 체크
			else if (this.IsSortOfFuseEnabelState)
			{
				this.doCheckEquipStateFuseEnableOrNot( iCharLevel );
			}
		}
	}



	public void OnLevelUp ( int iCharLevel )
	{
		if ((0 >= this.iItemPID) && (this._recipeItemMasterRef != null))
		{
			// 보유 + 장착 가능 상태/ 융합 가능 상태 모두의 경우에 캐릭터 레벨업에 따른 상태 체크가 필요함.
			this.doCheckEquipState( iCharLevel );
		}
	}



	/// <summary>
	/// Recomputes when asked or when never computed; equipped slots and slots without a recipe
	/// return their stored state unchanged.
	/// </summary>
	public EEQUIP_STATE GetEquipState ( int iCharLevel, bool bReCheckState )
	{
		if (bReCheckState || (this.eEquipState == EEQUIP_STATE.UNKNOWN))
		{
			if ((0 >= this.iItemPID) && (this._recipeItemMasterRef != null))
			{
				// 보유 + 장착 가능 상태/ 융합 가능 상태 모두의 경우에 캐릭터 레벨업에 따른 상태 체크가 필요함.
				this.doCheckEquipState( iCharLevel );
			}
		}

		return this.eEquipState;
	}



	/// <summary>
	/// Answers for a hypothetical item: the recipe item maps to EQUIP_ON or EQUIP_ENABLE ignoring
	/// level, other items to FUSE_ENABLE if fusing is possible, else UNKNOWN.
	/// </summary>
	public EEQUIP_STATE GetEquipStateHaveItemOrNot ( int itemPID, int iCharLevel )
	{
		EEQUIP_STATE retState = EEQUIP_STATE.UNKNOWN;

		if (this._recipeItemMasterRef != null)
		{
			if (this._recipeItemMasterRef.PID == itemPID)
			{
				retState = (this.GetEquipState( iCharLevel, true ) == EEQUIP_STATE.EQUIP_ON)
					? EEQUIP_STATE.EQUIP_ON
					: EEQUIP_STATE.EQUIP_ENABLE;
			}
			else if (MonoSingleton<Info_Manager>.instance.Item.IsArtefactEnableFuse( this._recipeItemMasterRef ))
			{
				retState = EEQUIP_STATE.FUSE_ENABLE;
			}
		}

		return retState;
	}



	/// <summary>
	/// True for an equipped item whose state was not yet set to EQUIP_ON, e.g. right after a
	/// character enhance cleared the state.
	/// </summary>
	public bool IsEquipOnNotApplyed ()
	{
		return ((0 < this.iItemPID) && (this.eEquipState != EEQUIP_STATE.EQUIP_ON));
	}

	#endregion Equip State



	#region Up Grade Pt

	private byte _byEnhance_NotUseDirectly;
	/// <summary>
	/// 0 ~ 장착 가능한가 Max치 사이.
	/// </summary>
	public byte byEnhance
	{
		// Lazily derives the level when the cached value is 0; a true level of 0 with positive
		// points is recomputed on every read.
		get
		{
			if ((this._byEnhance_NotUseDirectly == 0) && (0 < this.iEnhancePoint) && (this._recipeItemMasterRef != null))
			{
				this._byEnhance_NotUseDirectly
					= MonoSingleton<Info_Manager>.instance.Item_Reference.GetItemEnhance( this._recipeItemMasterRef.ItemRarityType, this.iEnhancePoint );
			}

			return this._byEnhance_NotUseDirectly;
		}

		set
		{
			this._byEnhance_NotUseDirectly = value;
		}
	}



	private Info_Stat.ArtifactStat_Values _enhanceStat = new Info_Stat.ArtifactStat_Values();
	public Info_Stat.ArtifactStat_Values enhanceStat { get { return this._enhanceStat; } }

	#endregion Up Grade Pt
}
