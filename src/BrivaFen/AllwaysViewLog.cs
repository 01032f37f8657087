/*
 * Shows an always-visible log panel. On start it hides itself when the user's memcercls is 0.
 * Otherwise it replays the NetManager_CS Temp_strShowLog history into a UITextList. After that,
 * each frame it moves any queued strShowLog lines into the list and empties the queue.
 */
using UnityEngine;
using BrivaFen;

namespace BrivaFen
{
	public class AllwaysViewLog : MonoSingleton<AllwaysViewLog>
	{
		const int MAX_DEBUGLOG = 18;
		public bool bGameScene = false;
		public UITextList TextList;
		
		UIScrollBar Scrollbar;
		UILabel Label;

		void Start()
		{
			// Deactivating the GameObject here also stops Update, so strShowLog is not drained by
			// this component.
			if( 0 == MonoSingleton<Info_Manager>.instance.User.sUser.memcercls) {
				gameObject.SetActive( false );
				return;
			}
			TextList = transform.FindChild( "Debug/TextList" ).GetComponent<UITextList>();
			Scrollbar = transform.FindChild( "Debug/Scroll Bar" ).GetComponent<UIScrollBar>();
			Label = transform.FindChild( "Debug/TextList/Label" ).GetComponent<UILabel>();
			Singleton<NetManager_CS>.instance.strShowLog.Clear(); //새로운 GS에 접속 했을때 보여주는 값이 있으면 이전에 값을 지워줌
			// Temp_strShowLog is read but not cleared here, so the same history is replayed each
			// time this object starts.
			int iCount = Singleton<NetManager_CS>.instance.Temp_strShowLog.Count;
			if( 0 <  iCount ) {				
				for( int T_iCount = 0; T_iCount < iCount; T_iCount++ ){
					TextList.Add( Singleton<NetManager_CS>.instance.Temp_strShowLog[T_iCount] );
				}
			}
		}

		protected override void OnDestroy()
		{
			TextList = null;
			Scrollbar = null;
			Label = null;
			base.OnDestroy();
		}

		void Update( ){
			// Unity runs Start before the first Update, so TextList and Scrollbar are assigned
			// before this runs.
			int iCount = Singleton<NetManager_CS>.instance.strShowLog.Count;			
			if( 0 <  iCount  )
			{
				for( int T_iCount = 0; T_iCount < iCount; T_iCount++ ){
					Scrollbar.alpha = 1f;
					TextList.Add( Singleton<NetManager_CS>.instance.strShowLog[T_iCount] );
				}
				// Clearing after the loop shows each queued line once; lines queued later are
				// picked up on a later frame.
				Singleton<NetManager_CS>.instance.strShowLog.Clear();
			}
		}
		void OnEnable() {
		}

		/// <summary>
		/// Strips NGUI symbols from the message, then prefixes it with the current user's nickname
		/// wrapped in yellow NGUI color tags.
		/// </summary>
		public void ShowDebugLog(string DLog)
		{
			string testr = NGUIText.StripSymbols(DLog);
			testr = string.Format("[FFFF00]{0}[-] : {1}", MonoSingleton<Info_Manager>.instance.User.sUser.strNickName,testr);
			TextList.Add( testr);
		}
	} // end class AllwaysViewLog
}
