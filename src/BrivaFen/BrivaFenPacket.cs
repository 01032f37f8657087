namespace BrivaFen
{
    ///------------------------------------------------------------------------------
    public enum eLOGIN_STEP : byte
    {
        /// <summary>
        /// 최초접속
        /// </summary>
        eLOGINSTEP_FIRST_CONNECT = 0,

        /// <summary>
        /// 로그인 성공 1차 확인
        /// </summary>
        eLOGINSTEP_LOGIN_CHECK_SUCCESS,

        /// <summary>
        /// 로그인 완료(확인까지 눌러서 서버로부터 정보셋팅받은)
        /// </summary>
        eLOGINSTEP_LOGIN_COMPELTE,
    }

    ///------------------------------------------------------------------------------
    public enum eLOGIN_RESULT : byte
    {
        /// <summary>
        /// The enum is a byte, so every value must stay within 0 to 255; from
        /// eLOGIN_EXCEPT_DUPLICATE on, values are implicit, so inserting a member renumbers
        /// everything after it.
        /// </summary>
        eLOGIN_FAILED = 0, // Login Failed

        eLOGIN_SUCCESS = 1, // Login Success

        eLOGIN_SUCCESS_ADMIN = 2, // Login Success admin

        /// <summary>
        /// Numbered 3 by position after the explicit 2; client and server must agree on this order.
        /// </summary>
        eLOGIN_EXCEPT_DUPLICATE, // except duplicate - Duplicate Login Client Disconnect.

        eLOGIN_WAIT_DUPLICATE, // login wait for except duplicate client disconnect.

        eLOGIN_FAILED_INVALID_ID, // Failed Login invalid ID

        eLOGIN_FAILED_INVAILD_PASS, // Failed Login invalid id or pass

        eLOGIN_FAILED_BLOCK_ID, // Failed Login BlockUse ID

        eLOGIN_FAILED_LOGINED, // Failed Login ID Used

        eLOGIN_FAILED_NO_SIGN, //Failed Login No Sign (son'g and //musician ) 

        eLOGIN_FAILED_NO_INFO, //Failed Login No Infomation (son'g and //musician ) 

        eLOGIN_FAILED_AUTHCODE, // Failed Auth Code

        eLOGIN_FAILED_FULL, // good bye.

        eLOGIN_FAILED_DIFF_LOGINVERSION, // diff login byte 

        eLOGIN_FAILED_DISCONNECT_IN_GAME, // 게임중 중복 로그인 되었으므로 게임클라이언트를 종료하고 로그인창에 접근.

        eLOGIN_FAILED_CLOSED_REGULAR, // 정기 점검으로 인한 접속 불가

        eLOGIN_FAILED_CLOSED_EMERGENCY, // 긴급 점검으로 인한 접속 불가

        eLOGIN_FAILED_OVERLAPED, // 중복로그인

        eLOGIN_FAILED_SIZEOVER_ID, // 아이디가 길어서

        eLOGIN_FAILED_VERSION, // 버전이 틀림

        eLOGIN_FAILDE_NOT_USE, // 코드에 없는 게임(Rush/3Cross.. 에러코드 사용)

        eLOGIN_FAILDE_ALREADY_CRATED, // 소유하고 있는 타이틀

        eLOGIN_SUCCESS_FIRST_LOGIN, // 첫 로그인에만 사용.

        eLOGIN_FAILED_USER_CREATE, // 소유자 생성 에러

        eLOGIN_FAILDE_NOT_USE_STRING, // 스트링 코드가 하드코딩으로 적용되어있음.(Rush 은 강제적으로 을 띄움.)

        /// <summary>
        /// Count of result codes, not a real outcome; keep it last so it stays one past the highest
        /// code.
        /// </summary>
        eLOGIN_MAX,
    }

    /// <summary>
    /// 회원 분류
    /// </summary>
    public enum eMEMBERCLS : byte
    {
        /// <summary>
        /// 일반 플레이어
        /// </summary>
        eMEMBERCLS_User,

        /// <summary>
        /// 개발자
        /// </summary>
        eMEMBERCLS_Dev,

        /// <summary>
        /// 게임마스터
        /// </summary>
        eMemberCls_GM ,

        /// <summary>
        /// Count of member classes, not a role; new roles go above it.
        /// </summary>
        eMEMBERCLS_Max,
    }
}
