/*
 * Shows one message box or toast built from a UI_MsgBoxManager.SMSGBox description. Init copies
 * the description into sMsgBox, then sets render order, position, size, text, buttons, backdrop,
 * opening tween and box type from it. A click goes through ButtonEvent or LeftButtonEvent into
 * DoCloseButtonEvent, which asks the popup manager to close this box type and then runs the
 * caller's delegate. When a newly built opening tween finishes, CloseAnimation plays it backwards,
 * and CloseThisMsgBox then removes the tween and closes the box through the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UI_MsgBox : UI_Button
{
	#region FIELD

	[SerializeField]
	private UIPanel panel_This;
	[SerializeField]
	private UISprite Background;
	[SerializeField]
	private UISprite Sprite_Alpha;

	[SerializeField]
	private UISprite Sprite_Title;
	[SerializeField]
	private UILabel Label_Title;

	[SerializeField]
	private UIPanel Panel_Text;
	[SerializeField]
	private UILabel Label_Content;

	[SerializeField]
	private Transform ButtonRoot;
	/// <summary>
	/// Pairs a button with its label, and every member checks for null, so a slot left empty in the
	/// inspector is simply skipped.
	/// </summary>
	[Serializable]
	private struct BUTTON_OBJECT
	{
		[SerializeField]
		private UIButton uiBtn; 
		[SerializeField]
		private UILabel uiLabel;

		public void Release()
		{
			uiBtn = null;
			uiLabel = null;
		}
		public void SetActive(bool bActive)
		{
			if (uiBtn != null)
				uiBtn.SetActive(bActive);
		}
		public void SetLabel(string stringPID)
		{
			if (uiLabel != null)
				MonoSingleton<Info_Manager>.instance.String.SetLabel(uiLabel, stringPID);
		}
		public void SetEventDelegate(EventDelegate.Callback eventCB)
		{
			SetActive(true);
			if (uiBtn != null)
			{
				uiBtn.onClick.Clear();
				uiBtn.onClick.Add(new EventDelegate(eventCB));
			}
		}
		public void ClearEventDelegates()
		{
			if (uiBtn != null)
				uiBtn.onClick.Clear();
		}
	}

	[SerializeField]
	private BUTTON_OBJECT Button_OK;
	[SerializeField]
	private BUTTON_OBJECT Button_Yes;
	[SerializeField]
	private BUTTON_OBJECT Button_No;
	[SerializeField]
	private BUTTON_OBJECT Button_Click;

	/// <summary>
	/// Holds the settings from the latest Init; close, button and animation code read it later, so
	/// a reinit changes which callbacks and box type they use.
	/// </summary>
	private UI_MsgBoxManager.SMSGBox sMsgBox;

	// Internal Fields
	private bool bIsPlay;

	/// <summary>
	/// The two flags below let a callback that reopens this same box skip the close of the reused
	/// box while that callback runs; the reuse mark is dropped when it returns.
	/// </summary>
	private bool _isDoEventProcessing;				// 메시지박스의 이벤트 함수 처리중인지 체크 (즉, 해당 메시지박스 객체는 재사용 불가)
	private bool _isMessageReInitedJustNow;			// 이벤트 처리 도중 메시지박스가 다시 재사용 되었는지 체크함 (따라서 이벤트 처리는 스킵한다.)
	#endregion

	// MonoBehaviour
	#region MonoBehaviour

	protected override void OnDestroy()
	{
		panel_This = null;
		Background = null;
		Sprite_Alpha = null;
		Sprite_Title = null;
		Label_Title = null;
		Panel_Text = null;
		Label_Content = null;
		ButtonRoot = null;
		Button_OK.Release();
		Button_Yes.Release();
		Button_No.Release();
		Button_Click.Release();
		base.OnDestroy();
	}

	#endregion

	// Public
	#region Public
	// 상자에 들어온 값을 설정하는 함수
	public void Init(UI_MsgBoxManager.SMSGBox _sMsgBoxInfo, Transform _parent)
	{
		Transform tr_MsgBox = cachingTR;
		tr_MsgBox.parent = _parent;
		tr_MsgBox.localScale = Vector3.one;

		// Must be assigned before the Set calls, because SetMsg, SetTitle, SetContent and
		// SetButton read the title, content, height and button strings from sMsgBox rather than
		// from their parameters.
		sMsgBox = _sMsgBoxInfo;

		SetPanelRenderQ(sMsgBox.eBox_Type);
		SetMsgBoxPosition(sMsgBox.iPosX, sMsgBox.iPosY);
		SetMsgBoxSize(sMsgBox.iPosX, sMsgBox.iPosY, sMsgBox.iWidth, sMsgBox.iHeight);
		SetMsg(sMsgBox.eMsg_Type);
		SetButton(sMsgBox.eButton_Type);
		SetAlpha(sMsgBox.IsOnAlpha, sMsgBox.fAlphaValue);
		OpenAnimation(_sMsgBoxInfo.eAnimation_Type, _sMsgBoxInfo.vec_Ani_From, _sMsgBoxInfo.vec_Ani_To, _sMsgBoxInfo.fDuration);
		SetBoxType(sMsgBox.eBox_Type, sMsgBox.fToastTime);

		// Only true when Init is reached from inside a delegate run by DoCloseButtonEvent, which
		// means that callback opened this same box again.
		if (_isDoEventProcessing)
		{
			_isMessageReInitedJustNow = true;
		}

		// 생성된 상태로 출력해준다
		SetActive(true);
	}

	//  메세지 팝업창에 이벤트 종료를 알림 (SR_Global_Event에서는 no 의 이벤트는 따로 처리하지 않음)
	public void CallCloseEvent() 
	{
		// OK and CLICK boxes fire the right-hand delegate; YES_NO and TWOBUTTON fire the left-hand
		// one, which just closes the box when no left delegate was given; NONE boxes do nothing
		// here.
		switch (sMsgBox.eButton_Type)
		{
		case UI_MsgBoxManager.EBUTTON_TYPE.OK :
		case UI_MsgBoxManager.EBUTTON_TYPE.CLICK :
			ButtonEvent();
			break;

		case UI_MsgBoxManager.EBUTTON_TYPE.YES_NO :
		case UI_MsgBoxManager.EBUTTON_TYPE.TWOBUTTON :
			LeftButtonEvent();
			break;
		}
	}
	#endregion

	#region Set(Box)
	private void SetPanelRenderQ(UI_MsgBoxManager.EBOX_TYPE _eType)
	{
		// Toasts use a higher render queue band than boxes (7500 against 7000), and each text
		// panel sits 100 queue slots and 10 depth above its frame, so the text draws over the
		// background.
		switch (_eType)
		{
			case UI_MsgBoxManager.EBOX_TYPE.BOX :
			case UI_MsgBoxManager.EBOX_TYPE.BOX_2 :
			case UI_MsgBoxManager.EBOX_TYPE.NETWORK :
			panel_This.startingRenderQueue = 7000;
			Panel_Text.startingRenderQueue = 7100;
			break;
			case UI_MsgBoxManager.EBOX_TYPE.TOAST :
			panel_This.startingRenderQueue = 7500;
			Panel_Text.startingRenderQueue = 7600;
			break;
		}

		Panel_Text.sortingOrder = panel_This.sortingOrder;
		Panel_Text.depth = panel_This.depth + 10;
	}
	private void SetMsgBoxSize(int _iPosX, int _iPosY,  int _width, int _height)
	{
		// The text area keeps a 100 unit margin: a 600 by 400 box gets a 500 wide label and a text
		// rect 500 wide and 200 high.
		Background.SetDimensions(_width, _height);
		SetContentWidth(_width - 100);
		Panel_Text.SetRect(_iPosX, _iPosY, _width - 100, _height / 2);
	}
	private void SetMsgBoxPosition(int _iPosX, int _iPosY)
	{
		Transform tr_This = cachingTR;
		tr_This.localPosition = new Vector3(_iPosX, _iPosY);
	}
	private void SetAlpha(bool _IsOn, float _fAlpha = 1)
	{
		// Only the alpha channel is replaced and the backdrop keeps its colour; when _IsOn is
		// false the backdrop is hidden whatever alpha was passed.
		Sprite_Alpha.color = new Color(	Sprite_Alpha.color.r, 
												Sprite_Alpha.color.g, 
												Sprite_Alpha.color.b, 
												_fAlpha);
		Sprite_Alpha.gameObject.SetActive(_IsOn);
	}
	#endregion

	#region Animation
	//PRIVATE
	private void OpenAnimation(UI_MsgBoxManager.EANIMATION_TYPE _type, Vector3 _fFrom, Vector3 _fTo,float fDuration = 0.5f)
	{
		UITweener _newTween = null;
		switch (_type)
		{
			case UI_MsgBoxManager.EANIMATION_TYPE.SCALE :
			// On reuse the existing tween is rewound rather than rebuilt, so its from, to and
			// duration stay those of the first open.
			if (bIsPlay == true && cachingGO.GetComponent<TweenScale>() != null)
			{
				_newTween = cachingGO.GetComponent<TweenScale>();
				_newTween.ResetToBeginning();
			}
			else
			{
				TweenScale _newTweenScale = TweenScale.Begin(cachingGO, fDuration, _fFrom);
				_newTweenScale.from = _fFrom;
				_newTweenScale.to = _fTo;
				_newTweenScale.PlayForward();
				// A newly built tween closes the box by itself: when the forward play ends,
				// CloseAnimation starts the reverse play.
				_newTweenScale.SetOnFinished(CloseAnimation);
			}
			break;

			case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA :
			if (bIsPlay == true && cachingGO.GetComponent<TweenAlpha>() != null)
			{
				_newTween = cachingGO.GetComponent<TweenAlpha>();
				_newTween.ResetToBeginning();
			}
			else
			{
				// Alpha uses only the x parts of the vectors, so going from (0,0,0) to (1,0,0)
				// fades in from 0 to 1.
				TweenAlpha _newAlpha = TweenAlpha.Begin(cachingGO, fDuration, 0);
				_newAlpha.from = _fFrom.x;
				_newAlpha.to = _fTo.x;
				_newAlpha.PlayForward();
				_newAlpha.SetOnFinished(CloseAnimation);
			}
			break;

			case UI_MsgBoxManager.EANIMATION_TYPE.POSITION :
			if (bIsPlay == true && cachingGO.GetComponent<TweenPosition>() != null)
			{
				_newTween = cachingGO.GetComponent<TweenPosition>();
				_newTween.ResetToBeginning();
			}
			else
			{
				TweenPosition _newPosition = TweenPosition.Begin(cachingGO, fDuration, _fFrom);
				_newPosition.from = _fFrom;
				_newPosition.to = _fTo;
				_newPosition.PlayForward();
				_newPosition.SetOnFinished(CloseAnimation);
			}
			break;
		}

		// PlayForward Settings
		bIsPlay = true;
	}
	/// <summary>
	/// Replaces the finish callback with CloseThisMsgBox, gives the tween fToastTime as its delay
	/// and plays it backwards; if the tween component is missing, the box stays open.
	/// </summary>
	private void CloseAnimation()
	{
		switch (sMsgBox.eAnimation_Type)
		{
			case UI_MsgBoxManager.EANIMATION_TYPE.SCALE :
			TweenScale _newScale = cachingGO.GetComponent<TweenScale>();
			if (_newScale == null)
				break;
			_newScale.SetOnFinished(CloseThisMsgBox);
			_newScale.delay = sMsgBox.fToastTime;
			_newScale.PlayReverse();
			break;

			case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA :
			TweenAlpha _newAlpha = cachingGO.GetComponent<TweenAlpha>();
			if (_newAlpha == null)
				break;
			_newAlpha.SetOnFinished(CloseThisMsgBox);
			_newAlpha.delay = sMsgBox.fToastTime;
			_newAlpha.PlayReverse();
			break;

			case UI_MsgBoxManager.EANIMATION_TYPE.POSITION :
			TweenPosition _newPosition = cachingGO.GetComponent<TweenPosition>();
			if (_newPosition == null)
				break;
			_newPosition.SetOnFinished(CloseThisMsgBox);
			_newPosition.delay = sMsgBox.fToastTime;
			_newPosition.PlayReverse();
			break;
		}
	}
	/// <summary>
	/// Removing the tween component makes the next OpenAnimation build a fresh one with the new
	/// settings, which matches bIsPlay being cleared beside this call.
	/// </summary>
	private void DeleteAnimation()
	{
		switch (sMsgBox.eAnimation_Type)
		{
			case UI_MsgBoxManager.EANIMATION_TYPE.SCALE :
			Destroy(cachingGO.GetComponent<TweenScale>());
			break;
			case UI_MsgBoxManager.EANIMATION_TYPE.ALPHA :
			Destroy(cachingGO.GetComponent<TweenAlpha>());
			break;
			case UI_MsgBoxManager.EANIMATION_TYPE.POSITION :
			Destroy(cachingGO.GetComponent<TweenPosition>());
			break;
		}
	}
	#endregion

	#region Set(Message)
	private void SetMsg(UI_MsgBoxManager.EMSG_TYPE _type)
	{
		switch (_type)
		{
			case UI_MsgBoxManager.EMSG_TYPE.TITLE :
			SetTitle(sMsgBox.strTitle, sMsgBox.iHeight);
			ClearContent();
			break;
			case UI_MsgBoxManager.EMSG_TYPE.TEXT_CONTENT : 
			ClearTitle();
			SetContent(sMsgBox.strContent);
			break;
			case UI_MsgBoxManager.EMSG_TYPE.TITLE_AND_TEXT :
			SetTitle(sMsgBox.strTitle, sMsgBox.iHeight);
			SetContent(sMsgBox.strContent);
			break;
		}
	}
	private void ClearTitle()
	{
		Sprite_Title.SetActive(false);
		Label_Title.text = string.Empty;
	}
	private void SetTitle(string strTitle, int iHeight)
	{
		Sprite_Title.SetActive(true);
		// Puts the title on the top edge, so an iHeight of 300 gives y 150.
		Sprite_Title.cachedTransform.localPosition = new Vector3(0, iHeight >> 1);		// = iHeight/2
		Label_Title.text = strTitle;
	}

	private void SetContent(string strContent)
	{
		// A box without buttons moves its text panel back to the origin; otherwise the panel keeps
		// the placement from SetMsgBoxSize.
		if (sMsgBox.eButton_Type == UI_MsgBoxManager.EBUTTON_TYPE.NONE)
		{
			Panel_Text.cachedTransform.localPosition = Vector3.zero;
		}

		Label_Content.SetActive(true);
		Label_Content.cachedTransform.localPosition = Vector3.zero;
		Label_Content.text = strContent;
	}

	public void SetContentWidth(int width)
	{
		if (Label_Content != null)
		{
			Label_Content.width = width;
		}
	}
	public void ClearContent()
	{
		Label_Content.text = string.Empty;
	}
	#endregion

	#region Set(Button)
	private void SetButton(UI_MsgBoxManager.EBUTTON_TYPE _type)
	{
		// Places the button row 70 units above the bottom edge, so an iHeight of 400 gives y =
		// -(200 - 70) = -130.
		ButtonRoot.localPosition = new Vector3(0, -(sMsgBox.iHeight / 2 - 70));

		Button_OK.SetActive(false);
		Button_Yes.SetActive(false);
		Button_No.SetActive(false);
		// Button_Click stays active for every type, but its old handlers are cleared each time, so
		// it only responds when the CLICK case binds it.
		Button_Click.SetActive(true);
		Button_Click.ClearEventDelegates();

		switch (_type)
		{
			case UI_MsgBoxManager.EBUTTON_TYPE.OK :
			Button_OK.SetEventDelegate(ButtonEvent);
			// A null or empty right-hand label falls back to string id Popup3, the same id the Yes
			// button uses.
			string strBtmMsg = ((sMsgBox.strButtonRight == null || sMsgBox.strButtonRight == "") == true) ? "Popup3" : sMsgBox.strButtonRight;
			Button_OK.SetLabel(strBtmMsg);
			break;

			case UI_MsgBoxManager.EBUTTON_TYPE.YES_NO :
			Button_Yes.SetActive(true);
			Button_No.SetActive(true);
			Button_No.SetLabel("Popup4");
			Button_Yes.SetLabel("Popup3");
			Button_Yes.SetEventDelegate(ButtonEvent);
			Button_No.SetEventDelegate(LeftButtonEvent);
			break;

			case UI_MsgBoxManager.EBUTTON_TYPE.CLICK :
			Button_Click.SetEventDelegate(ButtonEvent);
			break;

			case UI_MsgBoxManager.EBUTTON_TYPE.NONE :
			break;

			case UI_MsgBoxManager.EBUTTON_TYPE.TWOBUTTON :
			Button_Yes.SetActive(true);
			Button_No.SetActive(true);
			Button_No.SetLabel(sMsgBox.strButtonLeft);
			Button_Yes.SetLabel(sMsgBox.strButtonRight);
			Button_Yes.SetEventDelegate(ButtonEvent);
			Button_No.SetEventDelegate(LeftButtonEvent);
			break;
		}
	}
	// UPDATE : 2015. 07. 22
	// Desc : Message Box에서 관리하고 있던 이벤트를 취소시킴

	private void ButtonEvent()
	{
		SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "MsgBox OK Click\n", new object[0]);
		DoCloseButtonEvent(sMsgBox.delegate_RightEvent);
	}
	private void LeftButtonEvent()
	{
		SR_Global.ConsoleLog(SR_Global.ELOGTYPE.WARNING, "MsgBox Cancel Click\n", new object[0]);
		if (sMsgBox.delegate_LeftEvent == null)
			CloseThisMsgBox();
		else
			DoCloseButtonEvent(sMsgBox.delegate_LeftEvent);
	}

	/// <summary>
	/// Closes the box through the manager before running the delegate, so the delegate may open a
	/// new box, even this same object. If a reuse mark is pending, it is consumed instead, and both
	/// the close and the delegate are skipped.
	/// </summary>
	private void DoCloseButtonEvent(UI_MsgBoxManager.MSGBOX_EVENT eventFunc)
	{
		if (_isMessageReInitedJustNow == true)
		{
			_isMessageReInitedJustNow = false;

			// 메시지 박스를 재사용한 이벤트를 종료한다.
			Debug.Log("Message Box : Test");
			return;
		}

		// BUTTON EVENT
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(sMsgBox.eBox_Type);
		if (eventFunc != null)
		{
			_isDoEventProcessing = true;
			eventFunc();
			_isDoEventProcessing = false;
			_isMessageReInitedJustNow = false;
		}
			
	}

	// PUBLIC
	// MSGBOX Queue 자체가 Full 일 경우, 새로운 MSG를 처리해야 할 때만 사용합니다.
	public void DoCloseMsgBox()
	{
		// Only deactivates the object: no delegate runs, the tween stays attached and the manager
		// is not called.
		SetActive(false);
	}

	#endregion

	#region end
	// PRIVATE
	private void CloseThisMsgBox()
	{
		// Reached when a reverse tween ends, or when No is pressed without a left delegate; the
		// open state is cleared before the close is handed to the manager.
		bIsPlay = false;

		DeleteAnimation();

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.CloseMsgBox(sMsgBox.eBox_Type);

	}
	#endregion
	#region Box_Type
	// 각 Box의 타입 값을 넣는다
	private void SetBoxType(UI_MsgBoxManager.EBOX_TYPE _type, float _fToastTime = 0)
	{
		switch (_type)
		{
			case UI_MsgBoxManager.EBOX_TYPE.BOX :

			break;
			case UI_MsgBoxManager.EBOX_TYPE.TOAST :
			// A toast turns off its collider so that it takes no clicks.
			cachingGO.GetComponent<BoxCollider>().enabled = false;
			break;
		}

	}
	#endregion

}
