namespace ChatS2C 
{
	/// <summary>
	///  를, Server 나 Client가 상대방에게 호출할 수 있도록 도와주는, 코드 자동생성된 클래스.
	/// 클래스명: Proxy
	/// </summary>
	public class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Each name constant is passed to RmiSend alongside its ID, so the name and the number
		/// written in the same method must stay paired.
		/// </summary>
		const	string RmiName_P_Rpy_CS_Login = "P_Rpy_CS_Login"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_Notice = "P_Ntf_CS_Notice"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_Chat = "P_Ntf_CS_Chat"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Rpy_CS_Change_Channel = "P_Rpy_CS_Change_Channel"; //rmi name string declaration to reduce runtime string generation/destruction overhead.
		const	string RmiName_P_Ntf_CS_PlayerGet = "P_Ntf_CS_PlayerGet"; //rmi name string declaration to reduce runtime string generation/destruction overhead.

		/// <summary>
		/// Names the first RMI of this group, which is P_Rpy_CS_Login with ID 8001.
		/// </summary>
		const string RmiName_First = RmiName_P_Rpy_CS_Login;

		// 이 Proxy가 달려있는 Stub들에게 RMI invoke를 요청한다.
		// 인수: 
		// remote: 원격지 Host의 핸들. 즉 그놈에게 호출한다.
		// rmiContext: 로컬 쪽에서 이 함수를 호출할 때 조절하고 싶은 전송 옵션. Stub-Proxy가 공히 알고 있는 전송 옵션(즉 Stub으로 올라가는 rmiContext)을 사용하려면 RmiContext.ReliableSend를 넘기면 된다.
		// Hd: 공통RMI함수 헤더
		/// <returns>The rpy cs login.</returns>
		/// <param name="remote">Remote.</param>
		/// <param name="rmiContext">Rmi context.</param>
		/// <param name="Hd">Hd.</param>
		/// <param name="rpy">Rpy.</param>
		public bool P_Rpy_CS_Login(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Login rpy)
		{	
			// The message layout is the RMI ID, then the common header, then the payload. The
			// receiving stub reads in this same order, so reordering these writes breaks decoding
			// on the other end.
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			// The packet mode is copied from the core so this message is framed the same way as
			// the rest of the connection's traffic.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 8001 identifies the login reply on the wire. The receiver switches on this number,
			// so it must not collide with any other ID in this group.
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8001);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			// Wraps the single target in a one-element array so both overloads share the same
			// RmiSend path.
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			
			return RmiSend(__remoteArray, rmiContext, __msg, RmiName_P_Rpy_CS_Login, __rmiid);
		}

		/// <summary>
		/// Multicast form: the caller's array is passed to RmiSend as given, with no copy.
		/// </summary>
		public bool P_Rpy_CS_Login(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Login rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8001);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_CS_Login, __rmiid);
		}
		/// <returns>The ntf cs notice.</returns>
		/// <param name="remote">Remote.</param>
		/// <param name="rmiContext">Rmi context.</param>
		/// <param name="Hd">Hd.</param>
		/// <param name="rpy">Rpy.</param>
		public bool P_Ntf_CS_Notice(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Notice rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 8002 identifies the notice. Both overloads of this method must write the same
			// number.
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8002);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			
			return RmiSend(__remoteArray, rmiContext, __msg, RmiName_P_Ntf_CS_Notice, __rmiid);
		}

		/// <summary>
		/// Multicast form of the notice: one message is built and sent to every host in remotes.
		/// </summary>
		public bool P_Ntf_CS_Notice(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Notice rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8002);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CS_Notice, __rmiid);
		}
		/// <returns>The ntf cs chat.</returns>
		/// <param name="remote">Remote.</param>
		/// <param name="rmiContext">Rmi context.</param>
		/// <param name="Hd">Hd.</param>
		/// <param name="rpy">Rpy.</param>
		public bool P_Ntf_CS_Chat(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Chat rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 8003 identifies the chat line sent to clients. The incoming chat on the other side
			// uses its own ID, 7003.
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8003);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			
			return RmiSend(__remoteArray, rmiContext, __msg, RmiName_P_Ntf_CS_Chat, __rmiid);
		}

		/// <summary>
		/// Multicast form of the chat line. The body is the same as the single-target form, minus
		/// the wrapping array.
		/// </summary>
		public bool P_Ntf_CS_Chat(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_Chat rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8003);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CS_Chat, __rmiid);
		}
		/// <returns>The rpy cs change channel.</returns>
		/// <param name="remote">Remote.</param>
		/// <param name="rmiContext">Rmi context.</param>
		/// <param name="Hd">Hd.</param>
		/// <param name="rpy">Rpy.</param>
		public bool P_Rpy_CS_Change_Channel(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Change_Channel rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 8004 identifies the channel-change reply. The reply and request IDs follow the same
			// 8xxx/7xxx split as the other calls.
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8004);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			
			return RmiSend(__remoteArray, rmiContext, __msg, RmiName_P_Rpy_CS_Change_Channel, __rmiid);
		}

		/// <summary>
		/// Multicast form of the channel-change reply.
		/// </summary>
		public bool P_Rpy_CS_Change_Channel(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Rpy_CS_Change_Channel rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8004);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Rpy_CS_Change_Channel, __rmiid);
		}
		/// <returns>The ntf cs player get.</returns>
		/// <param name="remote">Remote.</param>
		/// <param name="rmiContext">Rmi context.</param>
		/// <param name="Hd">Hd.</param>
		/// <param name="rpy">Rpy.</param>
		public bool P_Ntf_CS_PlayerGet(Nettention.Proud.HostID remote,Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_PlayerGet rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// 8005 is the last ID in this group. A new call appended here would take the next
			// number.
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8005);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			Nettention.Proud.HostID[] __remoteArray = new Nettention.Proud.HostID[1];
			__remoteArray[0] = remote;
			
			return RmiSend(__remoteArray, rmiContext, __msg, RmiName_P_Ntf_CS_PlayerGet, __rmiid);
		}

		/// <summary>
		/// Multicast form of the player update.
		/// </summary>
		public bool P_Ntf_CS_PlayerGet(Nettention.Proud.HostID[] remotes, Nettention.Proud.RmiContext rmiContext, BrivaFen._CommonCSHeader Hd, BrivaFen.Ntf_CS_PlayerGet rpy)
		{	
			Nettention.Proud.Message __msg=new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __rmiid=(Nettention.Proud.RmiID)(8005);
			__msg.Write(__rmiid);
			BrivaFen.MyMarshaler_CS.Write(__msg, Hd);
			BrivaFen.MyMarshaler_CS.Write(__msg, rpy);
			
			return RmiSend(remotes, rmiContext, __msg, RmiName_P_Ntf_CS_PlayerGet, __rmiid);
		}

		/// <summary>
		/// Returns the shared ID list from Common, which must include 8001 through 8005 for these
		/// sends to be recognised.
		/// </summary>
		public override Nettention.Proud.RmiID[] GetRmiIDList() {
			return Common.RmiIDList;
		}
	}//class
}//namespace
