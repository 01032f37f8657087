// Stand-in for the network library (ProudNet, Nettention.Proud): message buffer, marshaler and small value types.
using System;
using System.Text;

namespace Nettention.Proud
{
	/// <summary>
	/// A byte buffer: writes append at the end, reads go from ReadOffset. Numbers are little-endian,
	/// a string is its UTF-8 byte count (WriteScalar) followed by the bytes. A failed read returns
	/// false and leaves ReadOffset where it was.
	/// </summary>
	public class Message
	{
		private byte[] m_data = new byte[64];
		private int m_length;
		private int m_readOffset;

		public bool SimplePacketMode;

		public Message()
		{
		}

		internal Message(byte[] data, int count)
		{
			m_data = new byte[Math.Max(count, 1)];
			Array.Copy(data, m_data, count);
			m_length = count;
		}

		public int Length
		{
			get { return m_length; }
		}

		public int ReadOffset
		{
			get { return m_readOffset; }
			set { m_readOffset = Math.Max(0, Math.Min(value, m_length)); }
		}

		internal byte[] ToArray()
		{
			byte[] data = new byte[m_length];
			Array.Copy(m_data, data, m_length);
			return data;
		}

		private void Put(ReadOnlySpan<byte> bytes)
		{
			if (m_length + bytes.Length > m_data.Length)
				Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_length + bytes.Length));
			bytes.CopyTo(new Span<byte>(m_data, m_length, bytes.Length));
			m_length += bytes.Length;
		}

		private bool Take(int count, out ReadOnlySpan<byte> bytes)
		{
			if (count < 0 || m_readOffset + count > m_length)
			{
				bytes = default;
				return false;
			}
			bytes = new ReadOnlySpan<byte>(m_data, m_readOffset, count);
			m_readOffset += count;
			return true;
		}

		public void Write(RmiID value) { Put(BitConverter.GetBytes((ushort)value)); }
		public void Write(byte value) { Put(new byte[] { value }); }
		public void Write(short value) { Put(BitConverter.GetBytes(value)); }
		public void Write(int value) { Put(BitConverter.GetBytes(value)); }
		public void Write(uint value) { Put(BitConverter.GetBytes(value)); }
		public void Write(long value) { Put(BitConverter.GetBytes(value)); }
		public void Write(float value) { Put(BitConverter.GetBytes(value)); }
		public void Write(double value) { Put(BitConverter.GetBytes(value)); }

		public void Write(string value)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
			WriteScalar(bytes.Length);
			Put(bytes);
		}

		/// <summary>
		/// Writes count raw bytes (no length in front); Read(out byte[], count) reads them back.
		/// </summary>
		public void Write(byte[] data, int count)
		{
			Put(new ReadOnlySpan<byte>(data, 0, count));
		}

		public void WriteScalar(int value) { Write(value); }

		public bool Read(out RmiID value)
		{
			ReadOnlySpan<byte> b;
			bool ok = Take(2, out b);
			value = ok ? (RmiID)BitConverter.ToUInt16(b) : RmiID.RmiID_None;
			return ok;
		}

		public bool Read(out byte value)
		{
			ReadOnlySpan<byte> b;
			bool ok = Take(1, out b);
			value = ok ? b[0] : (byte)0;
			return ok;
		}

		public bool Read(out short value) { ReadOnlySpan<byte> b; bool ok = Take(2, out b); value = ok ? BitConverter.ToInt16(b) : (short)0; return ok; }
		public bool Read(out int value) { ReadOnlySpan<byte> b; bool ok = Take(4, out b); value = ok ? BitConverter.ToInt32(b) : 0; return ok; }
		public bool Read(out uint value) { ReadOnlySpan<byte> b; bool ok = Take(4, out b); value = ok ? BitConverter.ToUInt32(b) : 0; return ok; }
		public bool Read(out long value) { ReadOnlySpan<byte> b; bool ok = Take(8, out b); value = ok ? BitConverter.ToInt64(b) : 0; return ok; }
		public bool Read(out float value) { ReadOnlySpan<byte> b; bool ok = Take(4, out b); value = ok ? BitConverter.ToSingle(b) : 0; return ok; }
		public bool Read(out double value) { ReadOnlySpan<byte> b; bool ok = Take(8, out b); value = ok ? BitConverter.ToDouble(b) : 0; return ok; }

		public bool Read(out string value)
		{
			int start = m_readOffset;
			int count = 0;
			ReadOnlySpan<byte> b = default;
			if (!ReadScalar(ref count) || !Take(count, out b))
			{
				m_readOffset = start;
				value = string.Empty;
				return false;
			}
			value = Encoding.UTF8.GetString(b);
			return true;
		}

		public bool Read(out byte[] data, int count)
		{
			ReadOnlySpan<byte> b;
			bool ok = Take(count, out b);
			data = ok ? b.ToArray() : new byte[0];
			return ok;
		}

		public bool ReadScalar(ref int value)
		{
			int v;
			if (!Read(out v))
				return false;
			value = v;
			return true;
		}
	}

	/// <summary>
	/// Static Read/Write of the basic types; each writes exactly what the matching Message.Write writes.
	/// Game marshalers derive from it and add their own types.
	/// </summary>
	public class Marshaler
	{
		public static void Write(Message msg, byte value) { msg.Write(value); }
		public static void Write(Message msg, short value) { msg.Write(value); }
		public static void Write(Message msg, int value) { msg.Write(value); }
		public static void Write(Message msg, uint value) { msg.Write(value); }
		public static void Write(Message msg, long value) { msg.Write(value); }
		public static void Write(Message msg, float value) { msg.Write(value); }
		public static void Write(Message msg, double value) { msg.Write(value); }
		public static void Write(Message msg, string value) { msg.Write(value); }

		public static bool Read(Message msg, out byte value) { return msg.Read(out value); }
		public static bool Read(Message msg, out short value) { return msg.Read(out value); }
		public static bool Read(Message msg, out int value) { return msg.Read(out value); }
		public static bool Read(Message msg, out uint value) { return msg.Read(out value); }
		public static bool Read(Message msg, out long value) { return msg.Read(out value); }
		public static bool Read(Message msg, out float value) { return msg.Read(out value); }
		public static bool Read(Message msg, out double value) { return msg.Read(out value); }
		public static bool Read(Message msg, out string value) { return msg.Read(out value); }
	}

	/// <summary>
	/// Bytes handed to the join and user-message handlers.
	/// </summary>
	public class ByteArray
	{
		public byte[] data = new byte[0];
	}

	/// <summary>
	/// Protocol version id, made from text such as "{0x3ae33249,0xecc6,0x4980,{0xbc,...}}".
	/// </summary>
	public class Guid
	{
		public System.Guid value;

		public Guid()
		{
		}

		public Guid(string text)
		{
			value = System.Guid.Parse(text);
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}

	public static class PreciseCurrentTime
	{
		private static readonly System.Diagnostics.Stopwatch s_watch = System.Diagnostics.Stopwatch.StartNew();

		public static long GetTimeMs()
		{
			return s_watch.ElapsedMilliseconds;
		}
	}
}
