/*
 * Runs the chat panel. On open it takes the channel limit from NetManager_CS and the current
 * channel from NetManager_GS, and empties the messages buffered in Info_Chat into the text list.
 * Submitted chat text is flattened to one line, rate-limited by _chatFloodLimitTime, filtered and
 * sent through NetManager_CS. AddMessage appends a line from outside. Typed channel numbers are
 * reduced to their digits, checked against MIN_CHANNELNO.._iChannelMax and sent as a change
 * request. The shown channel is only committed once Recv_Rpy_CS_Change_Channel reports it. The
 * scrollbar stays invisible (alpha 0) until the list holds more than MAX_SHOWTEXT lines.
 */
using UnityEngine;
using BrivaFen;

public class UI_ChatManager : PanelBase
{
    /// <summary>
    /// Applied in Start as the character limit of InputChatText, so longer chat text cannot be
    /// typed.
    /// </summary>
    const int MAX_INPUT = 50;
    /// <summary>
    /// Line count the list must exceed before the scrollbar is shown. checkScrollbarVisible only
    /// ever raises alpha to 1; only ClearChatList sets it back to 0.
    /// </summary>
    const int MAX_SHOWTEXT = 21;
    const int MIN_CHANNELNO = 1;

    [SerializeField] private UITextList ChatTextList;
    [SerializeField] private UIScrollBar Scrollbar;

    [SerializeField] private UILabel Label_ChannelTip;
    [SerializeField] private UILabel Label_Channel;
    [SerializeField] private UIInput Input_ChannelNo;
    [SerializeField] private UIInput InputChatText;

    /// <summary>
    /// Time.timeSinceLevelLoad of the last message that passed the flood check. It is compared
    /// against the next submit.
    /// </summary>
    float _chatLastSendTime = 0f;
    [SerializeField] float _chatFloodLimitTime = 3f;

    /// <summary>
    /// Upper channel bound used by the tip text and the range check. OpenPanel overwrites the
    /// default of 999 with the value from NetManager_CS.
    /// </summary>
    int _iChannelMax = 999;
    int _iCurrChannelNo = MIN_CHANNELNO;

    protected override void OnDestroy()
    {
        ChatTextList = null;
        Scrollbar = null;
        Label_ChannelTip = null;
        Label_Channel = null;
        Input_ChannelNo = null;
        InputChatText = null;

        base.OnDestroy();
    }

    void Start()
    {
        // The scrollbar starts invisible and only appears once checkScrollbarVisible sees enough
        // lines.
        Scrollbar.alpha = 0f;
        InputChatText.characterLimit = MAX_INPUT;
    }

    public override void OpenPanel(bool bOnReturn = false)
    {
        base.OpenPanel(bOnReturn);

        // The maximum must be fetched before setChannelTip, because the tip prints it as the upper
        // end of the range.
        _iChannelMax = NetManager_CS.instance.GetChatChannelMax();
        setChannelTip();

        setChannelNo(NetManager_GS.instance.m_iChannel);

        initChatTextList();
    }

    protected override void CloseEvent()
    {
        // UIInput.selection is static. Clearing it on close removes keyboard focus from whichever
        // input was selected, including inputs on this panel.
        UIInput.selection = null;
    }

    public void AddMessage(string strMessage)
    {
        addToChatTextList(strMessage);
    }

    public void ClearChatList()
    {
        ChatTextList.Clear();
        Scrollbar.alpha = 0;
    }

    #region Event

    /// <summary>
    /// Clears and unfocuses the channel input. With bRestoreChannelNo the label is rewritten from
    /// _iCurrChannelNo, replacing the raw text that OnChangeInputChannelNo mirrored into it while
    /// typing.
    /// </summary>
    void moveFocusChannelInputToChatInput(bool bRestoreChannelNo)
    {
        Input_ChannelNo.value = string.Empty;
        Input_ChannelNo.RemoveFocus();

        if( bRestoreChannelNo)
        {
            applyChannelNo();
        }
    }

    /// <summary>
    /// Builds the localized text for key Login12 followed by the allowed range, e.g. "(1~999)"
    /// while the default maximum is in place.
    /// </summary>
    void setChannelTip()
    {
        if(Label_ChannelTip != null)
        {
            Label_ChannelTip.text = string.Format("{0} ({1}~{2})",
                MonoSingleton<Info_Manager>.instance.String.GetString("Login12"),
                MIN_CHANNELNO,
                _iChannelMax);
        }
    }

    void setChannelNo(int iChannel)
    {
        _iCurrChannelNo = iChannel;
        applyChannelNo();
    }

    /// <summary>
    /// Rewrites the label from _iCurrChannelNo. It serves both a confirmed change and a restore
    /// after an invalid or unchanged entry.
    /// </summary>
    void applyChannelNo()
    {
        if (Label_Channel != null)
        {
            Label_Channel.text = string.Format("{0} {1}",
                MonoSingleton<Info_Manager>.instance.String.GetString("Login12"), // 채팅방 번호 텍스트 구하기
                _iCurrChannelNo);
        }
    }

    /// <summary>
    /// The do-while keeps reading ChatMsg until Count reaches 0, so each read of ChatMsg has to
    /// remove a message from Info_Chat. The outer Count check skips both the loop and the scrollbar
    /// check when nothing is buffered.
    /// </summary>
    void initChatTextList()
    {
        Info_Chat infoChat = MonoSingleton<Info_Manager>.instance.Chatting;

        if (infoChat.Count > 0)
        {
            do
            {
                string strChat = infoChat.ChatMsg;

                ChatTextList.Add(strChat);
            }
            while (infoChat.Count > 0);

            checkScrollbarVisible();
        }
    }

    void addToChatTextList(string strText)
    {
        ChatTextList.Add(strText);

        checkScrollbarVisible();
    }

    /// <summary>
    /// Only ever shows the scrollbar; it never hides it again.
    /// </summary>
    void checkScrollbarVisible()
    {
        if (ChatTextList.GetTotalLines() > MAX_SHOWTEXT)
        {
            Scrollbar.alpha = 1f;
        }
    }

    #endregion // Event

    #region Button Event Handler

    /// <summary>
    /// Flood check example with a 3-second limit and the last send at 10.0. A submit at 11.5 gives
    /// an interval of 1.5, so the message is rejected, the notice shows "1.5" and the text stays in
    /// the input. A submit at 13.2 gives 3.2, so the message is sent and 13.2 is stored as the last
    /// send time.
    /// </summary>
    public void OnSubmitInputChat()
    {
        string strText = InputChatText.value;

        if (string.IsNullOrEmpty(strText) == false)
        {
            bool bClearInputChat = true;

            // 개행 제거
            strText = strText.Replace("\n", " ");

            // 채팅 도배 방지
            float fCurrTime = Time.timeSinceLevelLoad;

            // The interval starts at the limit itself, so when timeSinceLevelLoad has dropped
            // below the stored time (a new level), the check passes. The stored time is reset to 0
            // and then replaced by the current time.
            float fSentInterval = _chatFloodLimitTime;
            if (fCurrTime >= _chatLastSendTime)
            {
                fSentInterval = fCurrTime - _chatLastSendTime;
            }
            else
            {
                // 시간 리셋되면 0초 리셋
                _chatLastSendTime = 0f;
            }

            // A rejected message is never filtered or sent. An accepted one records its time
            // first, then has forbidden words replaced in place through ref, and the filtered text
            // is what reaches Send_Ntf_CS_Chat.
            if (fSentInterval < _chatFloodLimitTime)
            {
                bClearInputChat = false;

                // 최근 채팅 송신시간 3초 미만이면 알림 띄우기
                string strErrorMsg = MonoSingleton<Info_Manager>.instance.String.GetString("Popup98");

                // The format {0:0.##} keeps at most two decimals. For example, 3 - 1.2345 prints
                // as "1.77", which fills {0} of the Popup98 format.
                string strSecond = string.Format("{0:0.##}", _chatFloodLimitTime - fSentInterval);

                string strFinalMsg = string.Format(strErrorMsg, strSecond);

                // The notice goes only into the local list, prefixed with the colour markup
                // [A0A0A0]; it is not sent.
                AddMessage(string.Format("[A0A0A0]{0}", strFinalMsg));
            }
            else
            {
                // 최근 채팅 송신시간 갱신
                _chatLastSendTime = fCurrTime;

                // 금지어 필터링
                MonoSingleton<Info_Manager>.instance.String.ChangeForbiddenWord_Chat(ref strText);

                // 채팅 요청 보내기
                NetManager_CS.instance.Send_Ntf_CS_Chat(strText);
            }

            // 텍스트 필드에 입력 끝났으니까 값 지우기
            if (bClearInputChat)
            {
                // Cleared only after a successful send, so a rejected message can be resubmitted
                // unchanged.
                InputChatText.value = string.Empty;
            }            
        }
    }

    /// <summary>
    /// Keeps only the characters '0' to '9', in their original order. For example, "a1-2" becomes
    /// "12".
    /// </summary>
    public void OnSubmitInputChannelNo()
    {
        int iChannelNo = _iCurrChannelNo;

        // 현재 채널 번호 인풋에 입력된 값 구합니다.
        System.Text.StringBuilder strInput = new System.Text.StringBuilder();

        char[] arrInput = Input_ChannelNo.value.ToCharArray();

        Debug.Log(string.Format("Input value : {0}", Input_ChannelNo.value));
        for (int i = 0; i < arrInput.Length; ++i)
        {
            // 현재 채널 번호 뽑아먹을 Digit 값 체크합니다.
            if (arrInput[i] >= '0' && arrInput[i] <= '9')
            {
                // Fisrt > Last순으로 Insert
                strInput.Insert(strInput.Length, arrInput[i]); 
            }
        }
        Debug.Log(string.Format("fixed value : {0}", strInput.ToString()));

        bool bRestoreChannelNo = true;

        // 구한 값이 존재하면
        if (strInput.Length > 0)
        {
            // 뽑아진 숫자들로 int값 구합니다.
            if (int.TryParse(strInput.ToString(), out iChannelNo) == false)
            {
                // With only digits left, TryParse fails only on overflow (e.g. "99999999999"). The
                // value -1 then fails the range check and the toast is shown.
                iChannelNo = -1;
            }

            // 채널 변경 Check
            if (iChannelNo != _iCurrChannelNo)
            {
                // 채널 번호에 오른 값이 유효하면
                if (iChannelNo >= MIN_CHANNELNO && iChannelNo <= _iChannelMax)
                {
                    // A valid, different channel leaves the label as typed and the current number
                    // unchanged until Recv_Rpy_CS_Change_Channel arrives.
                    bRestoreChannelNo = false;
                    // 채널 변경 Req
                    NetManager_CS.instance.Send_Req_CS_Change_Channel(iChannelNo);
                }
                else
                {
                    // The Toast22 format receives MIN_CHANNELNO and _iChannelMax as {0} and {1};
                    // the toast is shown for 0.5 seconds.
                    string _strCachingMsg = string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Toast22"), MIN_CHANNELNO, _iChannelMax);
                    MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(_strCachingMsg, 0.5f, null);
                }
            }
        }

        // Runs on every submit. The label is restored when the input had no digits, matched the
        // current channel, or was out of range.
        moveFocusChannelInputToChatInput(bRestoreChannelNo);
    }
    #endregion // Button Event Handler

    #region Unity Event Handler

    public void OnChangeInputChannelNo()
    {
        // Mirrors the raw typed text into the channel label while editing. The text is not
        // validated here.
        Label_Channel.text = Input_ChannelNo.value;
    }
    #endregion // Unity Event Handler

    #region Recv

    /// <summary>
    /// Server reply to the change request. Only here does _iCurrChannelNo take the new channel and
    /// the label show it.
    /// </summary>
    public void Recv_Rpy_CS_Change_Channel(int iChannelNo)
    {
        setChannelNo(iChannelNo);
    }
    #endregion // Recv
}
