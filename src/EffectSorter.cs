/*
 * Sets each effect object's material render queue relative to a pivot widget's draw call, using
 * one offset per effect from lstRenderQ. FindEffect fills the effect list from the direct
 * children. When bEnableSort is set, OnEnable reapplies the offsets. Otherwise SetActive(true)
 * applies them just before the object is activated.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectSorter : MonoBehaviour
{
	[HideInInspector]
	public bool bEnableSort;
	public UIWidget wd_PivotObject;
	public List<int> lstRenderQ = new List<int>();
	[SerializeField, HideInInspector]
	public List<GameObject> lstEffectObject = new List<GameObject>();

	void OnDestroy()
	{
		Util.ListDeleteAll( lstEffectObject );
	}

	public void FindEffect()
	{
		lstEffectObject.Clear();

		for(int i = 0, count = transform.childCount; i < count; ++i)
		{
			Transform _trans = transform.GetChild(i);
			lstEffectObject.Add(_trans.gameObject);
		}
	}

	public List<GameObject> FindEffectObject ( Transform _trans, List<GameObject> _lstObject )
	{
		for(int i = 0, count = _trans.childCount; i < count; ++i)
		{
			Transform _child = _trans.GetChild(i);
			_lstObject.Add(_child.gameObject);
			FindEffectObject(_child, _lstObject);
		}

		return _lstObject;
	}

	public void SetActive ( bool _bActive )
	{
		if( _bActive == true && bEnableSort == false )
			SetAllEffectRenderQ( );

		gameObject.SetActive(_bActive);
	}

	void OnEnable()
	{
		if( bEnableSort == true )
			SetAllEffectRenderQ();
	}

	void SetAllEffectRenderQ()
	{
		for(int i=0; i<lstEffectObject.Count; ++i)
		{
			if(lstEffectObject[i] != null)
			{
				// lstRenderQ needs at least as many entries as lstEffectObject, because entry i is
				// the offset for effect i.
				SetRenderQ(lstEffectObject[i], lstRenderQ[i]);
			}
		}
	}

	public void SetAllEffectRenderQ(int iValue)
	{
		for(int i=0; i<lstEffectObject.Count; ++i)
		{
			if(lstEffectObject[i] != null)
			{
				SetRenderQ(lstEffectObject[i], iValue );
			}
		}
	}

	public int SetRenderQ(GameObject _Prefab, int _iValue)
	{
		int _drawCallQ = 0;

		if(wd_PivotObject != null)
		{
			if(wd_PivotObject.drawCall != null)
				_drawCallQ = wd_PivotObject.drawCall.renderQueue;
			else
			{
				UITexture _wd = wd_PivotObject.gameObject.GetComponent<UITexture>();

				if(_wd != null && _wd.drawCall != null)
					_drawCallQ = _wd.drawCall.renderQueue;
			}
		}

		// With no pivot, or no draw call on the pivot or on its UITexture, the base stays 0 and
		// the offset becomes the final queue. For example, a base of 3000 plus an offset of 2
		// gives 3002.
		_drawCallQ = _drawCallQ + _iValue;

		Util.SetGameObjectMarterialRenderQ(_Prefab, _drawCallQ);

		return _drawCallQ;
	}
}
