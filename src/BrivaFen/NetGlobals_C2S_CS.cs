/*
 * Declares the chat-server header and login types and MyMarshaler_CS. Its Read/Write overload
 * pairs move these and several chat notifications through a Message one field at a time. Every
 * Read creates a new object and fills it in the order its Write emits, with no field tags, so the
 * two halves of each pair must change together. Apart from the header read, which returns true,
 * the Reads return nothing and report no errors.
 */
using Nettention.Proud;

namespace BrivaFen
{
    /// <summary>
    /// Same three-field shape and order as the channel-server header, with iChannelNo_CS in the
    /// third slot.
    /// </summary>
    public class _CommonCSHeader
    {
        public int  iLoginVersion;
        public byte byPhone;
        public int  iChannelNo_CS;      // 내가 있는 채널 번호
    }

    //
    //  로그인
    //
    public class Req_CS_Login
    {
        /// <summary>
        /// Login type comes first on the wire, ahead of the channel number and credentials.
        /// </summary>
        public byte byLoginType;
        public int iChannelNo;
        public string strID;
        public string strPW;
    }
    public class Rpy_CS_Login
    {
        public byte byRet;
        /// <summary>
        /// Returned alongside the result code; the reply also reports the granted channel and the
        /// channel count.
        /// </summary>
        public int iHostID;
        public int iChannelNo;
        public int iMaxChannel;
    }

    public class MyMarshaler_CS : Marshaler
    {
        #region Read/Write_Class
        /// <summary>
        /// Returns true on every path; the three fields are read in the order the header Write
        /// emits them.
        /// </summary>
        static public bool Read(Message msg, out _CommonCSHeader value)
        {
            value = new _CommonCSHeader();
            msg.Read(out value.iLoginVersion);
            msg.Read(out value.byPhone);
            msg.Read(out value.iChannelNo_CS);

            return true;
        }

        static public void Write(Message msg, _CommonCSHeader value)
        {
            msg.Write(value.iLoginVersion);
            msg.Write(value.byPhone);
            msg.Write(value.iChannelNo_CS);
        }
        #endregion

        #region Read/Write_RMI

        //---------------------------------------------------------------
        //---------------------------------------------------------------
        static public void Read(Message msg, out Req_CS_Login value)
        {
            value = new Req_CS_Login();
            // Order here is login type, channel number, ID, password; the Write below must match
            // it exactly.
            msg.Read(out value.byLoginType);
            msg.Read(out value.iChannelNo);
            msg.Read(out value.strID);
            msg.Read(out value.strPW);
        }
        
        static public void Write(Message msg, Req_CS_Login value)
        {
            msg.Write(value.byLoginType);
            msg.Write(value.iChannelNo);
            msg.Write(value.strID);
            msg.Write(value.strPW);
        }
        static public void Read(Message msg, out Rpy_CS_Login value)
        {
            value = new Rpy_CS_Login();
            // byRet leads the reply, followed by three ints in declaration order.
            msg.Read(out value.byRet);
            msg.Read(out value.iHostID);
            msg.Read(out value.iChannelNo);
            msg.Read(out value.iMaxChannel);
        }
        
        static public void Write(Message msg, Rpy_CS_Login value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iHostID);
            msg.Write(value.iChannelNo);
            msg.Write(value.iMaxChannel);
        }
        static public void Read(Message msg, out Ntf_CS_TimeStamp value)
        {
            value = new Ntf_CS_TimeStamp();
            // Three ints in sequence; renaming them changes nothing on the wire, but reordering or
            // removing one shifts the rest.
            msg.Read(out value.iReserve1);
            msg.Read(out value.iReserve2);
            msg.Read(out value.iReserve3);
        }
        
        static public void Write(Message msg, Ntf_CS_TimeStamp value)
        {
            msg.Write(value.iReserve1);
            msg.Write(value.iReserve2);
            msg.Write(value.iReserve3);
        }
        //---------------------------------------------------------------
        static public void Read(Message msg, out Ntf_CS_Notice value)
        {
            value = new Ntf_CS_Notice();
            // The two bytes precede the notice text, so the string is the last field read.
            msg.Read(out value.byNoticeType);
            msg.Read(out value.byIsClose);
            msg.Read(out value.strNotice);
        }
        static public void Write(Message msg, Ntf_CS_Notice value)
        {
            msg.Write(value.byNoticeType);
            msg.Write(value.byIsClose);
            msg.Write(value.strNotice);
        }
        //---------------------------------------------------------------
        static public void Read(Message msg, out Ntf_CS_Chat value)
        {
            value = new Ntf_CS_Chat();
            // The whole chat notification is one string.
            msg.Read(out value.strMsg);
        }
        static public void Write(Message msg, Ntf_CS_Chat value)
        {
            msg.Write(value.strMsg);
        }
        //---------------------------------------------------------------
        static public void Read(Message msg, out Req_CS_Change_Channel value)
        {
            value = new Req_CS_Change_Channel();
            // The request carries only the target channel number.
            msg.Read(out value.iChannelNo);
        }
        static public void Write(Message msg, Req_CS_Change_Channel value)
        {
            msg.Write(value.iChannelNo);
        }
        static public void Read(Message msg, out Rpy_CS_Change_Channel value)
        {
            value = new Rpy_CS_Change_Channel();
            // The reply echoes the channel number after byRet.
            msg.Read(out value.byRet);
            msg.Read(out value.iChannelNo);
        }
        static public void Write(Message msg, Rpy_CS_Change_Channel value)
        {
            msg.Write(value.byRet);
            msg.Write(value.iChannelNo);
        }

        //---------------------------------------------------------------
        static public void Read(Message msg, out Ntf_CS_PlayerGet value)
        {
            value = new Ntf_CS_PlayerGet();
            // Two bytes, then the int PID, then the name string, matching the Write below.
            msg.Read(out value.byNoticeType);
            msg.Read(out value.byValue);
            msg.Read(out value.iPID);
            msg.Read(out value.strName);
        }
        static public void Write(Message msg, Ntf_CS_PlayerGet value)
        {
            msg.Write(value.byNoticeType);
            msg.Write(value.byValue);
            msg.Write(value.iPID);
            msg.Write(value.strName);
        }

        //---------------------------------------------------------------
        static public void Read(Message msg, out Ntf_CS_Client_Dump value)
        {
            value = new Ntf_CS_Client_Dump();
            // lUserNo is read first, then four strings whose relative order must match the Write.
            msg.Read(out value.lUserNo);
            msg.Read(out value.strID);
            msg.Read(out value.strName);
            msg.Read(out value.strDevice);
            msg.Read(out value.strError);
        }
        static public void Write(Message msg, Ntf_CS_Client_Dump value)
        {
            msg.Write(value.lUserNo);
            msg.Write(value.strID);
            msg.Write(value.strName);
            msg.Write(value.strDevice);
            msg.Write(value.strError);
        }

        #endregion
    }
}
