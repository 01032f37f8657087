// Stand-in for the UI kit (NGUI): UIInput, a text field; keeps its value, shows it on its label and raises onChange/onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	// The input being edited (selected), if any.
	public static UIInput selection;

	// The input whose delegates are running.
	public static UIInput current;

	public UILabel label;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue = "";
	[SerializeField] protected string mDefaultText = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit)
			{
				v = v.Substring(0, characterLimit);
			}
			if (mValue == v)
			{
				UpdateLabel();
				return;
			}
			mValue = v;
			UpdateLabel();
			Run(onChange);
		}
	}

	// Shown on the label while the value is empty.
	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value)
			{
				selection = this;
			}
			else if (selection == this)
			{
				selection = null;
			}
		}
	}

	public void RemoveFocus()
	{
		isSelected = false;
	}

	public void UpdateLabel()
	{
		if (label != null)
		{
			label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
		}
	}

	// What the kit does when the player presses enter: runs onSubmit.
	public void Submit()
	{
		Run(onSubmit);
	}

	protected void OnSubmit()
	{
		Submit();
	}

	protected void OnSelect(bool selected)
	{
		isSelected = selected;
	}

	void Run(List<EventDelegate> list)
	{
		if (current != null)
		{
			return;
		}
		current = this;
		try
		{
			EventDelegate.Execute(list);
		}
		finally
		{
			current = null;
		}
	}
}
