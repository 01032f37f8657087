/*
 * Drives a toggleable debug log panel. Each time the component is enabled, it looks up the Debug
 * child and its text list. It hides the scroll bar unless the list already holds at least
 * MAX_DEBUGLOG lines, then drains queued NetManager_CS strShowLog lines into the list. SetActiveOn
 * and SetActiveOff show or hide the Debug child, which OnEnable must have found first.
 */
using UnityEngine;

namespace BrivaFen
{
	public class DebugManager : MonoSingleton<DebugManager>
	{
		const int MAX_DEBUGLOG = 18;

		GameObject _goDebug;
		public UITextList TextList;
		
		UIScrollBar Scrollbar;
		UILabel Label;


		void OnEnable()
		{
			Transform trans = cachingTR.FindChild("Debug");
			Transform transTextlist = trans.FindChild("TextList");
		
			_goDebug = trans.gameObject;

			TextList = transTextlist.GetComponent<UITextList>();
			Scrollbar = trans.FindChild("Scroll Bar").GetComponent<UIScrollBar>();
			Label = transTextlist.FindChild("Label").GetComponent<UILabel>();

			// The scroll bar starts invisible and becomes visible when the list has 18 or more
			// lines or when new lines arrive.
			Scrollbar.alpha = 0f;

			if( TextList.GetTotalLines( ) >= MAX_DEBUGLOG )
			{
				Scrollbar.alpha = 1f;
			}
			int iCount = Singleton<NetManager_CS>.instance.strShowLog.Count;			
			if( 0 <  iCount  )
			{
				for( int T_iCount = 0; T_iCount < iCount; T_iCount++ ){
					Scrollbar.alpha = 1f;
					TextList.Add( Singleton<NetManager_CS>.instance.strShowLog[T_iCount] );
				}
				Singleton<NetManager_CS>.instance.strShowLog.Clear();
			}
		}

		protected override void OnDestroy()
		{
			TextList = null;
			Scrollbar = null;
			Label = null;

			base.OnDestroy();
		}

		public void SetActiveOn()
		{
			Debug.Log("Name : " + cachingGO.name);
			_goDebug.SetActive(true);
		}
		public void SetActiveOff()
		{
			_goDebug.SetActive(false);

		}

		/// <summary>
		/// Uses the same formatting as AllwaysViewLog.ShowDebugLog: symbols are stripped and the
		/// nickname is prefixed in yellow.
		/// </summary>
		public void ShowDebugLog(string DLog)
		{
			string testr = NGUIText.StripSymbols(DLog);
			testr = string.Format("[FFFF00]{0}[-] : {1}", MonoSingleton<Info_Manager>.instance.User.sUser.strNickName, testr);
			TextList.Add( testr);
		}

		public void ExitChat()
		{
			SetActiveOff();
		}
	} // end class DebugManager
}
