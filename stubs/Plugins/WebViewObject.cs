// Stand-in for the in-app web view plug-in (WebViewObject): keeps the callback, margins, visibility and URL set on it; shows nothing.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public Action<string> callback;
	public string url;
	public bool visibility;
	public int marginLeft;
	public int marginTop;
	public int marginRight;
	public int marginBottom;

	public void Init(Action<string> cb = null)
	{
		callback = cb;
	}

	public void LoadURL(string newUrl)
	{
		url = newUrl;
	}

	public void SetVisibility(bool v)
	{
		visibility = v;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
	}
}
