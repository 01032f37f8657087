// Stand-in for the in-house IGAWorks wrappers (ML.IGAW: Adbrix analytics and LiveOps push/popups): shows nothing; each call is logged (ServiceLog).
using UnityEngine;

namespace ML.IGAW
{
	public class IGAW_Key
	{
		public class InAppActivityKeys
		{
			public string LinkMoreGame = "LinkMoreGame";
			public string MoveMainQuest = "MoveMainQuest";
			public string PluginLeaderBoard = "PluginLeaderBoard";
			public string PopupCashMarket = "PopupCashMarket";
			public string PopupChat = "PopupChat";
			public string PopupDailyMission = "PopupDailyMission";
			public string PopupEvent = "PopupEvent";
			public string PopupFriend = "PopupFriend";
			public string PopupInitTime = "PopupInitTime";
			public string PopupInventory = "PopupInventory";
			public string PopupMail = "PopupMail";
			public string PopupMission = "PopupMission";
			public string PopupMyIcon = "PopupMyIcon";
			public string PopupMyIcon_ChangeChar = "PopupMyIcon_ChangeChar";
			public string PopupMyIcon_ChangeFrame = "PopupMyIcon_ChangeFrame";
			public string PopupOption = "PopupOption";
			public string PopupRank = "PopupRank";
			public string RewardChapterClear = "RewardChapterClear";
			public string SceneArena = "SceneArena";
			public string SceneCharacter = "SceneCharacter";
			public string SceneDarkMarket = "SceneDarkMarket";
			public string SceneGuild = "SceneGuild";
			public string SceneHeroMode = "SceneHeroMode";
			public string SceneHiddenMarket = "SceneHiddenMarket";
			public string SceneLobby = "SceneLobby";
			public string SceneMainShop = "SceneMainShop";
			public string SceneMine = "SceneMine";
			public string SceneNormalMarket = "SceneNormalMarket";
			public string SceneNormalMode = "SceneNormalMode";
			public string SceneSpell = "SceneSpell";
			public string SceneSummonerBattle = "SceneSummonerBattle";
			public string SceneTestTower = "SceneTestTower";
			public string SceneWeekDayDungeon = "SceneWeekDayDungeon";
			public string SetDefenceDeckArena = "SetDefenceDeckArena";
		}

		public class NewUserSessionKeys
		{
			public string LoginOK = "LoginOK";
			public string LoginReq = "LoginReq";
			public string MemberCheck = "MemberCheck";
			public string NickCreate = "NickCreate";
			public string PrologueComplete = "PrologueComplete";
			public string ServerListRecv = "ServerListRecv";
			public string ServerSelect = "ServerSelect";
			public string TutorialComplete = "TutorialComplete";
			public string VersionCheck = "VersionCheck";
		}

		public InAppActivityKeys inAppActivityKeys = new InAppActivityKeys();
		public NewUserSessionKeys newUserSessionKeys = new NewUserSessionKeys();

		public void OnDestroy()
		{
			inAppActivityKeys = null;
			newUserSessionKeys = null;
		}
	}

	public class IGAW_Android_Common : MonoBehaviour
	{
		public void Init()
		{
			ServiceLog.Call("IGAW", "Init");
		}

		public void EndSession()
		{
			ServiceLog.Call("IGAW", "EndSession");
		}
	}

	public class IGAW_Adbrix_Base : MonoBehaviour
	{
		public virtual void Init()
		{
			ServiceLog.Call("IGAW", "Adbrix Init");
		}

		public virtual void InAppActivity(string activity)
		{
			ServiceLog.Call("IGAW", "InAppActivity", activity);
		}

		public virtual void NewUserSession(string session)
		{
			ServiceLog.Call("IGAW", "NewUserSession", session);
		}
	}

	public class IGAW_Android_Adbrix : IGAW_Adbrix_Base
	{
	}

	public class IGAW_LiveOps_Base : MonoBehaviour
	{
		public virtual void Init()
		{
			ServiceLog.Call("IGAW", "LiveOps Init");
		}

		public virtual void PushOnOff(bool enable)
		{
			ServiceLog.Call("IGAW", "PushOnOff", enable);
		}

		public virtual void ShowPopup(string spaceKey)
		{
			ServiceLog.Call("IGAW", "ShowPopup", spaceKey);
		}
	}

	public class IGAW_Android_LiveOps : IGAW_LiveOps_Base
	{
	}
}
