// Stands in for the game's servers: starts the account, channel, load-balance, game and chat server stand-ins and the CDN on loopback. Usage: Servers [seconds] [--ready-players] (--ready-players: an unknown account starts past user creation and the tutorial, at the top level with goods to spend); operator lines on standard input: notice <text>, kick <account>, reset
using System;
using System.Globalization;
using System.Threading;

namespace Servers
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			double seconds = -1;
			foreach (string arg in args)
			{
				if (arg == "--ready-players")
					GameServer.CreateOnMemberCheck = true;
				else
					seconds = double.Parse(arg, CultureInfo.InvariantCulture);
			}
			Launcher.StartAll();
			Operator.Start(Console.In);
			Console.WriteLine("[Servers] host " + Launcher.Host + ": account " + AccountServer.Port + ", channel " + ChannelServer.Port
				+ ", load balance " + LoadBalancer.Port + ", game " + GameServer.Port + ", chat " + ChatServer.Port + ", CDN " + Cdn.Url);
			if (seconds >= 0)
				Thread.Sleep(TimeSpan.FromSeconds(seconds));
			else
				Thread.Sleep(Timeout.Infinite);
			Launcher.StopAll();
			return 0;
		}
	}
}
