/*
 * Each time the component is enabled, it puts one randomly picked string ID from the serialized
 * list onto the label through Info_Manager's String.SetLabel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITextRandomSelector : MonoBehaviour
{
	[SerializeField] private UILabel					_label	= null;
	[SerializeField] private List<string> 				_stringPIDs;

	//----------------------------------------------
	//
	// Unity Functions
	//
	//----------------------------------------------


	void Awake()
	{
		// Disabling here keeps OnEnable from running, so SelRandomText never indexes a missing or
		// empty list.
		if(_label == null || _stringPIDs == null || _stringPIDs.Count == 0)
		{
			enabled = false;
			return;
		}
	}

	void OnEnable()
	{
		SelRandomText();
	}


	//----------------------------------------------
	//
	// Private Functions
	//
	//----------------------------------------------


	private void SelRandomText()
	{
		UnityEngine.Random.seed = DateTime.Now.Millisecond;
		
		// The integer Range excludes its maximum, so ran is always a valid index from 0 to Count -
		// 1.
		int ran = UnityEngine.Random.Range(0, _stringPIDs.Count);

		MonoSingleton<Info_Manager>.instance.String.SetLabel(_label, _stringPIDs[ran]);
	}
}
