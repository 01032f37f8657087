/*
 * Keeps server host and port settings in a singleton. SetAddr() fills all five host and port pairs
 * with one default host and sets DEF_ADDR to 4. SelectAddr then overrides only the channel and
 * account entries. SetAddr(ip, port) overrides only the account entry. Because neither override
 * touches the game, chat or load-balance fields, SetAddr() has to run first for those fields to
 * hold values.
 */
using UnityEngine;

namespace BrivaFen
{
	public class DefAddr : Singleton<DefAddr> {
		public string NET_GAME_SERVER_ADDR = string.Empty;
		/// <summary>
		/// Ports stay 0 until a setter runs, while addresses start empty.
		/// </summary>
		public int NET_GAME_SERVER_PORT;
		public string NET_CHAT_SERVER_ADDR = string.Empty;
		public int NET_CHAT_SERVER_PORT;
		public string NET_LOADBALANCE_SERVER_ADDR = string.Empty;
		public int NET_LOADBALANCE_SERVER_PORT;
		public string NET_CHANNEL_SERVER_ADDR = string.Empty;
		public int NET_CHANNEL_SERVER_PORT;

		public string NET_ACCOUNT_SERVER_ADDR = string.Empty;
		public int NET_ACCOUNT_SERVER_PORT;

		public int DEF_ADDR;

		public void SetAddr()
		{

			// The value 4 matches the SelectAddr branch that uses the same host as these defaults.
			DEF_ADDR = 4;

			NET_GAME_SERVER_ADDR = "203.0.113.10";  //172.27.132.88
			NET_GAME_SERVER_PORT = 7351;
			NET_CHAT_SERVER_ADDR = "203.0.113.10";
			NET_CHAT_SERVER_PORT = 9521;
			NET_LOADBALANCE_SERVER_ADDR = "203.0.113.10";
			NET_LOADBALANCE_SERVER_PORT = 4721;
			NET_CHANNEL_SERVER_ADDR = "203.0.113.10";
			NET_CHANNEL_SERVER_PORT = 6310;						//ChannelServer Port
			NET_ACCOUNT_SERVER_ADDR = "203.0.113.10";
			NET_ACCOUNT_SERVER_PORT = 21452;						//AccountServer Port
			
		}

		/// <summary>
		/// Every branch sets the same two ports and differs only in host. A number outside 0 to 6
		/// leaves all fields unchanged.
		/// </summary>
		public void SelectAddr(int ServerNo)
		{
			//채널서버
			if (ServerNo == 0)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.11";
				NET_CHANNEL_SERVER_PORT = 6310; //ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.11"; 
				NET_ACCOUNT_SERVER_PORT = 21452; //AccountServer Port
			} 
			else if (ServerNo == 1)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.12";
				NET_CHANNEL_SERVER_PORT = 6310; //ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.12"; 
				NET_ACCOUNT_SERVER_PORT = 21452; //AccountServer Port
			}
			else if (ServerNo == 2)
			{
				// Case 2 points both servers at the local machine's loopback address.
				NET_CHANNEL_SERVER_ADDR = "127.0.0.1";
				NET_CHANNEL_SERVER_PORT = 6310;	//ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "127.0.0.1";
				NET_ACCOUNT_SERVER_PORT = 21452;//AccountServer Port
			} 
			else if (ServerNo == 3)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.13";
				NET_CHANNEL_SERVER_PORT = 6310;	//ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.13";
				NET_ACCOUNT_SERVER_PORT = 21452;//AccountServer Port
			} 
			else if (ServerNo == 4)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.10";
				NET_CHANNEL_SERVER_PORT = 6310;//ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.10";
				NET_ACCOUNT_SERVER_PORT = 21452;//AccountServer Port
			} 
			else if (ServerNo == 5)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.14";
				NET_CHANNEL_SERVER_PORT = 6310;//ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.14";
				NET_ACCOUNT_SERVER_PORT = 21452;//AccountServer Port
			} 
			else if (ServerNo == 6)
			{
				NET_CHANNEL_SERVER_ADDR = "203.0.113.15";
				NET_CHANNEL_SERVER_PORT = 6310;//ChannelServer Port
				NET_ACCOUNT_SERVER_ADDR = "203.0.113.15";
				NET_ACCOUNT_SERVER_PORT = 21452;//AccountServer Port
			} 
			
		}
	
		/// <summary>
		/// The short port widens to int, and only the account server entry changes.
		/// </summary>
		public void SetAddr(string ip, short port)
		{
			NET_ACCOUNT_SERVER_ADDR = ip;
			NET_ACCOUNT_SERVER_PORT = port;
		}
	}

}
