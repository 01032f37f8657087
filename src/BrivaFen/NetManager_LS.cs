/*
 * Requests the server list from the login server and reads the reply to set the chat and game
 * server addresses. Send_Req_LS_ServerList turns the loading indicator on and asks NetLS to
 * connect. Recv_Rpy_LS_ServerList turns the indicator off, then either writes the addresses and
 * ports into DefAddr or shows a quit error dialog.
 */
using UnityEngine;
using System;
using System.Net;
using System.Security.Cryptography;

 

namespace BrivaFen
{
    public class NetManager_LS : Singleton<NetManager_LS>
    {
		public string 		LoginResult;
		/// <summary>
		/// Writes to the Unity console only in debug builds, but always writes to CLogFile.
		/// </summary>
		public void SendLogMessage(string szLog)
		{
			if (Debug.isDebugBuild)	Debug.Log(szLog);
			CLogFile.WriteLog(szLog);
		}


		public void Send_Req_LS_ServerList()
		{
			FuncSendCommon();		
	        NetLS.instance.ConnectLS();
		}
		public void Recv_Rpy_LS_ServerList(Rpy_LS_GameServer_List Msg)
		{
			SendLogMessage("Recv_Rpy_LS_ServerList 시작");
			FuncRecvCommon();
        
			string sText = string.Empty;
	        // A byRet of 1 is the success path; chat server entries are processed first, then game
	        // server entries.
	        if (Msg.byRet == 1){
				SendLogMessage("서버리스트 받기 성공");
				for (int	i =0;i<Msg.list_tCSList.Count;++i)
				{
				    TServerList stCS = new TServerList();
					stCS.byServerType	=	Msg.list_tCSList[i].byServerType;
					stCS.iMSIndex		=	Msg.list_tCSList[i].iMSIndex;
					stCS.wTCPPort		=	Msg.list_tCSList[i].wTCPPort;
					stCS.ulIPAddress	=	Msg.list_tCSList[i].ulIPAddress;
					stCS.wCurrentUser	=	Msg.list_tCSList[i].wCurrentUser;
					stCS.wMaxUser		=	Msg.list_tCSList[i].wMaxUser;
					stCS.wUniqueServerIndex= Msg.list_tCSList[i].wUniqueServerIndex;
					 
					System.Text.StringBuilder msgbuf= new System.Text.StringBuilder();

					msgbuf.AppendFormat("CS_byServerType({0}),CS_iMSIndex({1}),CS_wTCPPort({2}),CS_ulIPAddress({3}),CS_wCurrentUser({4}),CS_wMaxUser({5}),CS_wUniqueServerIndex({6})"
						, stCS.byServerType.ToString(), stCS.iMSIndex.ToString(), stCS.wTCPPort.ToString(), stCS.ulIPAddress.ToString(), stCS.wCurrentUser.ToString() , stCS.wMaxUser.ToString() , stCS.wUniqueServerIndex.ToString() );
					SendLogMessage(msgbuf.ToString());

					// Each valid entry overwrites the chat address and port in DefAddr, so when
					// several entries are valid the last one wins; invalid entries are only
					// logged.
					if (stCS.ulIPAddress!=ulong.MinValue && stCS.wTCPPort!= -1)
					{
						System.Net.IPAddress IP = new System.Net.IPAddress((Int64)(stCS.ulIPAddress));
						Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR    = IP.ToString();
						Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT    = stCS.wTCPPort;
						
						
						sText	= "ChatServer Connect IP(" +  Singleton<DefAddr>.instance.NET_CHAT_SERVER_ADDR + "),PORT(" + Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT.ToString() + ")," ;              
						SendLogMessage(sText);					
					}
					else
					{
						sText	= "****Login Fail**** uIP(" + stCS.ulIPAddress.ToString() + "),sPort(" + stCS.wTCPPort.ToString() + ")," ;              
						SendLogMessage(sText);
					}
				}
				for (int	i =0;i<Msg.list_tGSList.Count;++i)
				{
				    TServerList stGS = new TServerList();
					stGS.byServerType	=	Msg.list_tGSList[i].byServerType;
					stGS.iMSIndex		=	Msg.list_tGSList[i].iMSIndex;
					stGS.wTCPPort		=	Msg.list_tGSList[i].wTCPPort;
					stGS.ulIPAddress	=	Msg.list_tGSList[i].ulIPAddress;
					stGS.wCurrentUser	=	Msg.list_tGSList[i].wCurrentUser;
					stGS.wMaxUser		=	Msg.list_tGSList[i].wMaxUser;
					stGS.wUniqueServerIndex= Msg.list_tGSList[i].wUniqueServerIndex;
				 
				    sText	= "GS_byServerType("  + stGS.byServerType.ToString() + "),GS_iMSIndex(" + stGS.iMSIndex.ToString() + "),GS_wTCPPort(" + stGS.wTCPPort.ToString() + "),GS_ulIPAddress(" + stGS.ulIPAddress.ToString() +  "),GS_wCurrentUser(" + stGS.wCurrentUser.ToString() +"),GS_wMaxUser(" + stGS.wMaxUser.ToString() + ")GS_wUniqueServerIndex("+ stGS.wUniqueServerIndex.ToString() +")" ;
					SendLogMessage(sText);

					// Game server entries follow the same rule, with the last valid entry winning;
					// here a port of 0 counts as invalid.
					if (stGS.ulIPAddress!=ulong.MinValue && stGS.wTCPPort!= ushort.MinValue){
						System.Net.IPAddress IP = new System.Net.IPAddress((Int64)(stGS.ulIPAddress));
						Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR    = IP.ToString();
						Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT    = stGS.wTCPPort;
						
						
						sText	= "GameServer Connect IP(" +  Singleton<DefAddr>.instance.NET_GAME_SERVER_ADDR + "),PORT(" + Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT.ToString() + ")," ;              
						SendLogMessage(sText);					
					}
					else
					{
						sText	= "****Login Fail**** uIP(" + stGS.ulIPAddress.ToString() + "),sPort(" + stGS.wTCPPort.ToString() + ")," ;               
						SendLogMessage(sText);
						
					}
				}	
	        }
	        else
	        {
	        	
				// Each failure code maps to a string key, which is turned into localized text
				// before the quit dialog opens.
				switch((eResultCode)Msg.byRet)
				{
				case eResultCode.UNKNOWN_ERROR: sText = "NetworkMsg324"; break; //("해킹? 캐릭터 삭제 동시 접속 차단");
				case eResultCode.CHAR_DELETING: sText = "NetworkMsg8"; break; //("삭제 대기 중입니다.");
			   	case eResultCode.CHAR_ALREADY: sText =  "NetworkMsg9"; break; //("이미 삭제 요청한 캐릭터 비밀번호가 틀림");
			   	default: sText = "NetworkMsg325"; break; //("게임 서버 원인 불명");
			   	}

				sText = MonoSingleton<Info_Manager>.instance.String.GetString(sText);
				Debug.Log(sText);
				MonoSingleton<GameManager>.instance.OpenMsgBoxNetworkErrorQuit(sText);



	        }
        
    }


    /// <summary>
    /// Only turns the loading indicator on; unlike the game server manager, it does no timing or
    /// other bookkeeping.
    /// </summary>
    public void FuncSendCommon()
    {
		GameManager.instance.NetLoadingIndicator(true);
    }
    
	public void FuncRecvCommon()
	{
		GameManager.instance.NetLoadingIndicator(false);
	
	}
 
    }

 

}
