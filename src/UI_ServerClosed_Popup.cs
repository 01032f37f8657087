/*
 * Maintenance popup: Open activates it, shows the Android layout and picks a localized message for
 * scheduled or ongoing maintenance. It then starts a coroutine that counts down to the end of
 * maintenance, redrawing an HH:MM:SS label every second. The static isOpen flag is set by Open so
 * other code can see the popup was shown. OnClickGameQuit quits the app.
 */
using System.Collections;
using UnityEngine;

public class UI_ServerClosed_Popup : PopupBase
{
	public static bool isOpen = false;

	[SerializeField] private GameObject _rootIOS;
	[SerializeField] private GameObject _rootAndroid;

    [SerializeField] private UILabel Label_Desc;
	[SerializeField] private UILabel Label_RemainTimeTitle;
	[SerializeField] private UILabel Label_RemainTime;

	protected override void OnDestroy()
	{
		_rootIOS = null;
		_rootAndroid = null;

        Label_Desc = null;
		Label_RemainTimeTitle = null;
		Label_RemainTime = null;

		base.OnDestroy();
	}

	public void Open( bool bRegular, int iRemain_ServerCheckEndTime )
	{
		SetActive(true);
		isOpen = true;
		_rootIOS.SetActive( false );
		_rootAndroid.SetActive( true );

		Info_String infoStr = MonoSingleton<Info_Manager>.instance.String;

		//점검 예정 정비 중
        string str = bRegular ? "NetworkMsg410" : "NetworkMsg411";
        Label_Desc.text = infoStr.GetString(str);

		// 서버 점검 종료 시간 표현.
		Label_RemainTimeTitle.text = string.Format("[b]{0}", infoStr.GetString("Explore18"));
		// The countdown object runs in REMAIN_TIME mode from the given remaining value, with no
		// callback.
		RemainTimeWork workRemainTime = new RemainTimeWork(TimeWork.ETIME_FLOW.REMAIN_TIME, iRemain_ServerCheckEndTime, null);
		StartCoroutine(co_UpdateRemainTime(workRemainTime));
	}


	private IEnumerator co_UpdateRemainTime(RemainTimeWork timeWork)
	{
		while(true)
		{
			// Drawing before the first wait shows the time immediately.
			refreshRemainTime(timeWork);
			yield return new WaitForSeconds( 1.0f );
			// Advances after each one-second wait; the loop stops once the work reports its end.
			timeWork.PlayWork();

			if(timeWork.IsEnd())
				break;
		}
		// A last redraw shows the ended state before the countdown is disposed.
		refreshRemainTime(timeWork);
		timeWork.Dispose();
		timeWork = null;
	}

	private void refreshRemainTime(TimeWork timework)
	{
		Label_RemainTime.text = string.Format("[b]{0}", timework.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS));
	}

	public void OnClickGameQuit()
	{
		GameManager.AppQuit(false);
	}
}
