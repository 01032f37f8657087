using System;
using BrivaFen;
using Xunit;

// The servers' own jobs as a running client meets them: the anti-cheat check after the login chain, and the operator's
// lines (the servers' standard input) reaching the player in the lobby.
[Collection("Engine")]
public class ServersJobTests : LobbyTests
{
	static bool Wait(Func<bool> until)
	{
		Boot.Run(600, until, true);
		return until();
	}

	// After the login chain the game server sends its anti-cheat seed and takes the client's answer; an operator `notice`
	// line comes up in a box and in the chat's rolling notice, the session kept; `kick <account>` ends that session.
	[Fact]
	public void OperatorLinesReachTheRunningClient()
	{
		Servers.Player player = EnterLobby();
		Assert.True(Wait(() => player.AntiCheatAnswer != null));
		Assert.True(Wait(() => NetCS.instance.IsConnected()));
		Assert.False(UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX));

		Servers.Operator.Run("notice Maintenance at noon");
		Assert.True(Wait(() => UI_PopupManager.instance.MSGBOX.CheckSameTypeMsgActive(UI_MsgBoxManager.EBOX_TYPE.BOX)));
		Assert.True(Wait(() => MonoSingleton<UI_PopupManager>.instance.Notice_Rolling.GetComponentInChildren<UILabel>(true).text == "Maintenance at noon"));
		Assert.True(NetGS.instance.IsServerConnect());

		Servers.Operator.Run("kick " + player.UserID);
		Assert.True(Wait(() => NetGS.instance.bServerKick));
		Assert.False(NetGS.instance.IsServerConnect());
	}
}
