/*
 * Shows a notice web page in the WebViewObject on this GameObject. Awake initialises that
 * component with screen margins and hides it. LoadNotice makes it visible and loads the page, and
 * OnActive shows or hides the web view and this GameObject together.
 */
using UnityEngine;

public class Panel_WebView : MonoBehaviour
{
	public string			_NoticeURL			= string.Empty;

    WebViewObject			_webViewObject;

	void Awake()
	{
		this._webViewObject = base.gameObject.GetComponent<WebViewObject>();
		if( this._webViewObject == null )
		{
			Debug.LogError( "WebViewObject Component Not Found!" );
			return;
		}

		this._webViewObject.Init(null);

		this._webViewObject.SetMargins( 65, 180, 65, 100 );
		this._webViewObject.SetVisibility( false );
	}

	public void LoadNotice()
	{
		OnActive( true );
		this._webViewObject.LoadURL( "http://www.naver.com" );
	}

	// Destroy	
	void OnDestroy()
	{
		this._webViewObject	= null;
	}

	// Active 모드 분리.
	public void OnActive( bool active )
	{
		this._webViewObject.SetVisibility( active );
		base.gameObject.SetActive( active );
	}

	public void OnClose()
	{
		OnActive( false );
	}
}
