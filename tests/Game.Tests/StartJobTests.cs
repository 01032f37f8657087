using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class StartJobTests : EngineTests
{
	// The start as host/ runs it: the first scene's objects, the title with its splash (the player sees each logo in turn;
	// a tap on one does nothing), then the login scene taking over.
	[Fact]
	public void TitleHandsOnToLogin()
	{
		Engine.Reset();
		GameManager.CREATECOUNT = 0;
		Boot.Start();
		Play("tap Logo_Publisher", "tap Logo_Developer");
		int frames = Boot.Run(300, () => Boot.Loaded.Contains("SR_Login") && SR_SceneManager.instance.IsOnComplete());

		Assert.True(frames < 300);
		Assert.Equal(new[] { "SR_Start", "SR_Title", "SR_Login" }, Boot.Loaded.Take(3));
		Assert.Equal(SR_SceneManager.E_TYPE.SR_Login, SR_SceneManager.instance.SceneType);
		Assert.NotNull(Object.FindObjectOfType<Scene_Login>());
		Assert.Null(Object.FindObjectOfType<Scene_Title>());
	}
}
