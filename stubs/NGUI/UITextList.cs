// Stand-in for the UI kit (NGUI): UITextList, keeps the lines of text added to it (the newest last).
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;

	List<string> mLines = new List<string>();

	public void Add(string text)
	{
		mLines.AddRange((text ?? "").Split('\n'));
		while (paragraphHistory > 0 && mLines.Count > paragraphHistory)
		{
			mLines.RemoveAt(0);
		}
		if (textLabel != null)
		{
			textLabel.text = string.Join("\n", mLines);
		}
	}

	public void Clear()
	{
		mLines.Clear();
		if (textLabel != null)
		{
			textLabel.text = "";
		}
	}

	public int GetTotalLines()
	{
		return mLines.Count;
	}

	public string GetLine(int index)
	{
		return mLines[index];
	}
}
