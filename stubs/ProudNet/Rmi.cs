// Stand-in for the network library (ProudNet, Nettention.Proud): RMI ids, host ids, contexts, proxy and stub bases.
using System;

namespace Nettention.Proud
{
	/// <summary>
	/// RMI number (written as 2 bytes). Game numbers are casts like (RmiID)5001.
	/// </summary>
	public enum RmiID : ushort
	{
		RmiID_None = 0,
		None = 0,
	}

	public enum HostID
	{
		HostID_None = 0,
		None = 0,
		HostID_Server = 1,
	}

	public enum EncryptMode
	{
		EM_None = 0,
		EM_Secure = 1,
		Secure = 1,
		Secured = 1,
		EncryptMode_PAIRWISE_AND_SESSIONKEY = 1,
		EM_Fast = 2,
	}

	public enum CompressMode
	{
		CM_None = 0,
	}

	public class RmiContext
	{
		/// <summary>
		/// The usual send options; nothing is encrypted by this stand-in, the mode only travels along.
		/// </summary>
		public static readonly RmiContext ReliableSend = new RmiContext();

		public EncryptMode encryptMode = EncryptMode.EM_Secure;
		public CompressMode compressMode = CompressMode.CM_None;
		public HostID sentFrom = HostID.HostID_None;
		public bool relayed;
		public object hostTag;
	}

	public class ReceivedMessage
	{
		public HostID RemoteHostID = HostID.HostID_None;
		public Message ReadOnlyMessage;
		public bool IsRelayed;
		public EncryptMode EncryptMode = EncryptMode.EM_Secure;
		public CompressMode CompressMode = CompressMode.CM_None;
	}

	public class BeforeRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
	}

	public class AfterRmiSummary
	{
		public RmiID rmiID;
		public string rmiName;
		public HostID hostID;
		public object hostTag;
		public long elapsedTime;
	}

	/// <summary>
	/// What proxies and stubs ask of the library. Warnings go to the owner's warning handler once
	/// attached, else to the console.
	/// </summary>
	public class RmiCore
	{
		internal Action<string> warn = delegate (string text) { Console.Error.WriteLine(text); };

		public bool IsSimplePacketMode()
		{
			return false;
		}

		public void PostCheckReadMessage(Message msg, string rmiName)
		{
			if (msg.ReadOffset != msg.Length)
				warn(rmiName + ": can't read all of the message (" + msg.ReadOffset + " of " + msg.Length + " bytes read)");
		}

		public void ShowNotImplementedRmiWarning(string rmiName)
		{
			warn(rmiName + ": no handler is implemented");
		}
	}

	public abstract class RmiProxy
	{
		public RmiCore core = new RmiCore();

		/// <summary>
		/// Set by AttachProxy of the NetClient or NetServer that sends for this proxy.
		/// </summary>
		internal Func<HostID[], RmiContext, Message, bool> send;

		public abstract RmiID[] GetRmiIDList();

		public bool RmiSend(HostID[] remotes, RmiContext rmiContext, Message msg, string rmiName, RmiID rmiID)
		{
			return send != null && send(remotes, rmiContext ?? RmiContext.ReliableSend, msg);
		}
	}

	public abstract class RmiStub
	{
		public delegate void AfterRmiInvocationDelegate(AfterRmiSummary summary);
		public delegate void BeforeRmiInvocationDelegate(BeforeRmiSummary summary);

		public RmiCore core = new RmiCore();
		public bool enableNotifyCallFromStub;
		public bool enableStubProfiling;

		/// <summary>
		/// Returns true when the message is one of this stub's RMIs (and has been handled).
		/// </summary>
		public abstract bool ProcessReceivedMessage(ReceivedMessage pa, object hostTag);

		public virtual RmiID[] GetRmiIDList
		{
			get { return new RmiID[0]; }
		}

		public virtual void NotifyCallFromStub(RmiID rmiID, string rmiName, string paramString)
		{
			Console.WriteLine(rmiName + "(" + (int)rmiID + "): " + paramString);
		}

		public void ShowUnknownHostIDWarning(HostID remote)
		{
			core.warn("message from unknown host " + remote);
		}
	}
}
