using System.IO;
using BrivaFen;
using UnityEngine;
using Xunit;

// The debug views and the file log, as far as they run without the servers.
[Collection("Engine")]
public class DebugJobTests : EngineTests
{
	// With the FPS display on, TimeUtil's readout reaches the dev-mode overlay's FPS label every half second.
	[Fact]
	public void DevModeDisplayShowsTheFps()
	{
		UnityEngine.Engine.Reset();
		MonoSingleton<Info_Manager>.instance.Init();
		MonoSingleton<Info_Manager>.instance.Test.bDisplay_FPS = true;
		new GameObject("TimeUtil").AddComponent<TimeUtil>();
		GameObject go = UnityEngine.Engine.NewPlaceholder("DevModeDisplay(Clone)");
		go.AddComponent<DevModeDisplay>();
		for (int i = 0; i < 20; i++)
		{
			UnityEngine.Engine.Step(0.05f);
		}
		Assert.Equal("FPS : 20.0", go.transform.Find("_labelFPS").GetComponent<UILabel>().text);
	}

	// The console builds its window on Start and lists each log line but warnings.
	[Fact]
	public void DebugConsoleListsTheLog()
	{
		UnityEngine.Engine.Reset();
		try
		{
			UnityEngine.Engine.NewPlaceholder("DebugConsole").AddComponent<DebugConsole>();
			UnityEngine.Engine.Step();
			Debug.LogWarning("skipped");
			Debug.Log("hello");
			UITextList list = (UITextList)Resources.FindObjectsOfTypeAll(typeof(UITextList))[0];
			Assert.Equal(1, list.GetTotalLines());
			Assert.Equal("[FFFFFF][Log][-] hello", list.GetLine(0));
		}
		finally
		{
			Application.RegisterLogCallback(null);
		}
	}

	// The chat client's shown-log lines reach both log windows: the debug panel on enable, the always-on view at Start
	// (the backlog) and on each frame (new lines).
	[Fact]
	public void NetLogReachesTheLogViews()
	{
		UnityEngine.Engine.Reset();
		MonoSingleton<Info_Manager>.instance.Init();
		MonoSingleton<Info_Manager>.instance.User.sUser.memcercls = 1;
		NetManager_CS net = Singleton<NetManager_CS>.instance;
		net.strShowLog.Clear();
		net.Temp_strShowLog.Clear();
		net.ShowLog("first");

		DebugManager panel = UnityEngine.Engine.NewPlaceholder("DebugManager").AddComponent<DebugManager>();
		Assert.Equal("first", panel.TextList.GetLine(0));
		Assert.Empty(net.strShowLog);

		AllwaysViewLog view = UnityEngine.Engine.NewPlaceholder("AllwaysViewLog").AddComponent<AllwaysViewLog>();
		UnityEngine.Engine.Step();
		net.ShowLog("second");
		UnityEngine.Engine.Step();
		Assert.Equal("first", view.TextList.GetLine(0));
		Assert.Equal("second", view.TextList.GetLine(1));
	}

	// Once the file log is open, the network managers' log messages go to the file, one timestamped line each.
	[Fact]
	public void LogMessagesGoToTheOpenLogFile()
	{
		string name = "DebugJobTests" + System.Guid.NewGuid().ToString("N");
		string dir = Path.GetDirectoryName(CLogFile.pathForDocumentsFile(name));
		try
		{
			Assert.True(CLogFile.Open(name));
			Singleton<NetManager_CS>.instance.SendLogMessage("logged line");
			CLogFile.Close();
			string[] files = Directory.GetFiles(dir, name + "_*.txt");
			Assert.Single(files);
			string[] lines = File.ReadAllLines(files[0]);
			Assert.StartsWith("#LOGFILE:" + name, lines[1]);
			Assert.EndsWith(" : logged line", lines[3]);
		}
		finally
		{
			CLogFile.Close();
			foreach (string file in Directory.GetFiles(dir, name + "_*.txt"))
			{
				File.Delete(file);
			}
		}
	}
}
