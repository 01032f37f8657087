/*
 * Declares the channel-server message types and MyMarshaler_CHS, which writes them into and reads
 * them from a Message field by field. Rpy_CHS_Login nests a List of Info_Channel.ChannelInfo. Its
 * Read and Write therefore delegate to list overloads that put a scalar count first and then pass
 * each element through the single-ChannelInfo overloads. Reads rebuild fresh objects in the same
 * field order the Writes use.
 */
using Nettention.Proud;

using System.Collections.Generic;
namespace BrivaFen
{
    /// <summary>
    /// The first two fields match those read for the account-server header; the channel number is
    /// added as a third. All three travel in declaration order.
    /// </summary>
    public class _CommonCHSHeader
    {
        public int iLoginVersion;
        public byte byPhone;
        public int iChannelNo_CHS;
    }

    public class Req_CHS_Login
    {
        public string strID;
        public string strPW;
    }
    public class Rpy_CHS_Login
    {
        public byte byRet;
        /// <summary>
        /// Must be non-null before writing, since the list Write starts by reading its Count.
        /// </summary>
        public List<Info_Channel.ChannelInfo> lstServerState;
    }

    public class Req_CHS_Dummy_Login
    {
        public int iUID;
        public int iMaxUserCnt;
        public int iRandTimeBegin;
        public int iRandTimeEnd;
        public string szIP;
    }
    public class Rpy_CHS_Dummy_Login
    {
        public int iUID;
        public int iSlotNum;
    }

    public class Ntf_CHS_Dummy_Management
    {
        public byte byType;
        public int iUID;
        public int iVal1;
        public int iVal2;
    }

    public class Req_Ping_CHS
    {
    }
    public class Rpy_Ping_CHS
    {
        public int iProcessPID;
        public string szFileRoute;
    }

    public class MyMarshaler_CHS : Marshaler
    {
        #region Read/Write_Class
        /// <summary>
        /// Returns true on every path; the three fields are read in the order the header Write
        /// emits them.
        /// </summary>
        static public bool Read(Message msg, out _CommonCHSHeader value)
        {
            value = new _CommonCHSHeader();
            msg.Read(out value.iLoginVersion);
            msg.Read(out value.byPhone);
            msg.Read(out value.iChannelNo_CHS);

            return true;
        }

        static public void Write(Message msg, _CommonCHSHeader value)
        {
            msg.Write(value.iLoginVersion);
            msg.Write(value.byPhone);
            msg.Write(value.iChannelNo_CHS);

        }

        static public void Read(Message msg, out Info_Channel.ChannelInfo value)
        {
            value = new Info_Channel.ChannelInfo();
            // Six fields per channel entry. This order is shared with the single-item Write, and a
            // list is just these records back to back after the count.
            msg.Read(out value.iGroupNo);
            msg.Read(out value.szGroupName);
            msg.Read(out value.szLSIP);
            msg.Read(out value.wPort);
            msg.Read(out value.byState);
            msg.Read(out value.byUse);
        }
        static public void Write(Message msg, Info_Channel.ChannelInfo value)
        {
            msg.Write(value.iGroupNo);
            msg.Write(value.szGroupName);
            msg.Write(value.szLSIP);
            msg.Write(value.wPort);
            msg.Write(value.byState);
            msg.Write(value.byUse);
        }

        static public void Read(Message msg, out List<Info_Channel.ChannelInfo> value)
        {
            value = new List<Info_Channel.ChannelInfo>();

            // Starts at zero, so a message that ends before a count leaves the list empty unless
            // ReadScalar throws.
            int nCount = 0;
            // The count is read with ReadScalar to match the WriteScalar in the list Write. Using
            // a plain int Read/Write on either side would misalign every field after it.
            msg.ReadScalar(ref nCount);
            // Caps the loop at the number of unread bytes. For example, a count of 500 with Length
            // 120 and ReadOffset 20 becomes 100.
            if (nCount > msg.Length - msg.ReadOffset) nCount = msg.Length - msg.ReadOffset;
            for (int i=0;i< nCount; i++)
            {
                Info_Channel.ChannelInfo temp;
                // Each element is read through the single-ChannelInfo overload, which allocates a
                // new object per entry.
                Read(msg, out temp);
                value.Add(temp);
            }
 
        }
        static public void Write(Message msg, List<Info_Channel.ChannelInfo> value)
        {
            // The count is taken once before writing, so it must equal the number of elements the
            // loop emits.
            int iCount = value.Count;

            msg.WriteScalar(iCount);
            for (int i = 0; i < iCount; i++)
            {
                Write(msg, value[i]);
            }
        }

        #endregion

        #region Read/Write_RMI
        //---------------------------------------------------------------
        //---------------------------------------------------------------
        static public void Read(Message msg, out Req_CHS_Login value)
        {
            value = new Req_CHS_Login();
            msg.Read(out value.strID);
            msg.Read(out value.strPW);

        }

        static public void Write(Message msg, Req_CHS_Login value)
        {
            msg.Write(value.strID);
            msg.Write(value.strPW);

        }

        //---------------------------------------------------------------
        static public void Read(Message msg, out Rpy_CHS_Login value)
        {
            value = new Rpy_CHS_Login();
            msg.Read(out value.byRet); 
            // The list follows byRet directly, so its scalar count is the second thing in the
            // reply.
            Read(msg, out value.lstServerState);
        }

        static public void Write(Message msg, Rpy_CHS_Login value)
        {
            msg.Write(value.byRet);
            Write(msg, value.lstServerState);
        }

        //---------------------------------------------------------------
        static public void Read(Message msg, out Req_CHS_Dummy_Login value)
        {
            value = new Req_CHS_Dummy_Login();
        }
        static public void Write(Message msg, Req_CHS_Dummy_Login value)
        {
        }
        static public void Read(Message msg, out Rpy_CHS_Dummy_Login value)
        {
            value = new Rpy_CHS_Dummy_Login();
        }
        static public void Write(Message msg, Rpy_CHS_Dummy_Login value)
        {
        }

        //---------------------------------------------------------------
        // 더미관리_리퀘스트
        static public void Read(Message msg, out Ntf_CHS_Dummy_Management value)
        {
            value = new Ntf_CHS_Dummy_Management();
        }
        static public void Write(Message msg, Ntf_CHS_Dummy_Management value)
        {
        }

        //---------------------------------------------------------------
        //---------------------------------------------------------------
        static public void Read(Message msg, out Req_Ping_CHS value)
        {
            value = new Req_Ping_CHS();
        }
        static public void Write(Message msg, Req_Ping_CHS value)
        {
        }
        static public void Read(Message msg, out Rpy_Ping_CHS value)
        {
            value = new Rpy_Ping_CHS();
        }
        static public void Write(Message msg, Rpy_Ping_CHS value)
        {
        }


        #endregion
    }
}
