/*
 * Runs the summoners battle board: a row of boards that the current summoner walks along, one step
 * at a time. Opening the panel requests the player's character list. ActiveEvent, and a reply
 * whose step differs from the last one shown, rebuild the scene through SetMyCharList. That
 * rebuild covers the reset count, the summoner sprite on the current board, the reward box and
 * arrow effect ahead, the background stage and the scroll position. Tapping the current board
 * either requests a reward (battle field) or moves on when a match partner exists. When the move
 * finishes, either the reward box opens, followed by the reward popup, or the match user popup
 * appears. A pending reward list blocks further board taps until its popup closes.
 */
using System;
using System.Collections.Generic;
using BrivaFen;
using UnityEngine;
using DG.Tweening;

public class UI_SummonersBattle : PanelBase
{
	private const string	PATH_ARROW_POINT		= "Prefab/UI/Lobby/SummonersBattle/Effect/efx_ui_arrow_point";

	[SerializeField] private UILabel _LabelReset = null;
	[SerializeField] private SummonersBattleBG _Background = null;
	[SerializeField] private tk2dSprite[] _arrSprite_BoardAndBridge = null;
	[SerializeField] private BoardMap _boardMap = null;
	[SerializeField] private UIScrollView boardScroll = null;
	[SerializeField] private UI_TooltipGuildEtcBuff _uiGuildBuffTooltip = null;

	private readonly Vector3 _MathPopupPos = new Vector3(0f, 600f, 0f);

	/// <summary>
	/// Summoner sprite on the board; it is rebuilt only when the summoner PID changes.
	/// </summary>
	private Char2DAnimation _PlayerChar = null;

	private ItemBox _RewardBox = null;
	private Sequence _RewardBoxSequence = null;
	private GameObject _BattleBoardEfx = null;
	private Transform _trBattleBoardEfx = null;

	/// <summary>
	/// Board index the character stands on or is moving to; compared against the server step to
	/// decide whether a reply needs a full rebuild.
	/// </summary>
	private byte _MyBoardIndex = 0;

	private SWarMatchUser _warMatchUser = new SWarMatchUser();
	/// <summary>
	/// Rewards from the last reward reply. While non-null, board taps are ignored;
	/// onRewardPopupClosed sets it back to null.
	/// </summary>
	private List<UI_RewardInfo_Popup.SRewardInfo> _recvRewardList = null;

	private bool isPlayerCharJumping {
		get {
			return (_PlayerChar != null && _PlayerChar.isJumping);
		}
	}


    /// <summary>
    /// Process
    /// </summary>
    protected override void Awake()
	{
		base.Awake();

		_boardMap.InitResources(new EventDelegate(this, "OnClickBoard"));

		// 보상 BOX
		_RewardBox = ItemBox.Create(this.cachingGO);

		Transform trParent = _RewardBox.cachingTR;
		_RewardBoxSequence = DOTween.Sequence();

		// Shake rotation and shake position both start at time 0 and last 0.75 s. The sequence
		// waits 3.5 s and loops indefinitely (-1); OnEnable and OnDisable resume and pause it.
		_RewardBoxSequence.Append(trParent.DOShakeRotation(0.75f, 45f, 20, 45f));
		_RewardBoxSequence.Insert(0.0f, trParent.DOShakePosition(0.75f, 2f, 40, 90f, false));
		_RewardBoxSequence.SetDelay(3.5f).SetLoops(-1);
		_RewardBoxSequence.Play();

		// 구름 애니
		CloudAnimation cloud = CloudAnimation.Create(this.cachingTR);
		cloud.SetCloud(5);

		// 갈림길 이펙트 이동
		GameObject goArrowPoint = SR_Global.Resource_Load(PATH_ARROW_POINT) as GameObject;
		// Instantiated without a parent; SetBattleBoardEfx later reparents it onto the target
		// board.
		_BattleBoardEfx = GameObject.Instantiate(goArrowPoint);
		_BattleBoardEfx.SetActive(false);
		_trBattleBoardEfx = _BattleBoardEfx.transform;
	}
	
	protected override void OnDestroy()
	{
		_LabelReset = null;
		_Background = null;
		for(int i = 0 ; i < _arrSprite_BoardAndBridge.Length ; i++) _arrSprite_BoardAndBridge[i] = null;
		_arrSprite_BoardAndBridge = null;
		boardScroll = null;
		_uiGuildBuffTooltip = null;

		_PlayerChar = null;

		if(_RewardBox != null) { GameObject.Destroy(_RewardBox.cachingGO); _RewardBox = null; }
		_RewardBoxSequence = null;
		_BattleBoardEfx = null;
		_trBattleBoardEfx = null;

		Util.ListDeleteAll(_warMatchUser.lstWarMatchChar);

		_recvRewardList = null;

		base.OnDestroy();
	}

	void OnEnable()
	{
		if(_RewardBoxSequence != null)
		{
			_RewardBoxSequence.Play();
		}

	}

	void OnDisable()
	{
		if(_RewardBoxSequence != null)
		{
			_RewardBoxSequence.Pause();
		}
	}


	public override void OpenPanel(bool _bOnReturn = false)
	{
		base.OpenPanel(_bOnReturn);

		_recvRewardList = null;

		NetManager_GS.instance.Send_Req_War_MyCharList();
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();
		_uiGuildBuffTooltip.SetTooltip(Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB.SUMMONERS_BATTLE);

		SetMyCharList();
	}


	public void Recv_Rpy_War_MyCharList()
	{
		// If the server step moved since the last spawn, the whole board is rebuilt; otherwise
		// only the reset count label changes.
		if(_MyBoardIndex != Info_SummonersWar.byMyWarMatch_Step)
		{
			SetMyCharList();
		}
		else
		{
			SetResetCount();
		}
	}

	void SetMyCharList()
	{
		SetResetCount();
		SetPlayerCharSpawn();
		SetRewardBox();
		SetBattleBoardEfx();
		CheckBackground();

		MoveScrollToCenter();
	}

	void SetResetCount()
	{
		Info_Manager.instance.String.SetLabel(_LabelReset, "SummonersWar4+ : " + Info_SummonersWar.byWarResetCnt);
	}

	void SetPlayerCharSpawn()
	{
		_MyBoardIndex = Info_SummonersWar.byMyWarMatch_Step;
		int summonerPid = Info_Manager.instance.Deck.CurrentSummoner.PID;

		// A character from a different summoner is destroyed so a new one can be loaded from the
		// prefab path built from the PID.
		if(_PlayerChar != null && _PlayerChar.iCharPID != summonerPid)
		{
			GameObject.Destroy(_PlayerChar.cachingGO);
			_PlayerChar = null;
		}

		if(_PlayerChar == null)
		{
			string strChar2DPath = string.Format("Prefab/UI/Lobby/SummonersBattle/Char2D_{0}", summonerPid);
			GameObject goChar2D = SR_Global.Resource_Load(strChar2DPath) as GameObject;

			if(goChar2D == null)
			{
				Debug.LogErrorFormat("[{0}] is not Exist Please Check Data", strChar2DPath);
			}
			else
			{
				_PlayerChar = GameObject.Instantiate(goChar2D).GetComponent<Char2DAnimation>();
			}
		}

		if(_PlayerChar != null)
		{
			_PlayerChar.SetPlayerCharSpawn(summonerPid, _boardMap.GetBoard(_MyBoardIndex));
		}
	}

	/// <summary>
	/// On a battle field the move is not made here. The reward request's reply calls
	/// MoveToNextBoard. Other boards move only when a match user UID above zero exists.
	/// </summary>
	void CheckBoard(byte index)
	{
		bool isHavePartner = false;

		if(BoardMap.IsBattleField(index))
		{
			Send_Req_War_Reward();
		}
		else
		{
			isHavePartner = (Info_Manager.instance.SummonersWar.GetMatchUserUID() > 0);
		}

		if(isHavePartner)
		{
			MoveToNextBoard(index);
		}
	}

	/// <summary>
	/// Scrolls so the current board's x position lines up with the view. The clip's local x is then
	/// clamped to the range -1280..0, and clipOffset is set to its negation. For example, a clip x
	/// of 200 is reset to 0.
	/// </summary>
	void MoveScrollToCenter()
	{
		boardScroll.ResetPosition();
		Transform pivot = _boardMap.GetBoard(_MyBoardIndex);
		Transform clip = boardScroll.transform;

		// 보드
		Vector3 targetPos = pivot.position;
		targetPos.Set(targetPos.x, 0, 0);
		boardScroll.MoveAbsolute(targetPos * -1f);

		// 클립
		Vector3 clipPos = clip.localPosition;

		if(clipPos.x > 0f)
		{
			clipPos.Set(0f, 0f, 0f);
			boardScroll.panel.clipOffset = clipPos * -1f;
			clip.localPosition = clipPos;
		}
		else if(clipPos.x < -1280f)
		{
			clipPos.Set(-1280f, 0f, 0f);
			boardScroll.panel.clipOffset = clipPos * -1f;
			clip.localPosition = clipPos;
		}
	}

	void MoveToNextBoard(byte index)
	{
		if(isPlayerCharJumping) return;
		
		// The next board is index + 1; the byte cast wraps 255 to 0.
		_MyBoardIndex = (byte)(index + 1);

		MoveBoardDelegate();
	}

	void MoveBoardDelegate()
	{
		Debug.Log("MovePos: " + _MyBoardIndex);

		if(_PlayerChar != null)
		{
			Transform next = _boardMap.GetBoard(_MyBoardIndex);
			// With a character, the completion callback runs after its jump; without one it runs
			// at once.
			if(next != null) _PlayerChar.MoveAndJumpAnimation(next, MoveCompleteDelegate);
		}
		else
		{
			MoveCompleteDelegate();
		}
	}

	void MoveCompleteDelegate()
	{
		// The callback can arrive after the panel has closed; nothing is updated then.
		if (IsActive() == false) //close 상태로 왔네요.
		{
			return;
		}
		
		_boardMap.BoardJumpAnimation(_MyBoardIndex);
		
		if (_PlayerChar != null)
		{
			_PlayerChar.SetOnBoard(_boardMap.GetBoard(_MyBoardIndex));
		}

		//////////////////////////////////////////////////////
		// 진입
		if(_boardMap.IsComplete(_MyBoardIndex))
		{
			if(_PlayerChar != null)
			{
				_PlayerChar.CompleteAnimation(OpenRewardBoxAni);
			}
			else
			{
				OpenRewardBoxAni();
			}
		}
		else if(BoardMap.IsBattleField(_MyBoardIndex))
		{
			// Two steps make one round, e.g. step 7 gives round 3.
			int nStepRound = Info_SummonersWar.byMyWarMatch_Step >> 1;

			_warMatchUser = Info_Manager.instance.SummonersWar.GetMatchUserData();
			Info_Manager.instance.SummonersWar.SetMatchUserData(_warMatchUser);
		
			UI_PopupManager.instance.Popup_MatchUser.SetPopupWithPos(nStepRound, ref _warMatchUser, false, _MathPopupPos);

			// 프로세스가 끝나고서 상태창을 업로드하도록 한다
			CheckBackground();
		}
		else
		{
			OpenRewardBoxAni();
		}
	}

	void Send_Req_War_Reward()
	{
		NetManager_GS.instance.Send_Req_War_Reward();
	}

	public void Recv_Rpy_War_Reward(List<UI_RewardInfo_Popup.SRewardInfo> rewardList)
	{
		// 보상 GET 성공/실패에 상관없이 무조건 이동
		_recvRewardList = rewardList;
		MoveToNextBoard(_MyBoardIndex);
	}

	/// <summary>
	///보상 상자
	/// </summary>
	void SetRewardBox()
	{
		byte curIndex = Info_SummonersWar.byMyWarMatch_Step;
		// The box always sits on the next even board: step 4 gives 6, step 5 gives 6. It is placed
		// 18 units above that board. The box is hidden when no such board exists.
		byte rewardIndex = ((curIndex & 1) == 0) ? (byte)(curIndex + 2) : (byte)(curIndex + 1);
		Transform trReward = _boardMap.GetBoard(rewardIndex);

		if(trReward != null)
		{
			Vector3 pos = trReward.position;
			_RewardBox.SetParent(trReward, pos.x, pos.y + 18, pos.z);
			_RewardBox.SetClosed(2, 1);
		}
		else
		{
			_RewardBox.SetActive(false);
		}
	}

	void SetBattleBoardEfx()
	{
		byte curIndex = Info_SummonersWar.byMyWarMatch_Step;
		// Mirror of SetRewardBox: the arrow goes on the next odd board, e.g. step 4 gives 5 and
		// step 5 gives 7.
		byte rewardIndex = ((curIndex & 1) == 1) ? (byte)(curIndex + 2) : (byte)(curIndex + 1);
		Transform trReward = _boardMap.GetBoard(rewardIndex);

		if(trReward != null)
		{
			_BattleBoardEfx.SetActive(true);
			_trBattleBoardEfx.parent = trReward;
			_trBattleBoardEfx.localScale = Vector3.one;
			_trBattleBoardEfx.position = trReward.position;
		}
		else
		{
			_BattleBoardEfx.SetActive(false);
		}
	}

	void OpenRewardBoxAni()
	{
		_RewardBox.DoOpen();
		// Invoked by name after 0.5 s so the box opening plays before the popup.
		Invoke("OpenRewardPopup", 0.5f);
	}

	void OpenRewardPopup()
	{
		// The popup appears only when a reward reply has been stored.
		if(_recvRewardList != null)
		{
			UI_PopupManager.instance.Popup_RewardInfo.OpenRewardPopup(_recvRewardList, onRewardPopupClosed);
		}
	}

	void onRewardPopupClosed()
	{
		// Places the box for the new step, then clears the list so board taps work again.
		SetRewardBox();
		_recvRewardList = null;
	}
	
	public void CheckBackground()
	{
		// Each ten steps share one background stage, e.g. step 23 gives stage 2.
		int nStageNum = Info_SummonersWar.byMyWarMatch_Step / 10;
		_Background.ChangeStage(nStageNum);
	}

	public void OnOpenMarket()
	{
		Info_Manager.instance.Market._eCurrMarketType = Info_Market.EMARKET_TYPE.SUMMONERS_WAR;
		PanelManager.instance.OpenPanel(PanelManager.EPANEL.MARKET);
	}

	public void OnReset()
	{
		// With no resets left a toast is shown. Otherwise a confirmation box is shown, and its OK
		// button sends the reset request.
		if(Info_SummonersWar.byWarResetCnt <= 0)
		{
			UI_PopupManager.instance.MSGBOX.OpenToastMsg("Toast76", 0.5f);
		}
		else
		{
			UI_PopupManager.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.OK, Info_Manager.instance.String.GetString("Toast43"), NetManager_GS.instance.Send_Req_War_Reset);
		}
	}

	public void OnClickBoard(GameObject go)
	{
		if(isPlayerCharJumping || _recvRewardList != null) return;
		// isWork시에는 캐릭터 터치 금지

		string index = go.name;
		Debug.LogFormat("UI_SummonersBattle::OnClickBoard => {0}", index);

		byte num;

		// Board objects are named by their index. A failed parse leaves 0, so a non-numeric name
		// matches only at step 0. Taps on any board other than the current step are ignored.
		byte.TryParse(index, out num);
		if(Info_SummonersWar.byMyWarMatch_Step == num)
		{
			CheckBoard(Info_SummonersWar.byMyWarMatch_Step);
		}
	}

	public void OnGuildBuffButtonPressed()
	{
		_uiGuildBuffTooltip.SetActive(true);
	}

	public void OnGuildBuffButtonReleased()
	{
		_uiGuildBuffTooltip.SetActive(false);
	}
}
