/*
 * Runs the game protocol's generated RMI proxies and stubs across a real local connection and
 * checks that messages arrive whole. Each network test builds a Wire, sets a delegate on the
 * receiving stub to record what arrives, calls the matching proxy method, then pumps both hosts
 * until the delegate has fired. The test asserts every field against the values it sent and
 * expects an empty warning list. Other tests call MyMarshaler directly on a Message, with no
 * connection, to check that reads stop where writes ended.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrivaFen;
using Nettention.Proud;
using Xunit;

public class ProtocolTests
{
	// A game server and a client joined through the network stand-in on a free local port: the client's
	// GameC2S.Proxy reaches the server's GameC2S.Stub, the server's GameS2C.Proxy reaches the client's GameS2C.Stub.
	// Every warning (a message not read to its end, a handler that returns false) is kept.
	class Wire : IDisposable
	{
		public NetServer server = new NetServer();
		public NetClient client = new NetClient();
		public GameC2S.Proxy c2s = new GameC2S.Proxy();
		public GameC2S.Stub serverStub = new GameC2S.Stub();
		public GameS2C.Proxy s2c = new GameS2C.Proxy();
		public GameS2C.Stub clientStub = new GameS2C.Stub();
		/// <summary>
		/// Stays HostID_None until the server's join handler runs; the constructor waits on it, and
		/// server-to-client sends use it as the target.
		/// </summary>
		public HostID clientID = HostID.HostID_None;
		public List<string> warnings = new List<string>();

		/// <summary>
		/// Handlers are attached before Start and Connect, so no join or warning from the handshake
		/// is missed.
		/// </summary>
		public Wire()
		{
			server.AttachStub(serverStub);
			server.AttachProxy(s2c);
			server.ClientJoinHandler = id => clientID = id;
			server.WarningHandler = e => warnings.Add(e.comment);
			server.NoRmiProcessedHandler = id => warnings.Add("not processed: " + (int)id);
			client.AttachStub(clientStub);
			client.AttachProxy(c2s);
			client.WarningHandler = e => warnings.Add(e.comment);
			client.NoRmiProcessedHandler = id => warnings.Add("not processed: " + (int)id);
			NetConnectionParam param = new NetConnectionParam();
			// Port 0 lets the server choose a port; Start returns the one it chose, which the
			// client then dials.
			param.serverPort = (ushort)server.Start(0);
			Assert.True(client.Connect(param));
			// Waits for both sides, the server's join event and the client's own connection,
			// before any test sends.
			Pump(() => clientID != HostID.HostID_None && client.HasServerConnection());
		}

		/// <summary>
		/// Up to 500 rounds of 10 ms, about five seconds, each moving the server a frame and then
		/// the client. The final assert makes a timeout fail the test rather than let it go on with
		/// nulls.
		/// </summary>
		public void Pump(Func<bool> done)
		{
			for (int i = 0; i < 500 && !done(); i++)
			{
				Thread.Sleep(10);
				server.FrameMove();
				client.FrameMove();
			}
			Assert.True(done());
		}

		public void Dispose()
		{
			// Disconnects the client before stopping the server.
			client.Disconnect();
			server.Stop();
		}
	}

	/// <summary>
	/// Each value is distinct and some are negative or beyond int range, e.g. 1700000000001 &gt;
	/// 2147483647. A field read with the wrong sign, width or order therefore comes back changed.
	/// </summary>
	static _CommonHeader Header()
	{
		_CommonHeader hd = new _CommonHeader();
		hd.iLoginVersion = 101;
		hd.byPhone = 2;
		hd.iChannelNo_CS = -3;
		hd.iAlarm = 0x1F;
		hd.lLastLoginTime = 1700000000001;
		hd.lServerTime = 1700000000002;
		hd.lPacketSendTime = -1700000000003;
		hd.iRmiNo = 5002;
		hd.iSeqNo = 77;
		return hd;
	}

	/// <summary>
	/// Checks each field that Header sets, so the pair tests the whole header round trip.
	/// </summary>
	static void SameHeader(_CommonHeader hd)
	{
		Assert.Equal(101, hd.iLoginVersion);
		Assert.Equal(2, hd.byPhone);
		Assert.Equal(-3, hd.iChannelNo_CS);
		Assert.Equal(0x1F, hd.iAlarm);
		Assert.Equal(1700000000001, hd.lLastLoginTime);
		Assert.Equal(1700000000002, hd.lServerTime);
		Assert.Equal(-1700000000003, hd.lPacketSendTime);
		Assert.Equal(5002, hd.iRmiNo);
		Assert.Equal(77, hd.iSeqNo);
	}

	// The login request (header, login, checksum list) reaches the server's P_Req_Login whole, from the client.
	[Fact]
	public void LoginRequestReachesGameC2SStub()
	{
		using (Wire wire = new Wire())
		{
			Req_Login req = new Req_Login();
			req.byLoginType = 3;
			req.strID = "유저id";
			req.strPW = "";
			_CheckSum sum = new _CheckSum();
			sum.lstCheckSum = new List<SCheckSum>();
			SCheckSum first = new SCheckSum();
			first.byMasterType = 1;
			first.iCheckSum = -123456;
			SCheckSum second = new SCheckSum();
			second.byMasterType = 9;
			second.iCheckSum = 42;
			sum.lstCheckSum.Add(first);
			sum.lstCheckSum.Add(second);

			HostID from = HostID.HostID_None;
			_CommonHeader gotHd = null;
			Req_Login gotReq = null;
			_CheckSum gotSum = null;
			wire.serverStub.P_Req_Login = (remote, ctx, hd, r, cs) =>
			{
				from = remote;
				gotHd = hd;
				gotReq = r;
				gotSum = cs;
				return true;
			};
			// True only means the call was sent; the stub delegate runs later, during Pump.
			Assert.True(wire.c2s.P_Req_Login(HostID.HostID_Server, RmiContext.ReliableSend, Header(), req, sum));
			wire.Pump(() => gotReq != null);

			// The server identifies the sender by the HostID it gave the client when it joined.
			Assert.Equal(wire.clientID, from);
			SameHeader(gotHd);
			Assert.Equal(3, gotReq.byLoginType);
			Assert.Equal("유저id", gotReq.strID);
			Assert.Equal("", gotReq.strPW);
			Assert.Equal(2, gotSum.lstCheckSum.Count);
			Assert.Equal(1, gotSum.lstCheckSum[0].byMasterType);
			Assert.Equal(-123456, gotSum.lstCheckSum[0].iCheckSum);
			Assert.Equal(9, gotSum.lstCheckSum[1].byMasterType);
			Assert.Equal(42, gotSum.lstCheckSum[1].iCheckSum);
			// An empty list means the server read the message to its end and the handler returned
			// true.
			Assert.Empty(wire.warnings);
		}
	}

	// The spell-train reply (header, reply with its crystal item) reaches the client's P_Rpy_Spell_Train whole.
	[Fact]
	public void SpellTrainReplyReachesGameS2CStub()
	{
		using (Wire wire = new Wire())
		{
			Rpy_Spell_Train rpy = new Rpy_Spell_Train();
			rpy.byRet = 1;
			rpy.byTrain_Pos = 2;
			rpy.byTryType = 3;
			rpy.iTrain_Exp = 450;
			rpy.iGold = -7;
			// Eight distinct bytes, so a swapped byte order would change the value read back.
			rpy.lCard_UID = 0x0102030405060708;
			rpy.sItem_Crystal.lUID = 900000000001;
			rpy.sItem_Crystal.iPID = 30001;
			rpy.sItem_Crystal.iQty = 12;
			rpy.sItem_Crystal.byGetCard = 1;
			rpy.sItem_Crystal.iDeltaQty = -5;

			HostID from = HostID.HostID_None;
			_CommonHeader gotHd = null;
			Rpy_Spell_Train got = null;
			wire.clientStub.P_Rpy_Spell_Train = (remote, ctx, hd, r) =>
			{
				from = remote;
				gotHd = hd;
				got = r;
				return true;
			};
			Assert.True(wire.s2c.P_Rpy_Spell_Train(wire.clientID, RmiContext.ReliableSend, Header(), rpy));
			wire.Pump(() => got != null);

			// From the client's side, every message from the server comes from HostID_Server.
			Assert.Equal(HostID.HostID_Server, from);
			SameHeader(gotHd);
			Assert.Equal(1, got.byRet);
			Assert.Equal(2, got.byTrain_Pos);
			Assert.Equal(3, got.byTryType);
			Assert.Equal(450, got.iTrain_Exp);
			Assert.Equal(-7, got.iGold);
			Assert.Equal(0x0102030405060708, got.lCard_UID);
			Assert.Equal(900000000001, got.sItem_Crystal.lUID);
			Assert.Equal(30001, got.sItem_Crystal.iPID);
			Assert.Equal(12, got.sItem_Crystal.iQty);
			Assert.Equal(1, got.sItem_Crystal.byGetCard);
			Assert.Equal(-5, got.sItem_Crystal.iDeltaQty);
			Assert.Empty(wire.warnings);
		}
	}

	// Write and Read agree: both fields come back and nothing is left over (Write once wrote lCard_UID twice).
	[Fact]
	public void SpellTrainRequestReadsBackWhole()
	{
		Req_Spell_Train req = new Req_Spell_Train();
		req.byTryType = 2;
		req.lCard_UID = 0x0102030405060708;
		Message msg = new Message();
		MyMarshaler.Write(msg, req);
		Req_Spell_Train back;
		MyMarshaler.Read(msg, out back);
		Assert.Equal(2, back.byTryType);
		Assert.Equal(0x0102030405060708, back.lCard_UID);
		// An extra or duplicated field in Write would leave bytes unread, so the offset would stop
		// short of Length.
		Assert.Equal(msg.Length, msg.ReadOffset);
	}

	// A list reads as many elements as its count says, but never more than the bytes left in the message.
	[Fact]
	public void ListCountPastMessageEndReadsNoMore()
	{
		Message msg = new Message();
		MyMarshaler.Write(msg, new List<long> { 7, 8 });
		List<long> back;
		MyMarshaler.Read(msg, out back);
		Assert.Equal(new List<long> { 7, 8 }, back);

		msg = new Message();
		// Only a huge element count is written, with no element bytes after it. The read must give
		// an empty list instead of reading past the end.
		msg.WriteScalar(1000000);
		List<SFarmUser> users;
		MyMarshaler.Read(msg, out users);
		Assert.Empty(users);
	}

	// The raid's reply gives the user the raid coins it holds.
	[Fact]
	public void RaidInfoReplySetsRaidCoins()
	{
		Info_User user = UnityEngine.ScriptableObject.CreateInstance<Info_User>();
		user.Recv_Rpy_Raid_MyInfo(new Rpy_Raid_MyInfo { iRaidPID = 7, iRaidCoin = 250 });
		Assert.Equal(250, user.sUser.Raid_Coin);
	}
}
