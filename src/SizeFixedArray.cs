/*
 * Wraps a fixed-length array that returns a default value for reads past the end and ignores
 * writes past the end. Clear and CopyFrom go through overridable per-slot hooks. CopyFrom copies
 * the shared prefix and clears the rest. AddValue adds element by element over the shorter length,
 * through the subclass's doAddValue.
 */
using System;
using UnityEngine;

/// <summary>
/// 연출 리스트에서 기존에 Index Value 값을 사용했던 항목들에 대한 갯수가 자주 변경될 경우 이를 배열 형태로 넣어주는 공통 클래스. 클래스를 생성하여 활용하면 된다.!
/// </summary>
[System.Serializable]
public abstract class SizeFixedArray<T>
{
	[SerializeField]
	protected readonly T _defValue;

	[SerializeField]
	protected T[] Values = null;

	public SizeFixedArray(int cntVal, T defVal)
	{
		Values = new T[cntVal];
		_defValue = defVal;
	}

	public int Length
	{
		get { return Values.Length; }
	}

	public T this[int index]
	{
		get { return (index < Length) ? Values[index] : _defValue; }
		set { if (index < Length) Values[index] = value; }
	}

	virtual public int Get_CheckSum()
	{
		return 0;
	}


	virtual protected void doClear(int i)
	{
		Values[i] = _defValue;
	}

	public void Clear()
	{
		for (int i = 0, cnt = Length; i < cnt; i++) doClear(i);
	}


	virtual protected void doCopyFrom(int i, T src)
	{
		Values[i] = src;
	}

	public void CopyFrom(SizeFixedArray<T> src)
	{
		if (src == null) return;

		int myLen = Length;
		// For example, copying a 3-slot source into 5 slots copies indices 0-2 and resets 3-4 to
		// the default.
		int mib = Math.Min(myLen, src.Length);

		for (int i = 0; i < mib; i++) doCopyFrom(i, src.Values[i]);
		for (int i = mib; i < myLen; i++) doClear(i);
	}

	protected abstract void doAddValue(int i, T addVal);

	public void AddValue(SizeFixedArray<T> ary)
	{
		if (ary == null) return;

		for (int i = 0, ncnt = Math.Min(Length, ary.Length); i < ncnt; i++) doAddValue(i, ary[i]);
	}
}
