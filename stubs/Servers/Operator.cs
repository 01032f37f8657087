// Stands in for the game servers' operator tool: reads operator lines (standard input of the servers' program) and
// runs them on the servers' thread: notice <text>, kick <account>, reset.
using System;
using System.IO;
using System.Threading;

namespace Servers
{
	public static class Operator
	{
		/// <summary>
		/// Reads lines until the reader ends (a closed or empty input ends only the reading, not the servers).
		/// </summary>
		public static void Start(TextReader input)
		{
			Thread thread = new Thread(() =>
			{
				try
				{
					string line;
					while ((line = input.ReadLine()) != null)
						Launcher.Post(() => Run(line));
				}
				catch (IOException)
				{
				}
				catch (ObjectDisposedException)
				{
				}
			});
			thread.IsBackground = true;
			thread.Name = "Operator";
			thread.Start();
		}

		/// <summary>
		/// One operator line: `notice <text>` (the game server's operator notice and the chat server's rolling notice
		/// to every player online), `kick <account>` (ends that account's session: its user ID or nickname), `reset`
		/// (the daily reset and its ResetEvent push). Returns what was done, as logged.
		/// </summary>
		public static string Run(string line)
		{
			line = (line ?? string.Empty).Trim();
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			string done;
			switch (command)
			{
				case "":
					return string.Empty;
				case "notice":
					GameServer.Notice(rest);
					ChatServer.Notice(rest);
					done = "notice sent: " + rest;
					break;
				case "kick":
					done = "kick " + rest + ": " + GameServer.Kick(rest) + " session(s)";
					break;
				case "reset":
					GameServer.DailyReset();
					done = "daily reset done";
					break;
				default:
					done = "unknown operator line '" + line + "' (notice <text>, kick <account>, reset)";
					break;
			}
			Launcher.Log("operator: " + done);
			return done;
		}
	}
}
