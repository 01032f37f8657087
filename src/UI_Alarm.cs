using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One red-dot badge attached to a lobby button; all badges share the static flag array and keep at
/// most one live instance per alarm type.
/// </summary>
public class UI_Alarm : MonoBehaviour
{

#region ALRAM_TYPE
	/// <summary>
	/// Values index the static flag array directly, so every value must stay below EALARM_END;
	/// values below NET_ALARM_MAX come from the network, 20 and above are set on the client.
	/// </summary>
	public enum EALARM_TPYE : byte
	{
		EALARM_MISSION = 1,			// 미션 완료
		EALARM_DAY_MISSION = 2,		// 데일리 미션 완료
		EALARM_MAIL = 3,				// 신규 메일
		EALARM_CHEST = 4,				// 무료 상자 열기 가능 할 때
		EALARM_ATTENDANCE = 5,		// 출석 보상
		EALARM_PVP = 6,				// PVP 낼 수 있는 때
		EALARM_FRIEND = 7,			// 신규 친구 요청
		EALARM_EVENT = 8,				// 이벤트 알람
		EALARM_EXPLORE = 9,			// 사용 안함 ( == EALRAM_CHEST)
		NET_ALARM_MAX = 19,			// 맥스 값

		EALARM_UNIT = 20,				// 영웅 10대 적용
		EALARM_TOPSCROLL = 21,		// 탭 (미션, 우편, 룬번역, 보급상자열기) 중 하나라도 있으면
		EALARM_ACTIVETITY = 22,		// 사용 안함 ( == EALARM_CHEST)
		EALARM_SPELLBOOK = 23,		// 가호의 서 실 개방
		EALARM_EVENT_OR_ATTENDANCE = 24,
		EALARM_ETC = 25,			// 특정 조건이 만족했을 때만 알람을 보냅니다 		
		EALARM_END = 26
	}
	// Update : 2015. 06. 03
	// DESC : 알람을 초기화함
	public void InitAlarm()
	{
		// Makes InitAlarm idempotent, since SetAlarmPrefab calls it on every refresh.
		if (_trAlarm == null)
			createAlarmObj();
	}
	private void createAlarmObj()
	{
		GameObject prefab_Alarm = SR_Global.Resource_Load_Test("Prefab/UI/Lobby/UIAlarm") as GameObject;
		gAlarm = (GameObject)Instantiate(prefab_Alarm);
		gAlarm.name = "UIAlarm";
		_trAlarm = gAlarm.transform;
		_trAlarm.parent = this.transform;
		_trAlarm.localPosition = Vector3.zero;
		_trAlarm.localScale = Vector3.one;
		_trAlarm.localRotation = Quaternion.identity;

		gAlarm.SetActive(true);

		Sprite_Alarm = _trAlarm.FindChild("Sprite_Alram").GetComponent<UISprite>();
		_goSprite_Alarm = Sprite_Alarm.gameObject;

		// 기본은 비활성화
		_goSprite_Alarm.SetActive(false);

		prefab_Alarm  = null;

		// EALARM_ETC badges are never registered, so RefreshAlarm and RefreshAllAlarm never redraw
		// them.
		if (eAlarmCheck != EALARM_TPYE.EALARM_ETC)
		{
			// 해당 타입이 이미 완료된 타입이라면, 같은 알람이 두 개 생기지 않도록
			if (dicAlarm.ContainsKey((byte)eAlarmCheck) == true)
			{
				// The older badge's DeleteAlarm removes its own key first, so the Add after it
				// does not throw on a duplicate key.
				dicAlarm[(byte)eAlarmCheck].DeleteAlarm();
				dicAlarm.Add((byte)eAlarmCheck, this);
			}
			else
				dicAlarm.Add((byte)eAlarmCheck, this);

			AlarmCheck();
		}

	}
	// UPDATE : 2015. 07. 20
	// DESC : Delete Alarm
	public void DeleteAlarm()
	{
		if (dicAlarm.ContainsKey((byte)eAlarmCheck) == true && object.ReferenceEquals(dicAlarm[(byte)eAlarmCheck], this))
			dicAlarm.Remove((byte)eAlarmCheck);
		Destroy(this.gAlarm);
		this.gAlarm = null;
		this._trAlarm = null;
		this.Sprite_Alarm = null;
		this._goSprite_Alarm = null;
	}

	// DESC : 해당 타입의 알람 상태로 알람 표시를 갱신
	public void AlarmCheck()
	{
		// posX and posY are reapplied on each refresh, so a position set elsewhere is overwritten.
		SetAlarmPrefab(posX, posY, GetAlarm((byte)eAlarmCheck));
	}

	// Update : 2015. 10. 08
	// 다른 UI에서 가져온 함수
	public static void CheckLobbyButtonAlarm()
	{
		// Derived flags: TOPSCROLL is on when any of mission, daily mission, unit or friend is on;
		// unit flags must already be current, which CheckClientAlarm ensures by running
		// IsOnUnitAlarm first.
		if (GetAlarm((int)EALARM_TPYE.EALARM_MISSION) == true || 		// Mission, DayMission
			GetAlarm((int)EALARM_TPYE.EALARM_DAY_MISSION) == true ||
            GetAlarm((int)EALARM_TPYE.EALARM_UNIT) == true ||			// 523 알람 버튼 출력조건 추가됨 
			GetAlarm((int)EALARM_TPYE.EALARM_FRIEND) == true)
			SetAlarm((int)EALARM_TPYE.EALARM_TOPSCROLL, true);
		else
			SetAlarm((int)EALARM_TPYE.EALARM_TOPSCROLL, false);

		if (GetAlarm((int)EALARM_TPYE.EALARM_EVENT) == true ||
			GetAlarm((int)EALARM_TPYE.EALARM_ATTENDANCE) == true) 			// Event, attendance
			SetAlarm((int)EALARM_TPYE.EALARM_EVENT_OR_ATTENDANCE, true);
		else
			SetAlarm((int)EALARM_TPYE.EALARM_EVENT_OR_ATTENDANCE, false);
	}
	/// <summary>
	/// Order matters: unit and spell book flags are computed before the badges are redrawn by
	/// RefreshAllAlarm.
	/// </summary>
	public static void CheckClientAlarm()
	{
		IsOnUnitAlarm();
		CheckLobbyButtonAlarm();

		// 가호의 서 알람 갱신
		CheckSpellBookAlarm();

		// 클라이언트에서 켜고 끄는 알람을 RefreshAllAlarm 함수로 갱신해줍니다 - [220]
		RefreshAllAlarm();
	}

	public static void DeleteAllAlarm()
	{
		// A byte loop bounded by EALARM_END covers every enum value without overflow.
		for (byte i = 0; i < (byte)EALARM_TPYE.EALARM_END; ++i)
		{
			if (dicAlarm.ContainsKey(i) == true)
			{
				// DeleteAlarm already removes the key, so the Remove after it finds nothing.
				dicAlarm[i].DeleteAlarm();
				dicAlarm.Remove(i);
			}
		}
	}

	#endregion


	// MONOBEHAVIOUR
	#region MONO

	void Awake ()
	{
		// Skips creation when the prefab child already exists under this button.
		Transform tr_Child = this.transform.FindChild("UIAlarm");
		if (tr_Child == null)
			InitAlarm();
	}
	void OnDestroy()
	{
		DeleteAlarm();
	}
	#endregion

	// PUBLIC

	//알람 프리팹 셋팅  UPDATE : 2015. 06. 03
	public void SetAlarmPrefab(float _px, float _py, bool _isOn)
	{		
		InitAlarm();

		if (_trAlarm != null)
		{
			_trAlarm.localPosition = new Vector3(_px, _py, 0f);
			_trAlarm.localScale = Vector3.one;
			_goSprite_Alarm.SetActive(_isOn);
		}
	}
	// UPDATE : 06. 03
	public void SetAlarmDepth(int iDepth)
	{
		
		if (_trAlarm == null)
			return;
		Sprite_Alarm.depth = iDepth;
	}

	#region Static

	//알람 상태 확인
	public bool GetAlarmState()
	{
		if (_goSprite_Alarm == null)
			return false;
		return _goSprite_Alarm.activeSelf;
	}

	//알람 켜기 공용
	public static void SetAlarm(int _iAlarmType, bool _bIsOn)
	{
		// Only the upper bound is checked; a negative type still throws an
		// IndexOutOfRangeException.
		if (bAlarm.Length > _iAlarmType)
		{
			bAlarm[_iAlarmType] = _bIsOn;
		}
		else
		{
			Debug.Log("잘못된 알람 타입을 입력하였습니다.");
		}
	}

	//알람 켯? Get함수
	public static bool GetAlarm(int _iAlarmType)
	{
		// An out-of-range type reads as off rather than throwing, except for negatives.
		if (bAlarm.Length > _iAlarmType)
		{
			return bAlarm[_iAlarmType];
		}
		else
		{
			Debug.Log("잘못된 알람 타입을 입력하였습니다.");
			return false;
		}
	}

	// UPDATE : 2015. 07. 20
	// dicAlarm Setting
	public static void RefreshAlarm(byte _iAlarmType, bool _bIsOn)
	{
		// The _bIsOn argument is not used; the badge re-reads the static flag.
		if (dicAlarm.ContainsKey(_iAlarmType) == false)
			return;
		dicAlarm[_iAlarmType].AlarmCheck();
	}

   
	public static void RefreshAllAlarm()
	{
		for (byte i = 0; i < (byte)EALARM_TPYE.EALARM_END; ++i)
		{
			if (dicAlarm.ContainsKey(i) == false)
				continue;
			dicAlarm[i].AlarmCheck();
		}
	}

	// UPDATE : 2015. 09. 10
	public static bool IsOnUnitAlarm()
	{
		bool bUnit_TopScroll = false;
		// The out flag only drives the lobby navigation hint; the return value drives the badge.
		bool bIsOn = MonoSingleton<Info_Manager>.instance.Card.CheckUnitEquipItemAlarm(out bUnit_TopScroll);

		if (bUnit_TopScroll == true)
		{
			// 상단 스크롤에 'EQUIP' 알람에 대한 처리를 따로 한다
			LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.ITEM_EQUIP_ABLE, -1);			
		}

		if (bIsOn == false)
		{
			// The unit alarm also lights when a card can be summoned, even with nothing to equip.
			bIsOn = MonoSingleton<Info_Manager>.instance.Item.CheckAbleSummonCard();		
		}
		SetAlarm((int)EALARM_TPYE.EALARM_UNIT, bIsOn);
		return bIsOn;
	}

	// 가호의 서 알람 갱신
	private static void CheckSpellBookAlarm()
	{
		CheckSpellBookSeal();

		// 실이 하나라도 감겨있는 상태라면 이하 패치를 진행할 필요가 없다.
		if (bAlarm[(byte)EALARM_TPYE.EALARM_SPELLBOOK] == true)
			return;
	}

	// 가호의 서 봉인 해제 가능여부 체크
	private static void CheckSpellBookSeal()
	{
		bAlarm[(byte)EALARM_TPYE.EALARM_SPELLBOOK] = MonoSingleton<Info_Manager>.instance.Spell.CheckSpellBookSealEnable();
	}

	/// <summary>
	/// 실시간 미션 도크에서 알람을 표시했는가 체크
	/// Created : 2015. 10. 13
	/// </summary>
	public static bool CheckRealTimeMission()
	{
		// 로그인시 체크하지 않는다.
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOGIN))
			return false;

		// 로비 출력창에서 체크하지 않는경우는 로비일 때 입니. 그 이외는 출력창을 체크하지 않는다.
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
		{
			// Returns false while the main image button panel is open in the lobby.
			if (MonoSingleton<PanelManager>.instance.GetActivePanel(PanelManager.EPANEL.HOME) == true)
				return false;
		}

		// True when either the mission or the daily mission flag is set.
		bool bOn = bAlarm[(byte)EALARM_TPYE.EALARM_MISSION];

		// 일일에 알람이 켜져있다면 무조건 표시한다.
		if(bOn == false)
			bOn = bAlarm[(byte)EALARM_TPYE.EALARM_DAY_MISSION];

		return bOn;
	}

	#endregion


	#region FIELD

	// NGUI
	private UISprite Sprite_Alarm;
	private GameObject _goSprite_Alarm;

	public GameObject gAlarm;

	public EALARM_TPYE eAlarmCheck;
	private Transform _trAlarm;

	[SerializeField]
	private float posX;
	[SerializeField]
	private float posY;

	#endregion FIELD

	#region Dictionary
	// UPDATE : 2015. 07. 20
	// 알람별 Dictionary를 별도로 만들어, 클릭 시 Update를 일일이 하지 않게 하기 위해
	private static bool[] bAlarm = new bool[(byte)EALARM_TPYE.EALARM_END];
	/// <summary>
	/// Keyed by alarm type byte; holds only the most recently created badge of each type.
	/// </summary>
	private static Dictionary<byte, UI_Alarm> dicAlarm = new Dictionary<byte, UI_Alarm>();
	#endregion

}
