/*
 * Builds a column or row of tab buttons from a serialized list of localization keys and content
 * panels. InitButtonList calls the base Create with one button per entry. The doCreate overrides
 * place each instance a stride below, or to the right of, the previous one. onTabButtonCreated
 * initializes each button from the entry at the same index and records it in _lstButton. The
 * selection, enable and content methods then look buttons up by that index.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
class MakeTabButtonInfo
{
	/// <summary>
	/// Inspector entry pairing a label key with the content that the created button will control.
	/// </summary>
	public string nameKeyLocalized = string.Empty;
	public UI_TabContent tabContents;

	public void Release()
	{
		nameKeyLocalized = null;
		tabContents = null;
	}
}

public class UI_TabButtonList<T> : FlexibleList where T : UI_TabButton
{
	[SerializeField] private float _stride;
	[SerializeField] private bool _isVertical = true;

	/// <summary>
	/// The order of this list fixes tab indices: entry i initializes button i.
	/// </summary>
	[SerializeField] private List<MakeTabButtonInfo> _makeInfoList = new List<MakeTabButtonInfo>();

	/// <summary>
	/// Filled in creation order, so its indices match _makeInfoList.
	/// </summary>
	protected List<T> _lstButton = new List<T>();

	protected override void OnDestroy()
	{
		foreach(MakeTabButtonInfo info in _makeInfoList)
		{
			info.Release();
		}
		_makeInfoList.Clear();
		_makeInfoList = null;

		_lstButton.Clear();
		_lstButton = null;

		base.OnDestroy();
	}

	#region Base Method

	private delegate void FuncCalcPos( ref Vector2 pos );


	// 버튼 리스트 생성
	public void InitButtonList()
	{
		base.Create( _makeInfoList.Count, this.onTabButtonCreated );
	}


	private void onTabButtonCreated( int idxTab, GameObject goBtn )
	{
		T tab = goBtn.GetComponent<T>();
		// idxTab is the loop index from doCreate2D, so it stays inside _makeInfoList when cntTotal
		// equals that list's count.
		MakeTabButtonInfo info = _makeInfoList[idxTab];
		tab.Init( info.nameKeyLocalized, info.tabContents );
		_lstButton.Add(tab);
	}


	//🔵 instantiate TabButton
	protected override void doCreate( int cntTotal, FuncOnCreate func )
	{
		this.doCreate2D( cntTotal, func, null );
	}


	//🔵 instantiate TabButton
	protected override void doCreate( int cntTotal, ref List<GameObject> lstGo )
	{
		this.doCreate2D( cntTotal, null, lstGo );
	}


	private void doCreate2D( int cntTotal, FuncOnCreate func, List<GameObject> lstGo )
	{
		GameObject parent = cachingGO;
		Vector2 pos = Vector2.zero;

		FuncCalcPos funcCalcPos = null;
		if( _isVertical == true )
		{
			funcCalcPos = this.calcPosVer;
		}
		else
		{
			funcCalcPos = this.calcPosHor;
		}

		for( int i = 0; i < cntTotal; ++i )
		{
			// Example: vertical, with stride 80, places three buttons at y 0, -80 and -160.
			GameObject objTile = NGUITools.AddChild( parent, _prefab, pos.x, pos.y );
			if( func != null )
			{
				func(i, objTile);
			}

			if( lstGo != null )
			{
				lstGo.Add(objTile);
			}

			funcCalcPos(ref pos);
		}
	}

	private void calcPosVer( ref Vector2 pos )
	{
		pos.y -= _stride;
	}


	private void calcPosHor( ref Vector2 pos )
	{
		pos.x += _stride;
	}


	public void SetSelectedTab( int idxSelButton )
	{
		int numTh = _lstButton.Count;
		if(numTh > 0)
		{
			// An index past the end selects the first tab; with no buttons, nothing happens.
			if( idxSelButton >= numTh ) idxSelButton = 0;
			_lstButton[idxSelButton].SetSelected();
		}
	}

	public void SetEnableTab( int idxButton, bool bEnable )
	{
		// Indices at or beyond the button count are ignored.
		if(idxButton < _lstButton.Count)
		{
			UI_TabButton uiButton = _lstButton[idxButton];
			uiButton.SetEnabled(bEnable);
		}
	}

	public UI_TabContent GetTabContent(int idxButton)
	{
		UI_TabContent uiContent = null;
		if(idxButton < _lstButton.Count)
		{
			UI_TabButton uiButton = _lstButton[idxButton];
			if( uiButton != null )
			{
				uiContent = uiButton.GetTabContent();
			}
		}

		return uiContent;
	}

	/// <summary>
	/// Deselects every tab and passes the close notice on to its content.
	/// </summary>
	public void NotifyPanelClosed()
	{
		foreach(UI_TabButton uiButton in _lstButton)
		{
			uiButton.NotifyPanelClosed();
		}
	}
	#endregion


}
