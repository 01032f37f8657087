///////////////////////////////////////////////////////////////////////////////
// PlayerSlotInfo
//	: 유저 정보 중 슬롯 하나의 정보를 나타냄.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 정해진 장착 같은 슬롯 중 하나의 ] 아티팩트/스킬 정보
//	 - 일반 정수가 같이 쓰이는데 꼭 형식이 있는 게 아니고 PID + 정수 or PID+PID 
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;
using System.Collections;

/// <summary>
/// Base slot holding a PID and one value; subclasses attach meaning and react through the on*
/// hooks.
/// </summary>
public class PlayerSlotInfo : System.IComparable<PlayerSlotInfo>
{
	/// <summary>
	/// 상속 클래스 제한 생성.
	/// </summary>
	protected PlayerSlotInfo ()
	{
		this.Clear();
	}



	#region Global refereces

	public int iPID { get; private set; }			// 프로덕트의 대표키 중 하나.
	public int iValue { get; private set; }			// 여러 값을 보유할 수 있는데, 편하게 접근 가능한 값 하나만 명시적 설정

	#endregion Global refereces



	#region Comparer

	public int CompareTo(object obj)
	{
		PlayerSlotInfo other = obj as PlayerSlotInfo;
		if (other == null)
		{
			// Any non-slot object, including null, sorts before this slot.
			return 1;
		}

		return CompareTo( other );
	}

	/// <summary>
	/// PID 기준으로 비교한다.
	/// </summary>
	public int CompareTo(PlayerSlotInfo other)
	{
		// Throws when other is null, unlike the object overload.
		return this.iPID.CompareTo( other.iPID );
	}

	#endregion Comparer



	#region << Clear and Setters >>
		
	protected virtual void onClear () {}
	/// <summary>
	/// Set되어 있는 데이터를 지운다.
	/// </summary>
	public void Clear ()
	{
		this.iPID = 0;
		this.iValue = 0;

		onClear();
	}

	

	protected virtual void onSetPID() {}
	/// <summary>
	/// 스킬 PID + lv 혹은 아티팩트 PID & enhancePt 이 하나의 대표 부분을 설정한다.
	/// </summary>
	public void SetSlot ( int pid, int val )
	{
		this.iPID = pid;

		// Runs before SetValue so subclass state from the new PID is ready when the value hook
		// fires.
		onSetPID();

		this.SetValue( val );
	}



	protected virtual void onSetValue() {}
	/// <summary>
	/// 스킬 혹은 아티팩트의 한개의 PID를 제외한 값을 갱신할 때 쓰인다.
	/// </summary>
	public void SetValue ( int val )
	{
		// A value on an empty slot is always stored as 0, e.g. SetSlot(0, 5) keeps iValue 0.
		this.iValue = (0 < this.iPID) ? val : 0;
		onSetValue();
	}

	#endregion << Clear and Setters >>



	#region << Copy from >>
	
	protected virtual void onCopyFrom(PlayerSlotInfo src) {}
	/// <summary>
	/// 스킬 혹은 아티팩트의 Source(src)로 부터 복사해온다.
	/// </summary>
	public void CopyFrom(PlayerSlotInfo src)
	{
		this.iPID = src.iPID;
		this.iValue = src.iValue;

		onCopyFrom(src);
	}

	#endregion << Copy from >>
}
