/*
 * One row or column of scroll cells that moves as a unit. With one cell per line, the cell's own
 * object carries the line, and _offsetPos keeps the cell's centered position relative to the line
 * origin. With more cells, a child object is created at the line position and the cells are laid
 * out from its local origin using the calculator's cell stride. SetData hands consecutive data
 * indices to the cells and blanks any cell beyond the visible count.
 */
using UnityEngine;

public class UIScrollLine : CachingMonoBehaviour
{
	protected UIScrollCell[]	_cells;

	protected bool				_isVisibleLine;

	protected Vector2			_offsetPos = Vector2.zero;

	//------------------------------------------------------
	// function

	static public UIScrollLine Create(UIScrollPanel scrollPanel, GameObject cellPrefab, ref Vector2 pos, int cntCell, ref Vector2 cellSize, IScrollCellDataLinker dataLinker) {
		UIScrollLine scrollLine = null;

		if (cntCell == 1) {
			UIScrollCell scrollCell = UIScrollCell.Create(scrollPanel, cellPrefab, ref pos, ref cellSize, dataLinker);
			scrollLine = scrollCell.cachingGO.AddComponent<UIScrollLine>();
			scrollLine.Init(scrollCell, ref pos);
		} else {
			GameObject goLine = NGUITools.AddChild(scrollPanel.goScrollRoot);
			scrollLine = goLine.AddComponent<UIScrollLine>();
			scrollLine.Init(scrollPanel, cellPrefab, ref pos, cntCell, ref cellSize, dataLinker);
		}

		return scrollLine;
	}


	private void Init(UIScrollCell sc, ref Vector2 pos) {
		_cells = new UIScrollCell[1];
		_cells[0] = sc;

		// The offset is the cell center minus the line origin, so SetPosition can move the shared
		// object by the line position plus this offset.
		_offsetPos = (Vector2)sc.cachingTR.localPosition;
		_offsetPos -= pos;
	}

	private void Init(UIScrollPanel scrollPanel, GameObject cellPrefab, ref Vector2 pos, int cntCell, ref Vector2 cellSize, IScrollCellDataLinker dataLinker) {
		cachingTR.localPosition = (Vector3)pos;

		_cells = new UIScrollCell[cntCell];
		_offsetPos = Vector2.zero;

		Vector2 cellPos = Vector2.zero;
		for (int i = 0; i < cntCell; ++i) {
			var sc = UIScrollCell.Create(scrollPanel, this, cellPrefab, ref cellPos, ref cellSize, dataLinker);
			_cells[i] = sc;

			scrollPanel.calulator.CellPos_IncStride(ref cellPos);
		}
	}

	protected override void OnDestroy() {
		_cells = null;

		base.OnDestroy();
	}

	//------------------------

	public void SetPosition(ref Vector2 pos) {
		cachingTR.localPosition = (Vector3)(pos + _offsetPos);
	}

	//------------

	public void SetData(int idxData, int idxSelData, int cntVisible) {
		// Example: idxData 9 and cntVisible 2 with three cells give indices 9, 10 and -1; only the
		// cell whose index equals idxSelData is marked selected.
		_isVisibleLine = (idxData >= 0 && cntVisible > 0);
		if (_cells != null) {
			var it = _cells.GetEnumerator();
			while (it.MoveNext()) {
				var sc = it.Current as UIScrollCell;
				sc.SetData((cntVisible > 0) ? idxData : -1, (idxData == idxSelData));
				--cntVisible;
				++idxData;
			}
		}
	}

	public void RefreshData(int idxSelectedAbsCell) {
		// Lines marked invisible by the last SetData are skipped entirely.
		if (!_isVisibleLine)
			return;
		var it = _cells.GetEnumerator();
		while (it.MoveNext()) {
			var sc = it.Current as UIScrollCell;
			sc.RefreshData(idxSelectedAbsCell);
		}
	}

	//------------------

	public UIScrollCell GetScrollCell(int idxCell) {
		if (_cells == null || idxCell < 0 || idxCell >= _cells.Length)
			return null;

		return _cells[idxCell];
	}
}
