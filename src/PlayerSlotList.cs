///////////////////////////////////////////////////////////////////////////////
// PlayerSlotList<T>
//	: 유저 정보 중 캐릭터 한마리의 <T> 슬롯 종류의 전체를 나타냄.
//	  즉 '아티팩트리스트' or '스킬 리스트'가 상속받아서 공용으로 쓰임.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 장착 같은 슬롯 종류 ]
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;
using System;
using BrivaFen;
using static Info_Char;



/// <summary>
/// Fixed-size slot array for one character. Every slot is created with new T() and is never null.
/// The owner may be null, in which case each owner getter returns 0 or null.
/// </summary>
public class PlayerSlotList<T> : SizeFixedArray<T>
	where T : PlayerSlotInfo, new()
{
	#region Constructor

	protected readonly PlayerCharInfo _ownerChar;

	public PlayerSlotList ( PlayerCharInfo owner, int cntSlot )
		: base( cntSlot, null )
	{
		this._ownerChar = owner;
		for (int i = 0; i < cntSlot; ++i)
		{
			// Filled here so that subclass code can use Values[i] without null checks.
			this.Values[i] = new T();
		}
	}
	
	#endregion Constructor
	
	
	
	#region Control Slots

	protected override void doClear(int i)
	{
		// Delegates to the slot's own Clear and CopyFrom so that subclass hooks such as onClear
		// run.
		this.Values[i].Clear();
	}

	protected override void doCopyFrom(int i, T src)
	{
		this.Values[i].CopyFrom(src);
	}
	
	protected override void doAddValue(int i, T addVal)
	{
	}
			
	#endregion





	#region "Owner Char" member references

	protected bool IsOwnerCharValid ()
	{
		// A null owner makes every getter below fall back to 0 or null instead of throwing.
		return (this._ownerChar != null);
	}



	protected Info_Char.Master_Char GetCharMaster ()
	{
		return IsOwnerCharValid() ? this._ownerChar.charMasterRef : null;
	}



	protected int GetCharPID ()
	{
		return IsOwnerCharValid() ? this._ownerChar.iCard_PID : 0;
	}



	protected byte GetCharEvolution ()
	{
		return IsOwnerCharValid() ? this._ownerChar.byEvolution : (byte)0;
	}



	protected byte GetCharEnhance ()
	{
		return IsOwnerCharValid() ? this._ownerChar.byEnhance : (byte)0;
	}



	public int GetCharLevel ()
	{
		return IsOwnerCharValid() ? this._ownerChar.iLevel : 0;
	}



	protected void GetCharEvolutionEnhanceLevel ( out byte evol, out byte enh, out int level )
	{
		if (IsOwnerCharValid())
		{
			evol = this._ownerChar.byEvolution;
			enh = this._ownerChar.byEnhance;
			level = this._ownerChar.iLevel;
		}
		else
		{
			// Without an owner, all three outputs are zero.
			evol = enh = 0;
			level = 0;
		}
	}
	
	#endregion
	
	
	
	#region Setter & Getter functions

	public virtual void SetSlot ( int idxSlot, int pid, int val )
	{
		// Only the upper bound is checked. An index at or past Length is ignored here, and the
		// getters below return null or -1 for it.
		if (idxSlot < this.Length)
		{
			this.Values[idxSlot].SetSlot( pid, val );
		}
	}
	public void SetValue ( int idxSlot, int val )
	{
		if (idxSlot < this.Length)
		{
			this.Values[idxSlot].SetValue( val );
		}
	}

	protected T GetSlot ( int idxSlot )
	{
		return (idxSlot < this.Length) ? this.Values[idxSlot] : null;
	}
	public int GetPID ( int idxSlot )
	{
		// -1 marks an index past the end, which differs from 0, the value of an empty slot.
		return (idxSlot < this.Length) ? this.Values[idxSlot].iPID : -1;
	}
	public int GetValue ( int idxSlot )
	{
		return (idxSlot < this.Length) ? this.Values[idxSlot].iValue : -1;
	}
	
	#endregion Setter & Getter functions
}
