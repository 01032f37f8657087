/*
 * Ends a battle. Send_GameResult sends the outcome to the game server according to the game mode,
 * and the Recv_Rpy replies fill the result panel and open it after a delay, or return to the lobby
 * when there is no panel or the player gave up. The panel comes from a static creator that
 * OnLoadStageObject must set up before this singleton's Awake, which builds the panel once and
 * discards the creator. Dead characters are collected per team for damage ranking and for the raid
 * damage total.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultManager : MonoSingleton<ResultManager>
{
	/// <summary>
	/// Reassigned by OpenResultPop before each use: 0 after a win, 3 seconds otherwise.
	/// </summary>
	float ResultPanelOpenDelayTime = 3.0f;

	private Panel_Result _panelResult = null;

	private List<Char> _lstMyTeamChar = new List<Char>();
	private List<Char> _lstEnemyChar = new List<Char>();


	/// <summary>
	/// Lives only between OnLoadStageObject and Awake or OnDestroy, so each creator builds at most
	/// one panel.
	/// </summary>
	private static Panel_ResultCreator s_panelCreator = null;
	public static void OnLoadStageObject()
	{
		s_panelCreator = Panel_ResultCreator.Create();
	}

	public override void Init()
	{
		Debug.LogWarning(MonoSingleton<ResultManager>.instance.ToString() + ": Init()");
	}
    protected override void Awake()
    {
        base.Awake();

		GameObject gameobject = this.cachingGO;
		// Relies on OnLoadStageObject having run first. The creator is cleaned up and cleared
		// right after this one use.
		_panelResult = s_panelCreator.CreateResultPanel( gameobject );
		s_panelCreator.CleanUp();
		s_panelCreator = null;
    }

    protected override void OnDestroy()
    {
		// Cleans up a creator that Awake did not consume.
		if ( s_panelCreator != null )
		{
			s_panelCreator.CleanUp();
			s_panelCreator = null;
		}
		_panelResult = null;

		if (_lstMyTeamChar != null)
		{
			_lstMyTeamChar.Clear();
			_lstMyTeamChar = null;
		}

		if (_lstEnemyChar != null)
		{
			_lstEnemyChar.Clear();
			_lstEnemyChar = null;
		}

		base.OnDestroy();
    }

	public void CalcStarCount( int stagePID )
	{
		if ( _panelResult != null )
			_panelResult.CalcStarCount( stagePID );
	}

	public byte GetStarCount()
	{
		if ( _panelResult != null )
			return _panelResult.GetStarCount();
		return 0;
	}

	void OpenResultPop()
	{
		// An active in-game event queue is dropped and navigation is forced off; otherwise the
		// AT_RESULT event is raised and played.
		if(MonoSingleton<EventSysManager>.instance.inGameEvent.IsHaveActiveQueue())
		{
			MonoSingleton<EventSysManager>.instance.inGameEvent.ClearQueue();
			MonoSingleton<EventSysManager>.instance.ForcedOffNavi();
		}
		else
		{
			MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)Info_NavigationData.ECONDITION_INGAME_TYPE.AT_RESULT, null);
			MonoSingleton<EventSysManager>.instance.inGameEvent.PlayEvent();
		}

		if(MonoSingleton<StageManager>.instance.bBattleWin)
			ResultPanelOpenDelayTime = 0.0f;
		else ResultPanelOpenDelayTime = 3.0f;

		// Invoke goes by method name, so renaming InvokeOpenResultPop would silently stop the
		// panel from opening.
		Invoke("InvokeOpenResultPop", ResultPanelOpenDelayTime);
	}
	private void InvokeOpenResultPop()
	{	
		// Without a panel the result cannot be shown, so the game goes straight back to the lobby.
		if (_panelResult != null)
			_panelResult.Open();
		else ChangeSceneToLobby();
	}

	public void EscCloseEvent()
	{
		if (_panelResult != null)
			_panelResult.EscCloseEvent();
	}

	public void Add_Character_DamageInfo( Char deadChar )
	{
		if ( deadChar.IsPlayerOriginalTag() )
			addToCharDamageList(_lstMyTeamChar, deadChar);
		else
			addToCharDamageList(_lstEnemyChar, deadChar);
	}
	private void addToCharDamageList( List<Char> lstChar, Char deadChar )
	{
		// Reference equality keeps each character once, however often it is reported dead.
		int idx = lstChar.FindIndex((Char obj)=> obj == deadChar );
		if( idx < 0)
			lstChar.Add( deadChar );
	}

	public void Sort_Character_DamageInfo()
	{
		sortCharDamageList(_lstMyTeamChar);
		sortCharDamageList(_lstEnemyChar);
	}
	private void sortCharDamageList( List<Char> lstChar )
	{
		// Sorts by TotalAttackDamage descending, with ties broken by Info.PID ascending. Damages
		// 800, 500 (PID 3) and 500 (PID 7) end in that order.
		lstChar.Sort( (a, b)=>{
				if(a.TotalAttackDamage > b.TotalAttackDamage )	
					return -1;
				else if(a.TotalAttackDamage < b.TotalAttackDamage )	
					return 1;
				else
				{
					if(a.Info.PID < b.Info.PID )
						return -1;
					else if(a.Info.PID > b.Info.PID )
						return 1;
					else return 0;
				}
			} );
	}

	/// <summary>
	/// Returns the live list, not a copy. OnDestroy clears it and sets the field to null.
	/// </summary>
	public List<Char> GetMyTeamCharDamageList()
	{
		return _lstMyTeamChar;
	}

	public List<Char> GetEnemyCharDamageList()
	{
		return _lstEnemyChar;
	}


	public void Send_TutorialEnd()
	{
		MonoSingleton<StageManager> .instance.NotifyInGameFinished();
		MonoSingleton<CharManager> .instance.NotifyInGameFinished();
		MonoSingleton<Info_Manager> .instance.OnInGameTutorialFinished();

		Debug.Log("TutorialEnd Send_Req_Login");
		BrivaFen.NetManager_GS.instance.Send_Req_Login( );
	}
	public void Send_GameResultGiveUp( Info_Map.EINGAME_TO_LOBBY_TYPE retType )
	{
		// A give-up sends the result and goes to the lobby at once, without waiting for a reply.
		Send_GameResult( Def.EGAME_MODE_RESULT.GIVEUP );
		MonoSingleton<Info_Manager> .instance.Map.SetInGameToLobbyType( retType );
		
		ChangeSceneToLobby();
	}

	public void Send_GameResult( Def.EGAME_MODE_RESULT result_Type )
	{
		HudMgr.SetShow(false);

		//튜토리얼 완료하면 챕터 1스테이지 시작버튼을 누를 수 있게 한다.
		if( Info_NavigationData.IsTutorialStage )
		{
			// Tutorial stages skip the server result. The panel opens if there is one; otherwise
			// the tutorial end path notifies the managers and requests a fresh login.
			if( _panelResult != null )
				OpenResultPop();
			else Send_TutorialEnd();
			return;
		}

		Info_Map.EGAME_MODE_TYPE gameMode = MonoSingleton<Info_Manager> .instance.Map.GetLastGameMode();

        switch( gameMode )
        {
        case Info_Map.EGAME_MODE_TYPE.ARENA:
            Send_Req_Arena_Finish( result_Type );
            break;

		case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH:
			Send_Req_FriendMatch_Finish( result_Type );
			break;

		case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
			Send_Req_War_Finish( result_Type );
			break;

		case Info_Map.EGAME_MODE_TYPE.RAID:
			Send_Req_Raid_Finish();
			break;

		default:
			Send_Req_Game_Finish( result_Type, gameMode );
			break;
		}

		// Runs after the mode-specific sender has read the damage check list.
		MonoSingleton<CharManager> .instance.Clear_Damage_CheckList();
	}

	private bool getInGameCheckValue( Def.EGAME_MODE_RESULT result_Type, out List<BrivaFen.TInGame_CheckValue> lstInGameCheckValue )
	{
		bool bGiveUp = false;
		if( result_Type == Def.EGAME_MODE_RESULT.GIVEUP )
		{
			// A give-up reports an empty check list and returns true, so callers build give-up
			// character states.
			lstInGameCheckValue = new List<BrivaFen.TInGame_CheckValue>();
			bGiveUp = true;
		}
		else lstInGameCheckValue = MonoSingleton<CharManager> .instance.Get_Damage_CheckList();

		return bGiveUp;
	}

	private void Send_Req_Arena_Finish( Def.EGAME_MODE_RESULT result_Type )
	{
		List<BrivaFen.TInGame_CheckValue> lstInGameCheckValue;
		getInGameCheckValue(result_Type, out lstInGameCheckValue );

		BrivaFen.NetManager_GS.instance.Send_Req_Arena_Finish( result_Type, MonoSingleton<Info_Manager> .instance.Card.MatchUserUID, lstInGameCheckValue );
	}

	private void Send_Req_FriendMatch_Finish( Def.EGAME_MODE_RESULT result_Type )
	{
		// Friend matches send nothing to the server; the result is applied locally as if the
		// default reply had arrived.
		Recv_Rpy_Game_Default(result_Type);
	}

	private void Send_Req_War_Finish( Def.EGAME_MODE_RESULT result_Type )
	{
        long match_UID = MonoSingleton<Info_Manager> .instance.SummonersWar.GetMatchUserUID();

        List<BrivaFen.TInGame_CheckValue> lstInGameCheckValue;
        bool bGiveUp = getInGameCheckValue(result_Type, out lstInGameCheckValue );

		List<BrivaFen.SChar_State> lstPlayerState = MonoSingleton<CharManager> .instance.SetRetPlayerState(bGiveUp);
		List<BrivaFen.SMatchChar_State> lstMatchUserState = MonoSingleton<CharManager> .instance.SetRetMatchUserState(bGiveUp);

        BrivaFen.NetManager_GS.instance.Send_Req_War_Finish(result_Type, match_UID, lstPlayerState, lstMatchUserState, lstInGameCheckValue );
	}

	private void Send_Req_Raid_Finish()
	{
		var GetCurrentStageID = MonoSingleton<StageManager>.instance.GetCurrentStageID();

		int dmg_total = 0;
		// Only own-team characters recorded through Add_Character_DamageInfo count. For example,
		// damages of 1200 and 800 send 2000.
		foreach( Char deadChar in _lstMyTeamChar )
			dmg_total += deadChar.TotalAttackDamage;

        BrivaFen.NetManager_GS.instance.Send_Req_Raid_Finish( GetCurrentStageID, dmg_total );
	}
	
	
	private void Send_Req_Game_Finish( Def.EGAME_MODE_RESULT result_Type, Info_Map.EGAME_MODE_TYPE gameMode )
	{
        byte deckType = MonoSingleton<Info_Manager>.instance.Deck.GetNowDeckType();
        int chapter_stage_pid = MonoSingleton<StageManager>.instance.GetCurrentStageID();
		List<BrivaFen.TQuestClientAct>	lstAct = MonoSingleton<Info_Manager> .instance.Statistics.GetCountResult();

		List<BrivaFen.TInGame_CheckValue> lstInGameCheckValue;
		getInGameCheckValue(result_Type, out lstInGameCheckValue );

        // Only SUCCESS reports stars, gold and reward items. Every other result goes as a failure,
        // with the result code sent as a byte.
        if (result_Type == Def.EGAME_MODE_RESULT.SUCCESS)
        {
			int reward_gold = MonoSingleton<StageManager> .instance.Get_CurrentStageRewardGold();
            byte nStarCount = GetStarCount();
            // Without a result panel there are no reward items to report.
            List<BrivaFen.SReward_Item> lst = ( _panelResult != null ) ? _panelResult.GetRewardItemList() : new List<BrivaFen.SReward_Item>();

			BrivaFen.NetManager_GS.instance.Send_Req_Game_Success( deckType, chapter_stage_pid, (byte)gameMode, nStarCount, reward_gold, lst, lstAct, lstInGameCheckValue );
        }
        else
        {
			BrivaFen.NetManager_GS.instance.Send_Req_Game_Failure( deckType, (byte)result_Type, (byte)gameMode, chapter_stage_pid, lstAct, lstInGameCheckValue );
        }
	}

	public void Recv_Rpy_Game_Success( bool bGameModeIsCampaignNormal, bool bFirstClearIfGameModeIsCampainNormal, 
                                        int iStage_PID, int iRewardCardAllExp, int iRewardUserExp, int iRewardGold)
	{
		// With no panel, the success reply changes nothing here.
		if ( _panelResult != null )
		{
			_panelResult.Recv_Rpy_Game_Success( bGameModeIsCampaignNormal, bFirstClearIfGameModeIsCampainNormal, iStage_PID, iRewardCardAllExp, iRewardUserExp, iRewardGold);
			OpenResultPop();
		}
	}

	public void Recv_Rpy_Game_Failure( Def.EGAME_MODE_RESULT resultType )
	{
		// A reply code at or beyond the enum's member count is treated as undefined and, like a
		// give-up, returns to the lobby. This check relies on the members being numbered from 0
		// without gaps.
		bool bNotDefineType = ( resultType >= (Def.EGAME_MODE_RESULT)System.Enum.GetValues(typeof(Def.EGAME_MODE_RESULT)).Length );
		if( resultType == Def.EGAME_MODE_RESULT.GIVEUP || bNotDefineType )
			ChangeSceneToLobby();
		else if ( _panelResult != null )
		{
			_panelResult.Recv_Rpy_Game_Failure(resultType);
			OpenResultPop();
		}
	}

	public void Recv_Rpy_Game_Default( Def.EGAME_MODE_RESULT resultType )
	{
		// Time-over shows a message box instead of the result panel.
		if( resultType == Def.EGAME_MODE_RESULT.GIVEUP )
			ChangeSceneToLobby();
		else if(resultType == Def.EGAME_MODE_RESULT.TIMEOVER)
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg129");
		else if ( _panelResult != null )
		{
			_panelResult.Recv_Rpy_Game_Default(resultType);
			OpenResultPop();
		}
	}

	public void Recv_Rpy_Arena_Finish( Def.EGAME_MODE_RESULT resultType, BrivaFen.Rpy_Arena_Finish rpy )
	{
		if( resultType == Def.EGAME_MODE_RESULT.GIVEUP )
			ChangeSceneToLobby();
		else if(resultType == Def.EGAME_MODE_RESULT.TIMEOVER)
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenSimpleBoxMsg( UI_MsgBoxManager.EBOX_TYPE.BOX, "NetworkMsg129");
		else if( _panelResult != null )
		{
			_panelResult.Recv_Rpy_Arena_Finish( resultType, rpy);
			OpenResultPop();
		}
	}

	public void Recv_Rpy_Raid_Finish( BrivaFen.Rpy_Raid_Finish rpy )
	{
		if ( _panelResult != null )
		{
			_panelResult.Recv_Rpy_Raid_Finish( rpy );
			OpenResultPop();
		}
		else ChangeSceneToLobby();
	}


	public void ChangeSceneToLobby()
	{
		// Each manager is told the battle ended before the scene changes, and the user cost is set
		// from the current cost along the way.
		MonoSingleton<UI_InGameUI_Manager> .instance.NotifyInGameFinished();
		MonoSingleton<StageManager> .instance.NotifyInGameFinished();
		MonoSingleton<CharManager> .instance.NotifyInGameFinished();

		MonoSingleton<Info_Manager> .instance.NotifyInGameFinished();
		Info_User.User_Cost = Info_User.Current_Cost;
		MonoSingleton<SR_SceneManager> .instance.ChangeSceneToLobby();
	}

}
