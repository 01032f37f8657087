using UnityEngine;
using BrivaFen;

public class LogButton_Active : MonoBehaviour 
{
	public bool bActiveLog = false;
	public Transform tLog;
	public GameObject DLog;
	
			
	void Start()
	{
		// True means the next SetLogWindow call shows the window.
		bActiveLog = true;
		tLog = transform.FindChild( "Button" );
		DLog = tLog.gameObject;

		// A memcercls of 1 or more shows the log button and window.
		if( 0 < MonoSingleton<Info_Manager>.instance.User.sUser.memcercls){//현재 계정 관련 슈퍼 관리자 여부, 해당 계정 권한이 1 이상이면 로그창 표시해 줌.
			gameObject.SetActive( true );
			DLog.gameObject.SetActive( true );
		}
		else {//현재 계정 이 슈퍼 관리자 권한이 없을때 log 창 숨김
			gameObject.SetActive( false );
			DLog.gameObject.SetActive( false );
		}
	}

	void OnDestroy()
	{
		tLog = null;
		DLog = null;
	}

	/// <summary>
	/// Toggles the log window; bActiveLog always holds the opposite of its current state.
	/// </summary>
	public void SetLogWindow()
	{
		if( bActiveLog ) {
			DLog.SetActive( true );
			bActiveLog = false;
		}
		else{
			DLog.SetActive( false );
			bActiveLog = true;
		}
	}
} // end class LogButton_Active
