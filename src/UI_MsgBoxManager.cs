/*
 * Opens, reuses and closes message boxes and toasts cloned from one prefab, keeping one box
 * instance per EBOX_TYPE value. Each Open* method fills an SMSGBox with fixed or caller values and
 * hands it to CreateMsgBox. Text is looked up through Info_Manager's GetString, except in the
 * NoStringConv overloads. CreateMsgBox re-initialises an existing toast in place, or fetches or
 * clones the instance for the box type, then initialises it with UI_PopupManager's popup parent
 * and pushes the manager onto that call stack. CloseMsgBox and ClosePopup close shown boxes, and
 * the manager leaves the call stack once no box is active. Init must run first, because it creates
 * the dictionary and loads the prefab.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stands in UI_PopupManager's call stack as one popup for every box it owns, so a ClosePopup from
/// the stack closes a single shown box.
/// </summary>
public class UI_MsgBoxManager : PopupBase
{ 
    // 메시지 박스의 애니메이션 종류
    public enum EANIMATION_TYPE : byte
    {
        NONE = 0,
        SCALE,                  // 크기 변환
        ALPHA,                  // 알파 애니메이션
        POSITION,               // 위치 변환
        END
    }
    
    // 메시지 박스 Type
    public enum EBOX_TYPE : byte
    {
        /// <summary>
        /// The values run TOAST 0, BOX 1, BOX_2 2 and NETWORK 3, and each value is a separate key
        /// in dicMsgBox.
        /// </summary>
        TOAST = 0,
        BOX,                    // 기본 BOX 박스
        BOX_2,                  // 임시로 추가
        NETWORK,
        /// <summary>
        /// END is 4, because the aliases below are given BOX explicitly and do not advance it.
        /// </summary>
        END,                    // End 타입은 타입 추가시 자동 증가 하므로 추가시 항상 END 위에 추가

        // Names callers give the basic box; they open the same box as BOX.
        OK = BOX, OK_CANCEL = BOX, OKCANCEL = BOX, OKCANCEL_ONLY = BOX, OK_NO = BOX, CANCEL_AND_OK = BOX, MSG_OK_CANCEL = BOX, TYPE_OK_CANCLE = BOX,
        /// <summary>
        /// These all equal BOX (1) as dictionary keys. A YES_NO box opened while an OK box is shown
        /// therefore re-initialises that same instance instead of adding a second one.
        /// </summary>
        YES_NO = BOX, YESNO = BOX, Yes_No = BOX, YESNO_DIA = BOX, CHECK = BOX, OPEN = BOX, OnlyGold = BOX,
    }
    
    // 버튼 Type
    public enum EBUTTON_TYPE : byte
    {
        OK = 0,                //확인 버튼만 있는 타입
        YES_NO,                 //예, 아니오 버튼 타입
        CLICK,                  //단순 화면 터치에 반응하는 타입    //임시로 추가
        NONE,                   // NONE은 실제로 버튼이 필요없는 타입
        TWOBUTTON,              //Network용 2버튼 타입
        /// <summary>
        /// With OK 0 through TWOBUTTON 4, END is 5. The explicit aliases on the next line leave END
        /// unchanged, and CHECK, OKCANCLE and YESNO are all the value 1.
        /// </summary>
        END,                    // End 타입은 타입 추가시 자동 증가 하므로 추가시 항상 END 위에 추가

        EBUTTON_1000 = OK, CHECK = YES_NO, OKCANCLE = YES_NO, YESNO = YES_NO,   // names callers use
    }
    
    // 메시지 박스 플래그
    public enum EMSG_TYPE :byte
    {
        TITLE = 0,              // 타이틀만
        TEXT_CONTENT,           // 텍스트 컨텐츠만
        TITLE_AND_TEXT,         // 타이틀 & 텍스트 
        END                     // End 타입은 타입 추가시 자동 증가 하므로 추가시 항상 END 위에 추가
    }

    /// <summary>
    /// Parameterless callback stored in SMSGBox for a button press, or for a toast as the
    /// right-hand event.
    /// </summary>
    public delegate void MSGBOX_EVENT();
    /// <summary>
    /// A value type, so each Open* method builds a fresh copy and CreateMsgBox receives it by
    /// value. Fields an initializer leaves out hold zero, null or the enum's 0 member, so
    /// OpenLogBoxMsg's delegate_LeftEvent is null.
    /// </summary>
    public struct SMSGBox
    {
        public int iWidth;                                  // 메시지 BOX WIDTH
        public int iHeight;                                 // 메시지 BOX HEIGHT

        public int iPosX;                                   // 메시지 BOX 포지션 X
        public int iPosY;                                   // 메시지 BOX 포지션 Y

        public bool IsOnAlpha;                              // 메시지 BOX 알파 값을 줄 것인가 ON, OFF
        public float fAlphaValue;                           // 메시지 BOX 알파 값 - IsOnAlpha 가 true 일 경우에만 쓰임

        public Vector3 vec_Ani_From;                        // 메시지 BOX 애니메이션 시작 값
        public Vector3 vec_Ani_To;                          // 메시지 BOX 애니메이션 끝 값
        public float fDuration;                             // 메시지 BOX 애니메이션의 재생 시간

        public string strTitle;                             // 메시지 BOX 타이틀            eMsg_Type이 TITLE 일 경우만 필요
        public string strContent;                           // 메시지 BOX 내용              eMsg_Type이 TEXT 일경우만 필요
        public string strButtonLeft;                        // 메시지 BOX 버튼 L            eButton_Type 이 OK일 경우 필요없음
        public string strButtonRight;                       // 메시지 BOX 버튼 R            eButton_Type 이 OK일 경우 필요없음

        public float fToastTime;                            // 메시지 BOX 토스트 시간 설정  eBox_Type이 TOAST일 경우만 필요

        public EBUTTON_TYPE eButton_Type;                   // 메시지 BOX 버튼 종류
        public EBOX_TYPE eBox_Type;                         // 메시지 BOX 종류
        public EMSG_TYPE eMsg_Type;                         // 메시지 BOX 표출 종류
        public EANIMATION_TYPE eAnimation_Type;             // 메시지 BOX 애니메이션 타입

        public MSGBOX_EVENT delegate_RightEvent;             // 메세지 박스의 오른쪽 버튼 누르면 불리는 델리게이트 함수
        public MSGBOX_EVENT delegate_LeftEvent;              // 메세지 박스의 왼쪽 버튼 누르면 불리는 델리게이트 함수
    }
    
    /// <summary>
    /// Set by Init. CreateMsgBox reads null as "Init not called or already destroyed" and opens
    /// nothing.
    /// </summary>
    private Transform trans_This;                                         // 자기자신의 trans

    /// <summary>
    /// One box instance per EBOX_TYPE value, created on first use and reused after that. It stays
    /// null until Init runs.
    /// </summary>
    private Dictionary<EBOX_TYPE, UI_MsgBox> dicMsgBox;
    
    /// <summary>
    /// Loaded once and kept across later Init calls; every new box instance is cloned from it.
    /// </summary>
    private GameObject gMsgBox;
          
    /// <summary>
    /// Must run before any Open*, Close* or Check* call. Calling it again swaps in an empty
    /// dictionary, so earlier instances are no longer reached through this manager, while the
    /// prefab is loaded only if not yet held.
    /// </summary>
    public void Init(Transform _parent)
    {
        trans_This = _parent;
      
        dicMsgBox = new Dictionary<EBOX_TYPE, UI_MsgBox>();
        
        if (gMsgBox == null)
        {
            gMsgBox = SR_Global.Resource_Load("Prefab/UI/Popup/UI_MsgBox", true) as GameObject;
        }
    }
    
    protected override void OnDestroy()
    {
        // With this cleared, any later CreateMsgBox logs an error and returns.
        trans_This = null;
        
        base.OnDestroy();
    }
    
    
    // 메시지 BOX 생성 함수
    private void CreateMsgBox(SMSGBox _MsgBox)
    {
        // Before Init, dicMsgBox is also null, so this guard stops ahead of any dictionary use.
        if (trans_This == null)
        {
            Debug.LogError("class UI_MsgBoxManager : CreateMsgBox function error. do not init UI_MsgBoxManager. check execution order");
            return;
        }

        // A toast whose instance already exists is re-initialised in place and returns here.
        // Repeated toasts therefore neither clone the prefab nor push onto the call stack again.
        if (CheckToast(_MsgBox))
        {
            return;
        }
        
        UI_MsgBox uiMsgBox;
        // TryGetValue leaves uiMsgBox null when the key is absent. A key whose stored box compares
        // equal to null, as a destroyed Unity component does, also takes the branch below.
        dicMsgBox.TryGetValue(_MsgBox.eBox_Type, out uiMsgBox);

        if (uiMsgBox == null)
        {
            // No parent is given to Instantiate; the popup parent reaches the box through
            // uiMsgBox.Init instead.
            GameObject obj = Instantiate(gMsgBox) as GameObject;
            
            uiMsgBox = obj.GetComponent<UI_MsgBox>();
            
            if (uiMsgBox == null)
            {
                // A prefab without the component still works, because one is added to the clone.
                uiMsgBox = obj.AddComponent<UI_MsgBox>();
            }

            // The key may already hold a null or destroyed box, so it is overwritten; Add alone
            // would throw on the duplicate key.
            if (dicMsgBox.ContainsKey(_MsgBox.eBox_Type))
            {
                dicMsgBox[_MsgBox.eBox_Type] = uiMsgBox;
            }
            else
            {
                dicMsgBox.Add(_MsgBox.eBox_Type, uiMsgBox);
            }
        }

        // Runs for new and reused instances alike, so reopening a box type replaces its earlier
        // text, buttons and callbacks.
        uiMsgBox.Init(_MsgBox, MonoSingleton<UI_PopupManager>.instance.GetPopupParent());
        
        // Reached on every open except a reused toast. CloseMsgBox takes the manager off again
        // once no box is active.
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
    }

    public void CloseMsgBox(EBOX_TYPE boxType)
    {
        UI_MsgBox msgbox;

        if (dicMsgBox == null)
        {
            Debug.LogWarning("MsgBox Manager Error : dicMsgBox is null");
            return;
        }

        // An unknown box type is ignored without a message. Since aliases map to BOX,
        // CloseMsgBox(OK) closes whichever BOX-type box is shown.
        if(dicMsgBox.TryGetValue(boxType, out msgbox))
        {
            if (msgbox == null)
            {
                Debug.LogWarning(string.Format("MsgBox Manager Error : uiMsgBox is null. Box type {0}", boxType));
                return;
            }

            msgbox.DoCloseMsgBox();
            // CreateMsgBox pushed the manager on the call stack; with no box left shown it comes off again.
            if (!CheckEnableMsgbox())
            {
                MonoSingleton<UI_PopupManager>.instance.RemoveCallStack(this);
            }
        }
    }

    public override void ClosePopup()
    {
        // Only the first active box the enumeration reaches is closed, through its own close
        // event, before PopupBase finishes the close. The loop stops there even if, say, a BOX and
        // a NETWORK box are both shown.
        Dictionary<EBOX_TYPE, UI_MsgBox>.Enumerator itr = dicMsgBox.GetEnumerator();
        while(itr.MoveNext())
        {
            if (itr.Current.Value.activeSelf)
            {
                itr.Current.Value.CallCloseEvent();
                break;
            }
        }
        base.ClosePopup();
    }

    // Toast 타입일 경우 체크
    private bool CheckToast(SMSGBox _NowMsgOption)
    {
        UI_MsgBox uiMsgBox;
        // Only a toast with an existing, non-null instance is handled here. The first toast
        // returns false, so CreateMsgBox clones and registers it like any other box and pushes the
        // call stack once.
        if (_NowMsgOption.eBox_Type == EBOX_TYPE.TOAST && dicMsgBox.TryGetValue(_NowMsgOption.eBox_Type, out uiMsgBox) && uiMsgBox != null)
        {
            uiMsgBox.Init(_NowMsgOption, MonoSingleton<UI_PopupManager>.instance.GetPopupParent());
            return true;
        }

        return false;
    }


    public bool CheckEnableMsgbox()
    {
        // True as soon as any stored box reports activeSelf; an empty dictionary gives false.
        Dictionary<EBOX_TYPE, UI_MsgBox>.Enumerator itr = dicMsgBox.GetEnumerator();
        while (itr.MoveNext())
        {
            if (itr.Current.Value.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    // 전체 옵션 설정 Box 메시지 호출 함수
    public void OpenAllOptionMsgBox(SMSGBox _MsgBox)
    {
       // Takes a caller-built SMSGBox as it is, with no string lookup.
       CreateMsgBox(_MsgBox);
    }

    // 사용자 설정 Box 메세지 호출 함수
    // 모든 인자 사용, 설정 메세지 창을 띄워야 할 때
    //_eMsgType 문자열 안붙일거면 TEXT_CONTENT , 문자열 붙이면 TITLE_AND_TEXT 로 사용합니다.
    public void OpenAllOptionMsgBox(EMSG_TYPE _eMsgType = EMSG_TYPE.TEXT_CONTENT, string _strContent = "", string _strTitle = "", string _strButtonLeft = "", string _strButtonRight = "", int _iWidth = 500, int _iHeight = 400, int _iPosX = 0, int _iPosY = 0, bool _IsOnAlpha = false, float _fAlphaValue = 0.0f, EANIMATION_TYPE _eAnimation_Type = EANIMATION_TYPE.NONE, Vector3 _vec_Ani_From = new Vector3(), Vector3 _vec_Ani_To = new Vector3(), float _fDuration = 0.5f , EBOX_TYPE _eBoxType = EBOX_TYPE.BOX , float _fToastTime = 1.0f , EBUTTON_TYPE _eButtonType = EBUTTON_TYPE.OK , MSGBOX_EVENT _delegate_RightEvent = null, MSGBOX_EVENT _delegate_LeftEvent = null)
    {
        // Only strContent goes through GetString; the title and both button labels are shown as
        // given. With every default this opens a 500 by 400 OK box at 0,0 with no animation and no
        // alpha.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = _iWidth,
            iHeight = _iHeight,
            iPosX = _iPosX,
            iPosY = _iPosY,
            IsOnAlpha = _IsOnAlpha,
            fAlphaValue = _fAlphaValue,
            eAnimation_Type = _eAnimation_Type,
            vec_Ani_From = _vec_Ani_From,
            vec_Ani_To = _vec_Ani_To,
            fDuration = _fDuration,
            eMsg_Type = _eMsgType,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(_strContent),
            strTitle = _strTitle,
            strButtonLeft = _strButtonLeft,
            strButtonRight = _strButtonRight,
            eBox_Type = _eBoxType,
            fToastTime = _fToastTime,
            eButton_Type = _eButtonType,
            delegate_RightEvent = _delegate_RightEvent,
            delegate_LeftEvent = _delegate_LeftEvent
        };


        CreateMsgBox(_MsgBox);
    }
    
    // 짧게 지나가는 토스트 메세지를 띄우는 함수
    public void OpenToastMsg(string keyContent, float toastTime = 0.5f, MSGBOX_EVENT funcMsgEvent = null)
    {
        // A 600 by 100 toast at 0,0 with button type NONE, whose alpha animation runs 0.3 seconds
        // between the two vectors. funcMsgEvent goes in the right-hand event slot.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 100,
            
            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = false,
            fAlphaValue = 0,

            eAnimation_Type = EANIMATION_TYPE.ALPHA,
            vec_Ani_From = new Vector3(0.5f, 0),
            vec_Ani_To = new Vector3(1.0f, 0),
            fDuration = 0.3f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            eBox_Type = EBOX_TYPE.TOAST,
            fToastTime = toastTime,

            eButton_Type = EBUTTON_TYPE.NONE,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = null
        };

        CreateMsgBox(_MsgBox);
    }

    // 짧게 지나가는 토스트 메세지를 좌표 기반으로 띄우는 함수 
    public void OpenToastMsg_Coordinate(string keyContent, float toastTime, Vector3 pos, MSGBOX_EVENT funcMsgEvent = null)
    {
        // Same toast as OpenToastMsg, but placed at pos. The int cast truncates toward zero, so
        // 12.7 becomes 12 and -3.9 becomes -3, and z is dropped.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 100,

            iPosX = (int)pos.x,
            iPosY = (int)pos.y,

            IsOnAlpha = false,
            fAlphaValue = 0,

            eAnimation_Type = EANIMATION_TYPE.ALPHA,
            vec_Ani_From = new Vector3(0.5f, 0),
            vec_Ani_To = new Vector3(1.0f, 0),
            fDuration = 0.3f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            eBox_Type = EBOX_TYPE.TOAST,
            fToastTime = toastTime,

            eButton_Type = EBUTTON_TYPE.NONE,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = null
        };

        CreateMsgBox(_MsgBox);
    }

    public void OpenNotifyAlarmOnOffToastMsg(bool bOn, float toastTime = 0.5f)
    {
        // The returned string is handed to OpenToastMsg, which runs it through GetString again, so
        // it is used there as a key.
        string strAlarmTxt = MonoSingleton<Info_Manager>.instance.String.GetNotifyAlarmOnOffString(bOn);

        OpenToastMsg(strAlarmTxt, toastTime);
    }

    // 유니티 적인 방식의 메세지박스(Alpha설정 가능버전) 
    public void OpenBoxMsgTextContent(EBUTTON_TYPE btnType, string keyContent, MSGBOX_EVENT funcMsgEvent = null, bool bAlpha = false, float valAlpha = 0.5f)
    {
        // keyContent is resolved here as a string key; the NoStringConv overloads below take
        // finished text instead.
        openBoxMsgTextContent(btnType, MonoSingleton<Info_Manager>.instance.String.GetString(keyContent), funcMsgEvent, bAlpha, valAlpha);
    }

    public void OpenBoxMsgTextContentWithNoStringConv(EBUTTON_TYPE btnType, System.Text.StringBuilder sbContent, MSGBOX_EVENT funcMsgEvent = null, bool bAlpha = false, float valAlpha = 0.5f)
    {
        // Converts the builder to a string and forwards it with no lookup.
        OpenBoxMsgTextContentWithNoStringConv(btnType, sbContent.ToString(), funcMsgEvent, bAlpha, valAlpha);
    }

    public void OpenBoxMsgTextContentWithNoStringConv(EBUTTON_TYPE btnType, string strContent, MSGBOX_EVENT funcMsgEvent = null, bool bAlpha = false, float valAlpha = 0.5f)
    {
        openBoxMsgTextContent(btnType, strContent, funcMsgEvent, bAlpha, valAlpha);
    }

    private void openBoxMsgTextContent(EBUTTON_TYPE btnType, string content, MSGBOX_EVENT funcMsgEvent, bool bAlpha = false, float valAlpha = 0.5f)
    {
        // A 600 by 400 BOX with the caller's button type and optional dimming. Only the right-hand
        // callback is set, so the left one is null.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = bAlpha,
            fAlphaValue = valAlpha,

            eAnimation_Type = EANIMATION_TYPE.NONE,
            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            strContent = content,
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            eBox_Type = EBOX_TYPE.BOX,
            fToastTime = 0f,

            eButton_Type = btnType,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = null
        };

        CreateMsgBox(_MsgBox);
    }

    // 유니티 적인 방식의 메세지박스
    public void OpenBoxMsg(EBOX_TYPE boxType, string keyContent, MSGBOX_EVENT funcMsgEvent = null, MSGBOX_EVENT funcL = null)
    {
        // Always YES_NO buttons with dimming at 0.5. funcMsgEvent is the right-hand callback and
        // funcL the left-hand one.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = true,
            fAlphaValue = 0.5f,

            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            fToastTime = 0f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            eButton_Type = EBUTTON_TYPE.YES_NO,
            eBox_Type = boxType,
            eAnimation_Type = EANIMATION_TYPE.NONE,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = funcL
        };

        CreateMsgBox(_MsgBox);
    }

    // 유니티 적인 방식의 메세지박스(버튼 타입 지정 버전) 
    public void OpenBoxMsg(EBOX_TYPE boxType, EBUTTON_TYPE btnType, string keyContent, MSGBOX_EVENT funcMsgEvent)
    {
        // Like the overload above, but with the caller's button type and no left-hand callback.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = true,
            fAlphaValue = 0.5f,
            
            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            fToastTime = 0f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            eButton_Type = btnType,
            eBox_Type = boxType,
            eAnimation_Type = EANIMATION_TYPE.NONE,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = null,
        };

        CreateMsgBox(_MsgBox);
    }

    public void OpenSimpleBoxMsgWithNoStringConv(EBOX_TYPE boxType, System.Text.StringBuilder sbContent, MSGBOX_EVENT funcMsgEvent = null)
    {
        OpenSimpleBoxMsgWithNoStringConv(boxType, sbContent.ToString(), funcMsgEvent);
    }

    public void OpenSimpleBoxMsgWithNoStringConv(EBOX_TYPE boxType, string strContent, MSGBOX_EVENT funcMsgEvent = null)
    {
        openSimpleBoxMsg(boxType, strContent, funcMsgEvent);
    }

    /// <summary>
    /// This overload looks the text up by key, while both NoStringConv overloads pass their text
    /// through unchanged.
    /// </summary>
    public void OpenSimpleBoxMsg(EBOX_TYPE boxType, string keyContent, MSGBOX_EVENT funcMsgEvent = null)
    {
        openSimpleBoxMsg(boxType, MonoSingleton<Info_Manager>.instance.String.GetString(keyContent), funcMsgEvent);
    }

    private void openSimpleBoxMsg(EBOX_TYPE boxType, string content, MSGBOX_EVENT funcMsgEvent)
    {
        // An OK-only 600 by 400 box of the caller's type with dimming at 0.5; funcMsgEvent is its
        // only callback.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = true,
            fAlphaValue = 0.5f,

            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            strContent = content,
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,

            fToastTime = 0f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            eButton_Type = EBUTTON_TYPE.OK,
            eBox_Type = boxType,
            eAnimation_Type = EANIMATION_TYPE.NONE,

            delegate_RightEvent = funcMsgEvent,
            delegate_LeftEvent = null,
        };

        CreateMsgBox(_MsgBox);
    }

    /// <summary>
    /// 확인 취소 하나씩 있는 네트워크 메세지박스
    /// </summary>
    public void OpenTwoButtonNetworkMsg(string keyContent, string keyBtnL, string keyBtnR, MSGBOX_EVENT funcL, MSGBOX_EVENT funcR)
    {
        // NETWORK has its own dictionary entry, so this box can be shown alongside a BOX-type box.
        // The content is looked up, while keyBtnL and keyBtnR go in as given.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = true,
            fAlphaValue = 0.5f,

            eAnimation_Type = EANIMATION_TYPE.NONE,
            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = keyBtnL,
            strButtonRight = keyBtnR,

            eBox_Type = EBOX_TYPE.NETWORK,
            fToastTime = 0f,

            eButton_Type = EBUTTON_TYPE.TWOBUTTON,

            delegate_RightEvent = funcR,
            delegate_LeftEvent = funcL
        };

        CreateMsgBox(_MsgBox);
    }

    /// <summary>
    /// 버튼이 하나 있는 네트워크 메세지박스 띄우기
    /// </summary>
    public void OpenOneButtonNetworkMsg(string keyContent, string keyBtn, MSGBOX_EVENT func)
    {
        // Both the content and the single button label are looked up. The label takes the
        // right-hand slot, matching func as the right-hand callback.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 600,
            iHeight = 400,

            iPosX = 0,
            iPosY = 0,

            IsOnAlpha = true,
            fAlphaValue = 0.5f,

            eAnimation_Type = EANIMATION_TYPE.NONE,
            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,

            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = MonoSingleton<Info_Manager>.instance.String.GetString(keyBtn),

            eBox_Type = EBOX_TYPE.NETWORK,
            fToastTime = 0f,

            eButton_Type = EBUTTON_TYPE.OK,

            delegate_RightEvent = func,
            delegate_LeftEvent = null,
        };

        CreateMsgBox(_MsgBox);
    }

    public void OpenLogBoxMsg(string keyContent)
    {
        // A larger 1100 by 600 OK box with no callback. As a BOX type, it reuses and
        // re-initialises the same instance as every BOX alias.
        SMSGBox _MsgBox = new SMSGBox
        {
            iWidth = 1100,
            iHeight = 600,
            iPosX = 0,
            iPosY = 0,
            IsOnAlpha = true,
            fAlphaValue = 0.5f,
            vec_Ani_From = Vector3.zero,
            vec_Ani_To = Vector3.zero,
            fDuration = 0.3f,
            strContent = MonoSingleton<Info_Manager>.instance.String.GetString(keyContent),
            strTitle = string.Empty,
            strButtonLeft = string.Empty,
            strButtonRight = string.Empty,
            fToastTime = 0f,
            eMsg_Type = EMSG_TYPE.TEXT_CONTENT,
            eButton_Type = EBUTTON_TYPE.OK,
            eBox_Type = UI_MsgBoxManager.EBOX_TYPE.BOX,
            eAnimation_Type = UI_MsgBoxManager.EANIMATION_TYPE.NONE,
            delegate_RightEvent = null
        };
        
        CreateMsgBox(_MsgBox);
    }

    /// <summary>
    /// 현재 활성화된 같은 타입의 메세지 박스가 있는 지 체크
    /// </summary>
    public bool CheckSameTypeMsgActive(EBOX_TYPE boxType)
    {
        UI_MsgBox uiMsgBox;
        // Aliases resolve to BOX, so asking about OK or YES_NO gives the same answer. A type never
        // opened returns false.
        if (dicMsgBox.TryGetValue(boxType, out uiMsgBox))
        {
            return uiMsgBox.activeSelf;
        }

        return false;
    }

    public void Clear_MsgBoxList()
    {
        // Forgets every instance without closing or destroying it. The next open of any type
        // clones a fresh box from the prefab, and CheckEnableMsgbox no longer sees the old ones.
        dicMsgBox.Clear();
    }
}
