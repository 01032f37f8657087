/*
 * Drives the weekday dungeon selection panel: five child buttons are cached by game-mode key, then
 * dimmed, raised or locked according to weekday clear info and the user's level, and a click opens
 * the level popup for that mode. Opening the panel asks the game server for weekday dungeon info,
 * and each activation redraws the buttons and, if it is showing, the popup. Escape closes the
 * popup before it closes the panel itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_DailyDungeon : PanelBase
{
	private Transform this_Trans;

	private int iMAX_DUNGEON = 5;

	[SerializeField]
	private UI_DungeonLevel levelPopup;

	/// <summary>
	/// Keys are game-mode bytes 2 to 6, mapped to the children Dungeon0 to Dungeon4;
	/// SetDungeonButton and IsLockDungeon index it with those mode values directly.
	/// </summary>
	private Dictionary<byte, Transform> dicDungeon = new Dictionary<byte, Transform>();

	private UI_HomeButton script_HomeButton;

	protected override void Awake()
	{
		base.Awake();
		this_Trans = base.transform;
		for (byte b = 0; b < iMAX_DUNGEON; b = (byte)(b + 1))
		{
			// The key is the child index plus two, so b = 3 stores child Dungeon3 under mode 5;
			// OnClickDungeonButton applies the same offset when it reads a button name.
			byte key = (byte)(2 + b);
			dicDungeon.Add(key, this_Trans.Find("Dungeon_Button/Dungeon" + b));
		}
		script_HomeButton = cachingTR.Find("Button_Cose").GetComponent<UI_HomeButton>();
	}

	protected override void OnDestroy()
	{
		this_Trans = null;
		script_HomeButton = null;
		levelPopup = null;
		Util.DicDeleteAllToKeyByte(dicDungeon);
		base.OnDestroy();
	}

	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_WeekDay_Dungeon_Info();
	}

	protected override void CloseEvent()
	{
	}

	public override void ESCCloseEvent()
	{
		if (levelPopup.IsActive())
		{
			levelPopup.OnCloseLevelPopup();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();
		SetDungeonButton();
		if (levelPopup.IsActive())
		{
			levelPopup.RefreshInfo();
		}
	}

	private void SetDungeonButton()
	{
		byte b = 2;
		// The upper bound is exclusive, so the loop covers modes 2 to 6, exactly the keys added in
		// Awake; a wider range would throw on the dictionary lookup.
		byte b2 = 7;
		byte b3 = b;
		while (b3 < b2)
		{
			GameObject gameObject = null;
			UIWidget component = dicDungeon[b3].GetComponent<UIWidget>();
			gameObject = dicDungeon[b3].Find("Sprite_TextBack").gameObject;
			if (MonoSingleton<Info_Manager>.instance.Map.ContianStageWeekdayClearInfo(b3))
			{
				// An available dungeon is drawn at full alpha with its text backing and lifted to
				// y 10; a locked or uncleared one is dimmed to 0.5, loses the backing and sits at
				// y 0.
				if (IsLockDungeon(b3))
				{
					gameObject.SetActive(value: false);
					component.alpha = 0.5f;
					dicDungeon[b3].localPosition = new Vector3(dicDungeon[b3].localPosition.x, 0f);
				}
				else
				{
					gameObject.SetActive(value: true);
					component.alpha = 1f;
					dicDungeon[b3].localPosition = new Vector3(dicDungeon[b3].localPosition.x, 10f);
				}
			}
			else
			{
				// The result is discarded, but the call still sets the lock icon and the
				// required-level label for modes that have no clear info.
				IsLockDungeon(b3);
				component.alpha = 0.5f;
				gameObject.SetActive(value: false);
				dicDungeon[b3].localPosition = new Vector3(dicDungeon[b3].localPosition.x, 0f);
			}
			b3 = (byte)(b3 + 1);
		}
	}

	/// <summary>
	/// Locked means the user's level, derived from experience, is below the required level of the
	/// mode's first stage. Sets the lock sprite and the level label as side effects and returns the
	/// sprite's newly set active state.
	/// </summary>
	private bool IsLockDungeon(byte byGameMode)
	{
		Info_Map.EGAME_MODE_TYPE eGame_MODE_TYPE = (Info_Map.EGAME_MODE_TYPE)byGameMode;
		int startStagePID = GetStartStagePID(eGame_MODE_TYPE);
		byte byRequire_Level = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(eGame_MODE_TYPE, startStagePID).byRequire_Level;
		int level = MonoSingleton<Info_Manager>.instance.User.GetLevel(MonoSingleton<Info_Manager>.instance.User.sUser.Exp);
		GameObject gameObject = dicDungeon[(byte)eGame_MODE_TYPE].Find("Sprite_Lock").gameObject;
		string text = string.Empty;
		if (level < byRequire_Level)
		{
			text = Info_String.FormatLevelString(byRequire_Level);
			gameObject.SetActive(value: true);
		}
		else
		{
			gameObject.SetActive(value: false);
		}
		Transform transform = dicDungeon[(byte)eGame_MODE_TYPE].Find("Label_Level");
		if (transform != null)
		{
			UILabel component = transform.GetComponent<UILabel>();
			component.text = text;
		}
		return gameObject.activeSelf;
	}

	public void OnClickDungeonButton(GameObject _gDungeonButton)
	{
		// The mode is the last character of the button name plus two, e.g. Dungeon4 gives 4 + 2 =
		// 6; only a single trailing digit is read.
		byte b = System.Convert.ToByte(_gDungeonButton.name[_gDungeonButton.name.Length - 1].ToString());
		b = (byte)(b + 2);
		// The popup opens only for an unlocked mode that also has weekday clear info, the same
		// test that shows a button as available.
		if (!IsLockDungeon(b) && MonoSingleton<Info_Manager>.instance.Map.ContianStageWeekdayClearInfo(b))
		{
			levelPopup.SetActive(bactive: true);
			levelPopup.Init(b, GetStartStagePID(b));
		}
	}

	private int GetStartStagePID(byte byGameMode)
	{
		return GetStartStagePID((Info_Map.EGAME_MODE_TYPE)byGameMode);
	}

	private int GetStartStagePID(Info_Map.EGAME_MODE_TYPE gameMode)
	{
		// Gives the first stage PID of each mode, the base that UI_DungeonLevel adds its button
		// index to; any other mode gets 0.
		int result = 0;
		switch (gameMode)
		{
		case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1:
			return result = 1;
		case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
			return result = 7;
		case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
			return result = 1;
		case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
			return result = 7;
		case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
			return result = 13;
		default:
			return result;
		}
	}

	public UI_DungeonLevel GetDungeonScript()
	{
		return levelPopup;
	}
}
