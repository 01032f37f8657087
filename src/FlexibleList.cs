/*
 * Spawns copies of a serialized template prefab as children of this object, either laid out on a
 * grid or simply instantiated under this transform. The public Create overloads skip everything
 * when no prefab is set. Otherwise they hand off to the subclass doCreate and then deactivate the
 * template so only the copies remain visible. Each copy is passed to a callback with its index or
 * appended to the caller's list.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class FlexibleList : CachingMonoBehaviour {
	[SerializeField] protected GameObject	_prefab;						//inst 시킬 대상

	public delegate void FuncOnCreate(int i, GameObject go);				//instantiate 후 작업들이 있을 경우

	protected abstract void doCreate(int cntTotal, FlexibleList.FuncOnCreate func);	//특정갯수만큼 생성후 해당 이벤트 호출
	protected abstract void doCreate(int cntTotal, ref List<GameObject> lstGo);		//특정갯수만큼 추가 리스트에 담기

	protected override void OnDestroy() {
		_prefab = null;
		base.OnDestroy();
	}

	public override void SetActive(bool bActive) {
		base.SetActive(bActive);
		// Only hiding passes through to the template; showing the list leaves the template
		// inactive.
		if (!bActive)
			_prefab.SetActive(false);
	}

	public void Create(int cntTotal, FlexibleList.FuncOnCreate func) {
		if (_prefab == null)
			return;
		doCreate(cntTotal, func);
		_prefab.SetActive(false);
	}
	public void Create(int cntTotal, ref List<GameObject> lstGo) {
		if (_prefab == null)
			return;
		doCreate(cntTotal, ref lstGo);
		_prefab.SetActive(false);
	}
}


public class FlexibleList2D : FlexibleList {
	[SerializeField] int		 _cntHorizontal = 1;					//가로 갯수
	[SerializeField] int		 _cntVertical = 1;						//세로 갯수
	[SerializeField] Vector2	 _posStart = Vector2.zero;				//보정 시작위치	
	[SerializeField] Vector2	 _strideSize = Vector2.zero;			//보정 이동 size

	public float	strideSizeX { get { return _strideSize.x; } }
	public float	strideSizeY { get { return _strideSize.y; } }
	public int		ColumnCount { get { return _cntHorizontal; } }
	public int		LineCount	{ get { return _cntVertical; } }

	public void Create(FlexibleList.FuncOnCreate func) {
		doCreate2DList(func);
	}
	public void Create(int cntHor, int cntVer, FlexibleList.FuncOnCreate func) {
		_cntHorizontal = Mathf.Max(1, cntHor);
		_cntVertical = Mathf.Max(1, cntVer);
		doCreate2DList(func);
	}

	void doCreate2DList(FlexibleList.FuncOnCreate func, int cntForceMax = 0) {
		if (_prefab == null)
			return;
		doCreate2D(cntForceMax, func, null);
		_prefab.SetActive(false);
	}
	protected override void doCreate(int cntTotal, FlexibleList.FuncOnCreate func) {
		if (_cntHorizontal <= 0)
			_cntHorizontal = 1;
		// The row count is rounded up from the total and the column count: 7 items in 3 columns
		// give 7/3 = 2 rows, plus 1 for the remainder, so 3 rows.
		_cntVertical = cntTotal / _cntHorizontal;
		if ((cntTotal % _cntHorizontal) > 0)
			++_cntVertical;
		doCreate2D(cntTotal, func, null);
	}
	protected override void doCreate(int cntTotal, ref List<GameObject> lstGo) {
		if (_cntHorizontal <= 0)
			_cntHorizontal = 1;
		_cntVertical = cntTotal / _cntHorizontal;
		if ((cntTotal % _cntHorizontal) > 0)
			++_cntVertical;
		doCreate2D(cntTotal, null, lstGo);
	}

	void doCreate2D(int cntForceMax, FlexibleList.FuncOnCreate func, List<GameObject> lstGo) {
		GameObject	goMe	= this.cachingGO;
		float		startX	= _posStart.x;
		float		startY	= _posStart.y;
		int			id		= 0;
		// A cntForceMax of zero fills the whole grid, while a positive value caps how many copies
		// are made.
		int			cntCr	= cntForceMax > 0 ? cntForceMax : _cntHorizontal * _cntVertical;
		for (int v = 0; v < _cntVertical && cntCr > 0; ++v) {
			// The last row takes only what remains, so 7 items in 3 columns are laid out as rows
			// of 3, 3 and 1.
			int cntH = cntCr > _cntHorizontal ? _cntHorizontal : cntCr;

			for (int hz = 0; hz < cntH; ++hz) {
				GameObject goNew = NGUITools.AddChild(goMe, _prefab, startX, startY, 0);
				if (func != null)
					func(id, goNew);
				if (lstGo != null)
					lstGo.Add(goNew);

				// X steps right by the stride within a row, and after each row X resets while Y
				// steps down by the stride.
				startX += _strideSize.x;
				++id;
				--cntCr;
			}
			startX	= _posStart.x;
			startY -= _strideSize.y;
		}
	}

	/// <summary>
	/// Returns the start X that centers a row of cntData items on _posStart.x, after clamping
	/// cntData to cntSlot, and outputs the step as dx. With 4 items and a stride of 10, the even
	/// count shifts the start by 5 and leaves 3, and 3&gt;&gt;1 adds one more step of 10. The start
	/// is then x-15, which places the items at -15, -5, 5 and 15.
	/// </summary>
	public float GetCenterAlignStartX(int cntSlot, ref int cntData, out float dx) {
		if (cntData > cntSlot)
			cntData = cntSlot;
		dx						= _strideSize.x;
		float startX			= _posStart.x;
		float fOffsetStartHalf	= dx * 0.5f;
		if (cntData > 1) {
			int cntCalc = cntData;
			if ((cntData & 0x01) == 0) {
				startX -= fOffsetStartHalf;
				--cntCalc;
			}
			if (cntCalc > 0)
				startX -= (cntCalc>>1) * dx;
		}
		return	startX;
	}
}

public class FlexibleList3D : FlexibleList {
	/// <summary>
	/// Copies get no grid offsets here; any placement is left to the callback.
	/// </summary>
	protected override void doCreate(int cntTotal, FlexibleList.FuncOnCreate func) {
		Transform t = cachingTR;
		for (int i = 0; i < cntTotal; ++i) {
			GameObject go = doInstGo(t, i);
			if (func != null)
				func(i, go);
		}
	}

	protected override void doCreate(int cntTotal, ref List<GameObject> lstGo) {
		Transform t = cachingTR;
		for (int i = 0; i < cntTotal; ++i) {
			GameObject go = doInstGo(t, i);
			// Unlike the grid variant, this path adds every copy without checking lstGo for null.
			lstGo.Add(go);
		}
	}

	GameObject doInstGo(Transform trParent, int i) {
		GameObject goInst = (GameObject)GameObject.Instantiate(_prefab);
		SetParent(trParent, goInst.transform);
		return	goInst;
	}
}
