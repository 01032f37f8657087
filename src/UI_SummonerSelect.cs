/*
 * Summoner selection screen: the player picks one of two summoner cards, sees that summoner's
 * details and model, and enters a nickname to create the user. Awake finds the input, the detail
 * panel and the two cards by child name. Start loads the summoner PIDs, binds them to the cards
 * and selects the first card. A card click updates the highlights, and when the selection moves it
 * also updates the details and iLastSelectPID. Create locks input, validates the nickname, and
 * then either sends the create request with that PID or unlocks after showing a message.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

public class UI_SummonerSelect : MonoSingleton<UI_SummonerSelect>
{
	private const int NICKNAME_MAX_COUNT = 14;

	/// <summary>
	/// Wraps one card. Its On and Off children mark selection, and its UIEventListener carries the
	/// click handler.
	/// </summary>
	private class CSummoner_Card
	{
		private Transform trans;
		public GameObject thisObject;
		private SCard_Object sCardObject;
		private UIEventListener event_listener;
		private GameObject gOn;
		private GameObject gOff;
		private int iSummonerPID;
		private bool bSelected;

		public CSummoner_Card(Transform _trans)
		{
			this.trans = _trans;
			this.thisObject = trans.gameObject;

			sCardObject.InitObject(trans);
			this.event_listener = trans.GetComponent<UIEventListener>();
			this.gOff = trans.FindChild("Off").gameObject;
			this.gOn = trans.FindChild("On").gameObject;
		}

		/// <summary>
		/// Returns the PID stored by SetCard. Assigning through the setter has no effect.
		/// </summary>
		public int iPID
		{
			get
			{
				return this.iSummonerPID;
			}
			set
			{
			}
		}

		public void Dispose()
		{
			this.trans = null;
			this.thisObject = null;
			this.sCardObject.Clear();
			this.event_listener = null;
			this.gOff = null;
			this.gOn = null;
			this.trans = null;
		}

		public void SetCard(int _iPID, UIEventListener.VoidDelegate _event)
		{
			this.iSummonerPID = _iPID;
			sCardObject.SetCardInfo(_iPID, 0, true, true);
			this.event_listener.onClick = _event;
		}

		/// <summary>
		/// Selected cards are scaled to 1.3 and all others to 0.9, based on the Off child's state
		/// that was just set.
		/// </summary>
		public void SetSelect(bool _bSelect)
		{
			bSelected = _bSelect;
			this.gOn.SetActive(bSelected);
			this.gOff.SetActive(!bSelected);

			if (this.gOff.activeSelf)
			{
				this.trans.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			}
			else
			{
				this.trans.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			}
		}

		public bool GetSelectState()
		{
			return bSelected;
		}

		public bool CheckSameObject(GameObject go)
		{
			return go == thisObject;
		}
	}

	/// <summary>
	/// Detail panel for the chosen summoner: name, element, description, element-based background,
	/// background effects and an animated model.
	/// </summary>
	private class CSummoner_Info
	{
		private Transform trans;
		private Transform trans_CharPos;
		private UILabel Label_Name;
		private UILabel Label_Element;
		private UILabel Label_Des;
		private UITexture Tex_Summoner_Background;
		private List<GameObject> lstEfxBackground;
		private CharUI charObject;

		public CSummoner_Info(Transform _trans)
		{
			this.trans = _trans;
			trans_CharPos = this.trans.FindChild("CharPos/Char");
			this.Label_Des = this.trans.FindChild("Description/Label_Des").GetComponent<UILabel>();
			this.Label_Element = this.trans.FindChild("Description/Label_Element").GetComponent<UILabel>();
			this.Label_Name = this.trans.FindChild("Description/Label_Name").GetComponent<UILabel>();
			this.Tex_Summoner_Background = this.trans.FindChild("Tex_Summoner_Background").GetComponent<UITexture>();
			charObject = CharUI.Create(trans_CharPos.gameObject);

			Transform trans_EfxBackground = this.trans.FindChild("Background_Efx");
			lstEfxBackground = new List<GameObject>();

			// Every child of Background_Efx is collected so SetEffect can switch them on and off
			// by name.
			for (int i = 0; i < trans_EfxBackground.childCount; i++)
				lstEfxBackground.Add(trans_EfxBackground.GetChild(i).gameObject);
		}

		public void Dispose()
		{
			this.trans = null;
			this.trans_CharPos = null;
			this.Label_Name = null;
			this.Label_Element = null;
			this.Label_Des = null;
			this.Tex_Summoner_Background = null;
			Util.ListDeleteAll(lstEfxBackground);

			if (charObject != null)
			{
				charObject.Close();
				charObject = null;
			}
		}

		/// <summary>
		/// If the PID is not a known summoner, the texts and background are cleared, but the
		/// effects and model are still updated with that PID.
		/// </summary>
		public void SetSummonerInfo(int _iPID)
		{
			Info_Char.Master_SummonerChar pInfo;

			if (MonoSingleton<Info_Manager>.instance.Char.TryGetSummoner(_iPID, out pInfo))
			{
				var element = pInfo.GetAttributeType();

				this.Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_iPID);
				this.Label_Element.text = MonoSingleton<Info_Manager>.instance.String.GetAttributeString(element);
				this.Label_Des.text = MonoSingleton<Info_Manager>.instance.String.GetString(pInfo.strDesc);
				this.Tex_Summoner_Background.mainTexture = IconUtil.LoadSummonerSelectBgTexture(element);
			}
			else
			{
				this.Label_Name.text = string.Empty;
				this.Label_Element.text = string.Empty;
				this.Label_Des.text = string.Empty;
				this.Tex_Summoner_Background.mainTexture = null;
			}

			SetEffect(_iPID);
			SetCharObject(_iPID);
		}

		/// <summary>
		/// A child is shown when its name contains the PID as text, so PID 1 also matches a name
		/// containing 12.
		/// </summary>
		private void SetEffect(int _iPID)
		{
			foreach (var item in lstEfxBackground)
			{
				var name = item.name;
				bool isThis = name.Contains(_iPID.ToString());

				item.SetActive(isThis);
			}
		}

		private void SetCharObject(int _iPID)
		{
			// A PID of 0 leaves the current model untouched.
			if (charObject != null && _iPID != 0)
			{
				charObject.SetChar(_iPID, false, 1, SpriteAniName.E_TYPE.Social_Idle, false, null);
			}
		}
	}

	private UIButton Button_Create;
	private CSummoner_Info cSummonerInfo;
	private List<CSummoner_Card> _lstSummonerIcon = new List<CSummoner_Card>();
	private List<int> _lstSummonerPID = new List<int>();
	private UIInput Input_NickName;
	private UILabel Label_NickName;
	/// <summary>
	/// PID sent with the create request. It starts at 1 and is replaced whenever a click changes
	/// the selection.
	/// </summary>
	private int iLastSelectPID = 1;

	/// <summary>
	/// Character counts rebuilt by OnChangeEvent. iMaxCount is the length cap in force while the
	/// input is scanned.
	/// </summary>
	private int iKorCount;
	private int iEngCount;
	private int iNumCount;
	private int iMaxCount;

	protected override void Awake()
	{
		base.Awake();

		var tr = cachingTR;
		var trNickName = tr.FindChild("Input_NickName");
		var trIcons = tr.FindChild("Summoner_List");

		Input_NickName = trNickName.GetComponent<UIInput>();
		Label_NickName = trNickName.FindChild("Label_NickName").GetComponent<UILabel>();

		cSummonerInfo = new CSummoner_Info(tr.FindChild("Summoner_Info"));

		// Exactly two cards are created, from children Summoner_0 and Summoner_1.
		for (int idx = 0; idx < 2; idx++)
		{
			CSummoner_Card sIcon = new CSummoner_Card(trIcons.FindChild(string.Format("Summoner_{0}", idx)));
			_lstSummonerIcon.Add(sIcon);
		}

		Button_Create = trNickName.FindChild("Button_Ok").GetComponent<UIButton>();
	}

	protected override void OnDestroy()
	{
		Button_Create = null;

		foreach (var item in _lstSummonerIcon)
		{
			item.Dispose();
		}

		if (cSummonerInfo != null)
		{
			cSummonerInfo.Dispose();
			cSummonerInfo = null;
		}

		Input_NickName = null;
		Label_NickName = null;

		Util.ListDeleteAll(_lstSummonerIcon);
		Util.ListDeleteAll(_lstSummonerPID);

		base.OnDestroy();
	}

	void Start()
	{
		OpenSummonerSelect();
		Util.SetCameraMouse(false);
	}

	public void OpenSummonerSelect()
	{
		_lstSummonerPID = MonoSingleton<Info_Manager>.instance.Char.GetSummonerPIDs();
		SetSummonerIconList();
		// Clicking the first card fills the detail panel on open, because no card is selected yet.
		OnClickSummonerCard(_lstSummonerIcon[0].thisObject);
	}

	/// <summary>
	/// Card idx gets PID idx, so GetSummonerPIDs must return at least as many PIDs as there are
	/// cards.
	/// </summary>
	private void SetSummonerIconList()
	{
		int idx = 0;
		foreach (var item in _lstSummonerIcon)
		{
			item.SetCard(_lstSummonerPID[idx], OnClickSummonerCard);
			idx++;
		}
	}

	/// <summary>
	/// Compares the selected index before and after updating every card. Clicking the card that is
	/// already selected returns early, so the details and model are rebuilt only when the selection
	/// moves.
	/// </summary>
	public void OnClickSummonerCard(GameObject gIcon)
	{
		// 기존 선택 인덱스 파악
		var PrevIndex = _lstSummonerIcon.FindIndex(item => true == item.GetSelectState());

		for (int idx = 0; idx < _lstSummonerIcon.Count; idx++)
		{
			var check = _lstSummonerIcon[idx].CheckSameObject(gIcon);
			_lstSummonerIcon[idx].SetSelect(check);
		}

		// 선택된 카드의 인덱스 파악
		var SelectIndex = _lstSummonerIcon.FindIndex(item => true == item.GetSelectState());

		// 배열에 변화가 있는지 확인
		if (PrevIndex == SelectIndex)
			return;

		// 신규 선택 인덱스 갱신
		cSummonerInfo.SetSummonerInfo(_lstSummonerIcon[SelectIndex].iPID);
		iLastSelectPID = _lstSummonerIcon[SelectIndex].iPID;
	}

	public void OnClickCreate()
	{
		SetCreateFlag(true);
		NickNameFilter();
	}

	/// <summary>
	/// True locks the screen by disabling camera touch and the create button. False clears the
	/// nickname and re-enables both.
	/// </summary>
	public void SetCreateFlag(bool _bFlag)
	{
		Util.SetCameraTouch(!_bFlag);

		if (!_bFlag)
		{
			Input_NickName.value = string.Empty;
			Label_NickName.text = string.Empty;
			Input_NickName.UpdateLabel();
		}

		Button_Create.enabled = _bFlag ? false : true;
	}

	/// <summary>
	/// Each failed check shows a message and calls SetCreateFlag(false) to unlock input. Only a
	/// nickname that passes every check reaches the create request, which leaves the screen locked.
	/// </summary>
	void NickNameFilter()
	{
		// Rejects a label equal to a localised string, and also rejects an empty input value.
		if (Label_NickName.text == MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect7") || Input_NickName.value == string.Empty)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect5"));
			SetCreateFlag(false);
			return;
		}

        string msg = Label_NickName.text;

        if (MonoSingleton<Info_Manager>.instance.String.IsContainedForbiddenWord_Char(msg))
        {
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("SummonerSelect4", 0.5f);
			SetCreateFlag(false);
			return;
        }

        // Matches any of the listed punctuation characters, any whitespace, or a double quote.
        string regular_expressions = @"[~!@\#$%<>^&*\()\-=+_\’]|\s|""";

        Regex regex = new Regex(regular_expressions);
        bool bIsMatch = regex.IsMatch(msg);

        // The length counts UTF-16 characters of the label text, so 15 or more is rejected.
        if (NICKNAME_MAX_COUNT < msg.Length || msg == string.Empty || bIsMatch == true)
        {
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg(UI_MsgBoxManager.EBOX_TYPE.BOX, MonoSingleton<Info_Manager>.instance.String.GetString("SummonerSelect5"));
            SetCreateFlag(false);
           
			iKorCount = 0;
            iEngCount = 0;
            iNumCount = 0;

            return;
        }

        Debug.Log("UI_SummonerSelect : Success Input NickName. Call Send_Req_User_Create");

		string strUserID = MonoSingleton<Info_Manager>.instance.User.sUser.strUserID;
		string strToken = string.Empty;
		Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_User_Create(strUserID, msg, strToken, iLastSelectPID);
	}

	/// <summary>
	/// Scans the input and stops at the current cap: 14 characters, or 8 once a Hangul syllable has
	/// been counted. The cap is checked before each character. With ten Latin letters, one syllable
	/// and then more letters, the count reaches 11 before the cap drops to 8, so eleven characters
	/// are kept. Characters outside Latin letters, digits and Hangul still count toward the cap.
	/// </summary>
	public void OnChangeEvent()
	{
		var str = Input_NickName.value;
		var cnt = 0;

		iKorCount = 0;
		iEngCount = 0;
		iNumCount = 0;

		foreach (var ch in str)
		{
			if (iKorCount > 0)
				iMaxCount = 8;
			else
				iMaxCount = NICKNAME_MAX_COUNT;

			if (cnt >= iMaxCount)
				break;

			if (ch >= 'a' && ch <= 'z')//ASCII 인 소문자가 유니코드 값으로 a(97) ~ z(122) 인 범위 내에 있는지 확인
				iEngCount++;
			else if (ch >= 'A' && ch <= 'Z')//대문자
				iEngCount++;
			else if ('\uAC00' <= ch && ch <= '\uD7A3')//'\uAC00' - 44032 한글의 시작이 AC00(1100) 이며,'\uD7A3' - 55215 한글의 끝이 D7A3 이다. 하여 AC00 ~ D7A3 값의 범위 내에 있으면 한글이다.
				iKorCount++;
			else if (ch >= '0' && ch <= '9')//숫자
				iNumCount++;

			cnt++;
		}

		int idx = cnt;

		// The input is cut only when the loop stopped early, then written back.
		if (idx < str.Length)
			str = str.Remove(idx);

		Input_NickName.value = str;
	}
}
