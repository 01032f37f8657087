/*
 * Shows a help popup for a panel. OpenHelp returns silently when the panel has no help data;
 * otherwise it registers the popup on the call stack, sets the character image and colored help
 * and tip texts, and resets scroll and tween state. Clicking the character enlarges the help box
 * and schedules PlayRewind five seconds later to shrink it back.
 */
using UnityEngine;

public class UI_Help_Popup : PopupBase {

	[SerializeField] Transform helpBoxTR = null;
	[SerializeField] GameObject helpBoxGO = null;
	[SerializeField] UIScrollView textScroll = null;
	[SerializeField] UILabel Label_HelpText = null;
	[SerializeField] UILabel Label_TipText = null;
	[SerializeField] TweenScale helpBoxTW = null;
	[SerializeField] Color titleColor;
	[SerializeField] Color contentsColor;
	[SerializeField] UITexture tex_charImage = null;

	protected override void OnDestroy() {
		helpBoxTR = null;
		helpBoxGO = null;
		textScroll = null;
		Label_HelpText = null;
		Label_TipText = null;
		helpBoxTW = null;
		tex_charImage = null;

		base.OnDestroy();
	}

	public override void ClosePopup() {
		base.ClosePopup();
	}

	void InitState() {
		textScroll.ResetPosition();		
		helpBoxTW.ResetToBeginning();
		// Forcing the scale to the tween start and cancelling a pending rewind makes a reopened
		// popup start unexpanded.
		helpBoxTR.localScale = helpBoxTW.from;
		CancelInvoke( "PlayRewind" );
	}

	public void OpenHelp(PanelManager.EPANEL panel) {

		Info_Help.Help_MasterData data = null;
		if(MonoSingleton<Info_Manager>.instance.Help.TryGetHelpData( panel, out data) == false) {
			return;
		}
		MonoSingleton<UI_PopupManager>.instance.PushCallStack( this );

		data.SetHelpCharImage(tex_charImage);
		SetActive( true );
		Label_HelpText.text = data.GetHelpText(titleColor, contentsColor);
		Label_TipText.text = data.GetTipText();
		InitState();
	}

	/// <summary>
	/// 도움말 팝업의 캐릭터 부분 클릭
	/// </summary>
	public void OnClickChar() {

		// 클릭 연타 체크
		if(helpBoxTW.enabled || IsInvoking())  return;

		// The guard above ignores clicks while the tween runs or a rewind is pending, so only one
		// enlarge-and-restore cycle runs at a time.
		helpBoxTW.PlayForward();
		Invoke("PlayRewind", 5.0f);
	}

	/// <summary>
	/// 도움말 팝업 확대된 이후 원복 IvFunc
	/// </summary>
	void PlayRewind() {
		helpBoxTW.PlayReverse();
		helpBoxTW.ResetToBeginning();
	}

}
