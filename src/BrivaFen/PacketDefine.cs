using System.Collections.Generic;

namespace BrivaFen
{
    #region Define

    #region RenneZo Net
    #region CS
    /// <summary>
    /// 채팅메세지
    /// </summary>
    public struct Ntf_CS_Chat
    {
        /// <summary>
        /// Chat text as the client sends it; the shown code sets no length limit.
        /// </summary>
        public string strMsg;
    }

    /// <summary>
    /// 클라이언트 문제 발생 보고
    /// </summary>
    public struct Ntf_CS_Client_Dump
    {
        /// <summary>
        /// Report of a client-side problem. All fields are free-form strings except the user
        /// number.
        /// </summary>
        public long lUserNo;
        public string strID;
        public string strName;
        public string strError;
        public string strDevice;
    }
    
    /// <summary>
    /// 공지
    /// </summary>
    public struct Ntf_CS_Notice
    {
        /// <summary>
        /// Notice category as a raw byte; no enum for it is shown here.
        /// </summary>
        public byte byNoticeType;
        /// <summary>
        /// Byte used as a flag. The shown code gives no meaning to values other than zero and
        /// non-zero.
        /// </summary>
        public byte byIsClose;
        public string strNotice;
    }

    /// <summary>
    /// 종결자
    /// </summary>
    public struct Ntf_CS_TimeStamp
    {
        /// <summary>
        /// The three reserved ints carry no defined meaning here, so receivers should not read
        /// them.
        /// </summary>
        public int iReserve1;
        public int iReserve2;
        public int iReserve3;
    }

    public struct Ntf_CS_PlayerGet
    {
        /// <summary>
        /// Same notice-type byte as the notice structs, paired with one PID and a name.
        /// </summary>
        public byte byNoticeType;
        public byte byValue;
        public int iPID;
        public string strName;
    }

    // 채널변경 실패코드
    public enum eCHANGE_CHANNEL_RESULT : byte
    {
        /// <summary>
        /// Backed by byte and numbered by position, so inserting a member shifts every later wire
        /// value. FAILED stays 0 so that a zero-filled reply reads as failure.
        /// </summary>
        eCHANGE_CHANNEL_CS_FAILED = 0,					//! FAILED
        eCHANGE_CHANNEL_CS_SUCCESS,						//! 성공
        eCHANGE_CHANNEL_CS_FAILED_INVALID_CHANNEL_NUM,	//! 유효하지 않은 채널 번호
        eCHANGE_CHANNEL_CS_FAILED_MAX_USER_COUNT,		//! 인원초과
        eCHANGE_CHANNEL_CS_FAILED_VERSION,				//! not match version
        /// <summary>
        /// Count sentinel equal to the number of real codes (5); it is never a valid result.
        /// </summary>
        eCHANGE_CHANNEL_CS_MAX,							//! MAX
    };
    #endregion

    /// <summary>
    /// 공지
    /// </summary>
    public struct Ntf_Notice
    {
        public byte byNoticeType;
        public byte byIsClose;
        public string strNotice;
    }

    /// <summary>
    /// 종결자
    /// </summary>
    public struct Ntf_TimeStamp
    {
        public int iReserve1;
        public int iReserve2;
        public int iReserve3;
    }

    /// <summary>
    /// 미션 완료 알림
    /// </summary>
    public struct Ntf_Mission_Complete_Popup
    {
        /// <summary>
        /// PIDs of completed missions. The list may be null or empty when nothing completed.
        /// </summary>
        public List<int> lst_CompletePID;
    }
    #endregion

    #region Rennezo Net 2
    #region LS
    #region LOGIN
    // [로그인 서버] 로그인 결과
    public enum eLOGIN_CS_RESULT : byte 
    {
        /// <summary>
        /// Values are implicit and follow declaration order. Client and server must keep the same
        /// order, and new codes belong just before eLOGIN_MAX.
        /// </summary>
        eLOGIN_FAILED = 0,                      //! 로그인 실패
        eLOGIN_SUCCESS,                         //! 로그인 성공.
        /// <summary>
        /// Success comes in two forms, so a check for success must accept both 1 and 2.
        /// </summary>
        eLOGIN_SUCCESS_ADMIN,                   //! 관리자 계정 로그인성공
        eLOGIN_FAILED_INVALID_ID,               //! 유효하지 않은 ID
        eLOGIN_FAILED_INVAILD_PASS,		        //! 유효하지 않은 패스
        eLOGIN_FAILED_BLOCK_ID,                 //! 차단된 ID
        eLOGIN_FAILED_LOGINED,                  //! 접속 중인 계정(중복로그인)
        eLOGIN_FAILED_NO_SIGN,                  //! 인증 확인되지 않는 클라이언트
        eLOGIN_FAILED_NO_INFO,                  //! 파라미터가 올바르지 않음
        eLOGIN_FAILED_FULL,                     //! 서버가 가득참
        eLOGIN_FAILED_DIFF_LOGINVERSION,        //! LoginInfo Version이 일치하지 않음.
        eLOGIN_FAILED_CLOSED_REGULAR,           //! 정기점검 접속종료
        eLOGIN_FAILED_CLOSED_EMERGENCY,         //! 긴급점검 접속종료 실패
        eLOGIN_FAILED_VERSION,                  //! 클라이언트 버전 불일치
        /// <summary>
        /// Sentinel count (14), not a result.
        /// </summary>
        eLOGIN_MAX
    };

    public enum eLOGINTYPE : byte
    {
        /// <summary>
        /// Implicit byte values 0 to 3; eLOGINTYPE_Max marks the end of the range.
        /// </summary>
        eLOGINTYPE_User = 0,
        eLOGINTYPE_User_ReConnect,
        eLOGINTYPE_User_Duplicate,
        eLOGINTYPE_Dummy,
        eLOGINTYPE_Max,
    };
    #endregion
    #endregion

    #region COMMON
    public enum ESOURCE : byte
    {
        /// <summary>
        /// Explicit values, so reordering these members does not change what goes over the wire.
        /// </summary>
        CHAR = 0,
        ITEM = 1,
    }

    // 종결자
    public struct Ntf_LS_TimeStamp
    {
        /// <summary>
        /// Same layout as Ntf_CS_TimeStamp; the reserved ints have no defined use.
        /// </summary>
        public int iReserve1;
        public int iReserve2;
        public int iReserve3;
    }
    #endregion
    #endregion

    #endregion
}
