/*
 * A scroll-list cell component. The static Create methods instantiate a prefab under a line or
 * under the panel's scroll root and attach this component if it is missing. Init then positions
 * the cell and starts it hidden and cleared. SetData binds a data index, where a negative index
 * means empty, and toggles visibility to match. RefreshData either clears the cell or asks the
 * shared data linker to fill it. NGUI press, drag, scroll and click events are forwarded to the
 * owning panel, and a drag cancels a press. Subclasses hook in through onInit, clearData,
 * onPressed and onClicked.
 */
using UnityEngine;

public class UIScrollCell : CachingMonoBehaviour
{
	private UIScrollPanel		_scrollPanel;

	private IScrollCellDataLinker	_dataLinker;
	private bool				_isPressed;
	private bool				_isDataCleared;
	/// <summary>
	/// -1 marks an unbound cell; SetData and RefreshData treat any negative index as empty.
	/// </summary>
	private int					_linkedDataAbsIndex = -1;

	//------------------------------------------------------
	// property.

	protected AsyncTextureLink asyncTextureLinker { get { return (_scrollPanel == null) ? null : _scrollPanel.asyncTextureLinker; } }
	protected bool isPressed { get { return _isPressed; } }


	//------------------------------------------------------
	// function

	static public UIScrollCell Create(UIScrollPanel scrollPanel, UIScrollLine scrollLine, GameObject prefab, ref Vector2 cellPos, ref Vector2 cellSize, IScrollCellDataLinker dataLinker)
	{
		UIScrollCell sc = null;

		GameObject goCell = NGUITools.AddChild(scrollLine.cachingGO, prefab);

		if (goCell != null) {
			sc = Init(scrollPanel, goCell, ref cellPos, ref cellSize, dataLinker);
		}

		return sc;
	}

	static public UIScrollCell Create(UIScrollPanel scrollPanel, GameObject prefab, ref Vector2 cellPos, ref Vector2 cellSize, IScrollCellDataLinker dataLinker)
	{
		UIScrollCell sc = null;

		GameObject goCell = NGUITools.AddChild(scrollPanel.goScrollRoot, prefab);
		if (goCell != null) {
			sc = Init(scrollPanel, goCell, ref cellPos, ref cellSize, dataLinker);
		}

		return sc;
	}

	static private UIScrollCell Init(UIScrollPanel scrollPanel, GameObject goCell, ref Vector2 cellPos, ref Vector2 cellSize, IScrollCellDataLinker dataLinker)
	{
		UIScrollCell sc = goCell.GetComponent<UIScrollCell>();
		if (sc == null) {
			sc = goCell.AddComponent<UIScrollCell>();
		}
		sc.Init(scrollPanel, ref cellPos, ref cellSize, dataLinker);
		return sc;
	}

	//---------

	protected virtual void onInit() {
	}

	private void Init(UIScrollPanel scrollPanel, ref Vector2 cellPos, ref Vector2 cellSize, IScrollCellDataLinker dataLinker) {
		_scrollPanel = scrollPanel;
		_dataLinker = dataLinker;

		// cellPos is the top-left corner, so half the size is added to the right and subtracted
		// downward to get the center; e.g. pos (0,0) and size (100,40) give (50,-20).
		float x = cellPos.x + cellSize.x * 0.5f;
		float y = cellPos.y - cellSize.y * 0.5f;

		var boxCollider = GetComponent<BoxCollider>();
		if (boxCollider != null) {
			// The collider center is subtracted so that the collider, rather than the pivot, lands
			// on the computed center.
			Vector2 center = boxCollider.center;
			x -= center.x;
			y -= center.y;
		}

		cachingTR.localPosition = new Vector3(x, y, 0);

		onInit();

		// Reset before setVisible and ClearData so the cell starts hidden and unbound.
		_linkedDataAbsIndex = -1;
		setVisible(false);
		ClearData();
	}

	protected override void OnDestroy() {

		_scrollPanel = null;
		_dataLinker = null;

		base.OnDestroy();
	}


	//-----------------

	public void SetData(int idxData, bool bSelected) {
		_linkedDataAbsIndex = idxData;
		bool bVisible = (_linkedDataAbsIndex >= 0);
		setVisible(bVisible);
		RefreshData(bSelected);
	}

	//-------------

	private void setVisible(bool bVisible) {
		// Changing the enabled state drops any pending press, so a hidden cell never keeps a stale
		// pressed flag.
		if (this.enabled != bVisible) {
			this.enabled = bVisible;
			_isPressed = false;
		}
		NGUITools.SetActive(this.cachingGO, bVisible);
	}

	public void RefreshData(int idxSelectedAbsCell) {
		RefreshData(_linkedDataAbsIndex == idxSelectedAbsCell);
	}

	public void RefreshData(bool bSelected) {
		if (_linkedDataAbsIndex < 0) {
			ClearData();
		}
		else {
			ApplyData(bSelected);
		}
	}

	virtual protected void clearData() {
	}

	public void ClearData() {
		// This guard makes repeated clears cheap; ApplyData resets the flag so the next clear runs
		// clearData again.
		if (_isDataCleared)
			return;

		_isDataCleared = true;
		clearData();
	}

	private void ApplyData(bool bSelected) {
		if (_dataLinker != null) {
			_isDataCleared = false;
			_dataLinker.SetCellData(this, _linkedDataAbsIndex);
			if (bSelected) {
				// Passes true so the panel records the selection without stopping its scroll
				// coroutines, unlike a real click.
				NotifySelected(true);
			}
		}
	}

	//------------------


	private void NotifySelected(bool bJustRefreshData) {
		if (_scrollPanel != null) {
			_scrollPanel.NotifyClicked(this, _linkedDataAbsIndex, bJustRefreshData);
		}
	}

	private void setPressed(bool bPressed, bool bCancelByDrag) {
		_isPressed = bPressed;
		onPressed(bPressed, bCancelByDrag);
	}

	private void OnScroll(float delta) {
		if (_scrollPanel != null) {
			_scrollPanel.NotifyScroll(delta);
		}
	}

	virtual protected void onPressed(bool bPressed, bool bCancelByDrag) {
	}

	private void OnPress(bool bPressed) {
		setPressed(bPressed, false);
	}


	private void OnDragStart() {
		if (_scrollPanel != null) {
			_scrollPanel.NotifyDragStart();
		}
	}

	private void OnDrag(Vector2 delta) {
		if (_isPressed) {
			// cancel pressed.
			setPressed(false, true);
		}
		if (_scrollPanel != null) {
			_scrollPanel.NotifyDragging(ref delta);
		}
	}

	private void OnDragEnd() {
		if (_scrollPanel != null) {
			_scrollPanel.NotifyDragEnd();
		}
	}

	virtual protected void onClicked() {
	}

	private void OnClick() {
		onClicked();

		NotifySelected(false);
	}
}
