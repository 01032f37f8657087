/*
 * Defines several message classes and turns them into and out of a Proud Message by reading or
 * writing each field in a fixed order. Each Read allocates a fresh object and fills it in the same
 * sequence its matching Write emits, so the two must change together or later fields are misread.
 * List fields in replies pass through a count-prefixed list overload that calls the single-record
 * overload once per element. A separate struct offers one-based bit-flag helpers over int and byte
 * values.
 */
using Nettention.Proud;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrivaFen
{
	public class _CommonLSHeader
	{
		public int iLoginVersion;
		public byte byPhone;
		public int iChannelNo_LS;
	}
	/// <summary>
	/// The order of the field declarations here differs from the order on the wire, which is
	/// byServerType, iMSIndex, ulIPAddress, wCurrentUser, wMaxUser, wTCPPort, then
	/// wUniqueServerIndex.
	/// </summary>
	public class TServerList
	{
		public int iMSIndex;
		public byte byServerType;
		public uint ulIPAddress;
		public short wTCPPort;
		public short wCurrentUser;
		public short wMaxUser;
		public short wUniqueServerIndex;
	}
	public class Req_LS_GameServer_List
	{
		public short wServerIndex;
		public string strUserID;
	}
	public class Rpy_LS_GameServer_List
	{
		public byte byRet;
		public List<TServerList> list_tGSList;
		public List<TServerList> list_tCSList;
	}
	public class Req_Ping_LS
	{
	}
	public class Rpy_Ping_LS
	{
		public int iProcessPID;
		public string szFileRoute;
	}
	public class MyMarshaler_LS : Marshaler
	{
		public static bool Read(Message msg, out _CommonLSHeader value)
		{
			value = new _CommonLSHeader();
			msg.Read(out value.iLoginVersion);
			msg.Read(out value.byPhone);
			msg.Read(out value.iChannelNo_LS);
			return true;
		}
		public static void Write(Message msg, _CommonLSHeader value)
		{
			msg.Write(value.iLoginVersion);
			msg.Write(value.byPhone);
			msg.Write(value.iChannelNo_LS);
		}
		public static void Read(Message msg, out Ntf_LS_TimeStamp value)
		{
			value = new Ntf_LS_TimeStamp();
			msg.Read(out value.iReserve1);
			msg.Read(out value.iReserve2);
			msg.Read(out value.iReserve3);
		}
		public static void Write(Message msg, Ntf_LS_TimeStamp value)
		{
			msg.Write(value.iReserve1);
			msg.Write(value.iReserve2);
			msg.Write(value.iReserve3);
		}
		public static void Read(Message msg, out TServerList value)
		{
			value = new TServerList();
			// The read order must mirror Write below field for field, since each value is read
			// back purely by position.
			msg.Read(out value.byServerType);
			msg.Read(out value.iMSIndex);
			msg.Read(out value.ulIPAddress);
			msg.Read(out value.wCurrentUser);
			msg.Read(out value.wMaxUser);
			msg.Read(out value.wTCPPort);
			msg.Read(out value.wUniqueServerIndex);
		}

		public static void Write(Message msg, TServerList value)
		{
			msg.Write(value.byServerType);
			msg.Write(value.iMSIndex);
			msg.Write(value.ulIPAddress);
			msg.Write(value.wCurrentUser);
			msg.Write(value.wMaxUser);
			msg.Write(value.wTCPPort);
			msg.Write(value.wUniqueServerIndex);
		}

		public static void Read(Message msg, out List<TServerList> value)
		{
			value = new List<TServerList>();
			int capacity = 0;
			// The count prefix is a scalar matching WriteScalar in the writer, capped at the
			// unread byte count: a count of 1000 with 40 bytes left reads at most 40 records, and
			// a zero or negative count yields an empty list.
			msg.ReadScalar(ref capacity);
			if (capacity > msg.Length - msg.ReadOffset) capacity = msg.Length - msg.ReadOffset;
			for (int i = 0; i < capacity; i++)
			{
				TServerList tServerList;
				MyMarshaler_LS.Read(msg, out tServerList);
				value.Add(tServerList);
			}
		}
		public static void Write(Message msg, List<TServerList> value)
		{
			// value must not be null, since Count is read before anything is written.
			int num = value.Count;
			msg.WriteScalar(num);
			foreach (TServerList current in value)
			{
				MyMarshaler_LS.Write(msg, current);
			}
		}
		public static void Read(Message msg, out Req_LS_GameServer_List value)
		{
			value = new Req_LS_GameServer_List();
			msg.Read(out value.wServerIndex);
			msg.Read(out value.strUserID);
		}

		public static void Write(Message msg, Req_LS_GameServer_List value)
		{
			msg.Write(value.wServerIndex);
			msg.Write(value.strUserID);
		}

		public static void Read(Message msg, out Rpy_LS_GameServer_List value)
		{
			value = new Rpy_LS_GameServer_List();
			msg.Read(out value.byRet);
			// list_tGSList comes before list_tCSList, and both have the same type, so swapping
			// these calls would hand each list the other's entries.
			Read(msg, out value.list_tGSList);
			Read(msg, out value.list_tCSList);
		}

		public static void Write(Message msg, Rpy_LS_GameServer_List value)
		{
			msg.Write(value.byRet);
			MyMarshaler_LS.Write(msg, value.list_tGSList);
			MyMarshaler_LS.Write(msg, value.list_tCSList);
		}
		public static void Read(Message msg, out Req_Ping_LS value)
		{
			value = new Req_Ping_LS();
		}
		public static void Write(Message msg, Req_Ping_LS value)
		{
		}
		public static void Read(Message msg, out Rpy_Ping_LS value)
		{
			value = new Rpy_Ping_LS();
		}
		public static void Write(Message msg, Rpy_Ping_LS value)
		{
		}
	}
	//=====SBitOperatorCalc======
	public struct SBitOperatorCalc
	{
		//int Bit
		public int GetBitValue_Int(int iBitNo)
		{
			// Bit numbers are one-based: iBitNo 1 gives 1 and iBitNo 3 gives 4 (binary 100);
			// iBitNo 0 gives 0.5, which truncates to 0, so the helpers then see an empty mask.
			return (int)System.Math.Pow(2, iBitNo - 1);
		}

		public bool IsInValue_Int(int iBitInfo, int iBitNo)
		{
			bool bIsInfo = false;
			// Tests a single bit: with iBitInfo 5 (binary 101), bit 3 masks 4 and returns true,
			// while bit 2 masks 2 and returns false.
			if ((iBitInfo & GetBitValue_Int(iBitNo)) != 0)
			{
				bIsInfo = true;
			}
			return bIsInfo;
		}

		public void AddBit_Int(ref int iBitInfo, int iBitNo)
		{
			iBitInfo |= GetBitValue_Int(iBitNo);
		}

		public void DelBit_Int(ref int iBitInfo, int iBitNo)
		{
			iBitInfo &= ~GetBitValue_Int(iBitNo);
		}

		//byte Bit
		public byte GetBitValue_Byte(byte byBitNo)
		{
			return (byte)System.Math.Pow(2, byBitNo - 1);
		}

		public bool IsInValue_Byte(byte byBitInfo, byte byBitNo)
		{
			bool bIsInfo = false;
			if ((byBitInfo & GetBitValue_Byte(byBitNo)) != 0)
			{
				bIsInfo = true;
			}
			return bIsInfo;
		}

		public void AddBit_Byte(ref byte byBitInfo, byte byBitNo)
		{
			byBitInfo |= GetBitValue_Byte(byBitNo);
		}

		public void DelBit_Byte(ref byte byBitInfo, byte byBitNo)
		{
			// The cast is needed because ~ on a byte yields an int; clearing bit 1 of 3 gives 3 &
			// ~1 = 2.
			byBitInfo = (byte)(byBitInfo & ~GetBitValue_Byte(byBitNo));
		}
	}
}
