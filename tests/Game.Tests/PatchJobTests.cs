using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The login scene's patch step fetches the game-data views as bundles from the CDN and the game loads its
// views from them.
[Collection("Engine")]
public class PatchJobTests : LobbyTests
{
	// A new install is asked to download the CDN's bundles, answers Yes, sees the count go up to the last one, and its views
	// come from the kept bundles (and their list); the next run of the program finds them kept and asks nothing.
	[Fact]
	public void NewInstallDownloadsTheBundlesAndTheNextRunKeepsThem()
	{
		using (CaughtLogs logs = new CaughtLogs())
		{
			Boot.Start();
			Play("tap Button_Yes");
			Boot.Run(1200, () => Object.FindObjectOfType<Scene_Login>() != null && Scene_Login.bLogining, true);

			Assert.Contains(logs.lines, l => l.StartsWith("[Scene_Login] CheckUpdateSize: ") && l.Contains(" KB"));
			int bundles = ObvaTro.BundleManager.Instance.maxPreloadCount;
			Assert.Contains("Scene_Login : Patch download count - " + bundles, logs.lines);
			Assert.Equal(bundles + 1, Directory.GetFiles(Path.Combine(dataDir, "Bundles")).Length);
			// The lobby's home panel, as the game asks for it, is the view from its folder's bundle.
			GameObject home = (GameObject)SR_Global.Resource_Load("Prefab/UI/Lobby/Panel/Home");
			Assert.Equal(UI_HomeButton.eHOMEBUTTON.SUMMONER, home.transform.Find("Buttons/Summoner").GetComponent<UI_HomeButton>().eButtonType);
			Assert.Contains("BundleManager.LoadBundle('prefab_ui') - loaded from '" + Path.Combine(dataDir, "Bundles", "prefab_ui") + "'.", logs.lines);
		}

		// The program runs again on the same device, with nothing of the first run's in memory.
		ObvaTro.BundleManager.ClearManager();
		ObvaTro.AssetManager.ClearManager();
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		ResetBundleManagers();
		using (CaughtLogs logs = new CaughtLogs())
		{
			Boot.Start();
			Boot.Run(1200, () => Object.FindObjectOfType<Scene_Login>() != null && Scene_Login.bLogining, true);

			Assert.True(Scene_Login.bLogining);
			Assert.DoesNotContain(logs.lines, l => l.StartsWith("[Scene_Login] CheckUpdateSize") || l.StartsWith("Scene_Login : Patch download"));
			Assert.Equal(0, ObvaTro.BundleManager.Instance.maxPreloadCount);
			Assert.NotNull(SR_Global.Resource_Load("Prefab/UI/Lobby/Panel/Home"));
			Assert.Contains(logs.lines, l => l.StartsWith("BundleManager.LoadBundle('prefab_ui') - loaded from"));
		}
	}
}
