/*
 * Declares plain data holders: a sample three-field class, a general packet header carrying timing
 * and sequence fields, and a checksum wrapper holding a List of SCheckSum.
 */
using Nettention.Proud;
using System;
using System.Collections.Generic;
namespace BrivaFen
{

    public class MyClass
    {
        public int a;
        public float b;
        public double c;
    }
    public partial class _CommonHeader
    {
        public int iLoginVersion;
        public byte byPhone;
        public int iChannelNo_CS;
        public int iAlarm; //서버->Client 알람메시지 조건(0:해당없음) 0x(자유필드) 0n(Noti메시지) 0f(Alarm메시지) 0A(Ant_to_Ant메시지) 1n~1F, 2n~2f
        public Int64 lLastLoginTime;
        public Int64 lServerTime;
        public Int64 lPacketSendTime;
        public int iRmiNo;
        public int iSeqNo;// packet 일련번호
    }
    public class _CheckSum
    {
        public List<SCheckSum> lstCheckSum;
    }
}
