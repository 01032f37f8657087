/*
 * Converts the account-server header, request and reply types to and from a Message, with one
 * Read/Write overload pair per type. Fields go out in a fixed order with no tags or lengths of
 * their own. Each Read builds a new instance and fills it in exactly the sequence its matching
 * Write emits, so both halves must be edited together: adding, removing or reordering a field on
 * one side shifts every later field on the other. The C# compiler picks the overload from the
 * static type of the out or value parameter.
 */
using Nettention.Proud;

namespace BrivaFen
{
    public class MyMarshaler_AS : Marshaler
    {
        #region Read/Write_Class
        /// <summary>
        /// Reads the two header fields in the order the header Write emits them. The bool result is
        /// true on every path, so it gives the caller no sign of a short or malformed message.
        /// </summary>
        static public bool Read(Message msg, out _CommonASHeader value)
        {
            value = new _CommonASHeader();
            msg.Read(out value.iLoginVersion);
            msg.Read(out value.byPhone);

            return true;
        }

        static public void Write(Message msg, _CommonASHeader value)
        {
            msg.Write(value.iLoginVersion);
            msg.Write(value.byPhone);

        }
        #endregion

        #region Read/Write_RMI

        // 계정확인_로그인_리퀘스트
        static public void Read(Message msg, out Req_AS_Login value)
        {
            value = new Req_AS_Login();
            msg.Read(out value.strMemberID);
            msg.Read(out value.byMemberType);
            msg.Read(out value.strAuthToken);
            msg.Read(out value.strEncryptToken);

        }

        static public void Write(Message msg, Req_AS_Login value)
        {
            msg.Write(value.strMemberID);
            msg.Write(value.byMemberType);
            msg.Write(value.strAuthToken);
            msg.Write(value.strEncryptToken);

        }

        // 계정확인_로그인_리플라이
        static public void Read(Message msg, out Rpy_AS_Login value)
        {
            value = new Rpy_AS_Login();
            // Every reply type in this file puts byRet first, ahead of its payload fields.
            msg.Read(out value.byRet);
            msg.Read(out value.byMemberType);
            msg.Read(out value.strUserID);
            msg.Read(out value.strAuthString);

        }

        static public void Write(Message msg, Rpy_AS_Login value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMemberType);
            msg.Write(value.strUserID);
            msg.Write(value.strAuthString);

        }

        // 계정확인_변경계정로그인_리퀘스트
        static public void Read(Message msg, out Req_AS_Change_Account value)
        {
            value = new Req_AS_Change_Account();
            // The current account's ID and type go before the new account's. Swapping the two
            // pairs on one side only would silently exchange the accounts.
            msg.Read(out value.strMemberID_Cur);
            msg.Read(out value.byMemberType_Cur);
            msg.Read(out value.strMemberID_New);
            msg.Read(out value.byMemberType_New);
            msg.Read(out value.strAuthToken);
            msg.Read(out value.strEncryptToken);

        }

        static public void Write(Message msg, Req_AS_Change_Account value)
        {
            // Mirrors the Read above field for field; the two tokens trail both account pairs.
            msg.Write(value.strMemberID_Cur);
            msg.Write(value.byMemberType_Cur);
            msg.Write(value.strMemberID_New);
            msg.Write(value.byMemberType_New);
            msg.Write(value.strAuthToken);
            msg.Write(value.strEncryptToken);

        }

        // 계정확인_변경계정로그인_리플라이
        static public void Read(Message msg, out Rpy_AS_Change_Account value)
        {
            value = new Rpy_AS_Change_Account();
            msg.Read(out value.byRet);
            msg.Read(out value.byMemberType);
            msg.Read(out value.strUserID);
            msg.Read(out value.strMemberID);

        }

        static public void Write(Message msg, Rpy_AS_Change_Account value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byMemberType);
            msg.Write(value.strUserID);
            msg.Write(value.strMemberID);

        }

        // 계정확인_버전확인_리퀘스트
        static public void Read(Message msg, out Req_AS_Version_Check value)
        {
            value = new Req_AS_Version_Check();
            // The platform byte precedes the version string; the reply echoes both back in the
            // same order after byRet.
            msg.Read(out value.byPlatform);
            msg.Read(out value.strVer);

        }

        static public void Write(Message msg, Req_AS_Version_Check value)
        {
            msg.Write(value.byPlatform);
            msg.Write(value.strVer);

        }

        // 계정확인_버전확인_리플라이
        static public void Read(Message msg, out Rpy_AS_Version_Check value)
        {
            value = new Rpy_AS_Version_Check();
            msg.Read(out value.byRet);
            msg.Read(out value.byPlatform);
            msg.Read(out value.strVer);
            // The server address is carried twice, as the numeric ulIPAddress and as the string
            // strIPAdress, and both must stay in this order on both sides.
            msg.Read(out value.ulIPAddress);
            msg.Read(out value.strIPAdress);
            msg.Read(out value.wTcpPort);
            msg.Read(out value.strCdnPath);
            // iRemain_ServerCheckEndTime is the last field of this reply, so any field appended
            // later has to go after it in both Read and Write.
            msg.Read(out value.iRemain_ServerCheckEndTime);

        }

        static public void Write(Message msg, Rpy_AS_Version_Check value)
        {
            msg.Write(value.byRet);
            msg.Write(value.byPlatform);
            msg.Write(value.strVer);
            msg.Write(value.ulIPAddress);
            msg.Write(value.strIPAdress);
            msg.Write(value.wTcpPort);
            msg.Write(value.strCdnPath);
            msg.Write(value.iRemain_ServerCheckEndTime);

        }


        // GMT 서버 상태변경_리퀘스트
        static public void Read(Message msg, out Req_AS_GMT_Change_Service_State value)
        {
            value = new Req_AS_GMT_Change_Service_State();
            // The request carries only the single service-state byte.
            msg.Read(out value.byServiceState);

        }

        static public void Write(Message msg, Req_AS_GMT_Change_Service_State value)
        {
            msg.Write(value.byServiceState);

        }


        // GMT 서버 상태변경_리플라이
        static public void Read(Message msg, out Rpy_AS_GMT_Change_Service_State value)
        {
            value = new Rpy_AS_GMT_Change_Service_State();
            // The reply holds only the result code, with no echo of the requested state.
            msg.Read(out value.byRet);

        }

        static public void Write(Message msg, Rpy_AS_GMT_Change_Service_State value)
        {
            msg.Write(value.byRet);

        }
        #endregion
    }
}
