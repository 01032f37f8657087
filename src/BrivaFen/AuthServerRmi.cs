/*
 * Plain data classes with public fields and no behavior. They hold one header type and four
 * request/reply pairs, and each Req_AS_ class has a Rpy_AS_ class with the same suffix. Nothing
 * here validates them, so a field left unset keeps its default: null for strings and 0 for
 * numbers.
 */
namespace BrivaFen
{
    using System.Runtime.CompilerServices;

    public class _CommonASHeader
    {
        public int iLoginVersion;
        public byte byPhone;
    }

    public class Req_AS_Change_Account
    {
        public string strMemberID_Cur;
        public byte byMemberType_Cur;
        /// <summary>
        /// The current and the new member id and type travel together as two pairs in one request.
        /// </summary>
        public string strMemberID_New;
        public byte byMemberType_New;
        public string strAuthToken;
        public string strEncryptToken;
    }

    public class Req_AS_GMT_Change_Service_State
    {
        public byte byServiceState;
    }

    public class Req_AS_Login
    {
        public string strMemberID;
        public byte byMemberType;
        public string strAuthToken;
        public string strEncryptToken;
    }

    public class Req_AS_Version_Check
    {
        public byte byPlatform;
        public string strVer;
    }

    public class Rpy_AS_Change_Account
    {
        public byte byRet;
        public byte byMemberType;
        public string strUserID;
        public string strMemberID;
    }

    public class Rpy_AS_GMT_Change_Service_State
    {
        public byte byRet;
    }

    public class Rpy_AS_Login
    {
        public byte byRet;
        public byte byMemberType;
        public string strUserID;
        public string strAuthString;
    }

    public class Rpy_AS_Version_Check
    {
        public byte byRet;
        public byte byPlatform;
        public string strVer;
        public uint ulIPAddress;
        public string strIPAdress;
        /// <summary>
        /// This is a signed 16-bit field, so a port above 32767 cannot be held directly: 40000 cast
        /// to short becomes -25536.
        /// </summary>
        public short wTcpPort;
        public string strCdnPath;
        public int iRemain_ServerCheckEndTime;
    }
}
