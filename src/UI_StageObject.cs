/*
 * One stage entry in the adventure scroll list. InitObjects runs once and creates the UI_StageIcon
 * under this object. SetStageIcon runs on each refresh: it reads the stage's clear record, decides
 * the stars, the hero count and whether the stage is not cleared, cleared or current, and passes
 * these to the icon. A click opens the stage info popup unless the stage is not cleared and the
 * test all-open flag is off.
 */
using UnityEngine;

public class UI_StageObject : cUIScrollListBase
{
    /// <summary>
    /// NOWSTAGE marks the stage that can be played next even though it has no clear record.
    /// </summary>
    private enum ESTAGE_STATE: byte
    {
        NONECLEAR = 0,
        CLEAR = 1,
        NOWSTAGE = 2,
    }

    [SerializeField]
    private MLButtonTag _naviTag;

    private Transform trans_This;
    private UI_StageIcon _uiStageIcon;

    //Class안에서만 사용할 용도입니다...
    private Info_Map.EGAME_MODE_TYPE _eGameMode;
    private int StagePID;
    private int iStageNum;
    private ESTAGE_STATE eThisStageStage;

    private void OnDestroy()
	{
		_naviTag = null;

		trans_This = null;
		_uiStageIcon = null;
	}
    
    //생성 되었을 때 동작해야 하는 함수.
    public void InitObjects(int stageNum, GameObject prefabStageIcon)
    {
		iStageNum = stageNum;

		trans_This = transform;

		//스테이지 UI 오브젝트 생성.
		GameObject instStage = GameObject.Instantiate(prefabStageIcon) as GameObject;
		instStage.name = prefabStageIcon.name;
		_uiStageIcon = instStage.GetComponent<UI_StageIcon>();
		// The tutorial tag, if set, takes over the icon's collider.
		_uiStageIcon.InitObject(trans_This, _naviTag);
	}

    //변경 되었을 때 동작해야 하는 함수.
    public void SetStageIcon(Info_Map.EGAME_MODE_TYPE gameMode, int chapterNum, 
		int stagePID, bool hiddenStage, AsyncTextureLink asyncTexLink)
    {
        _eGameMode = gameMode;

        StagePID = stagePID;

        BrivaFen.SStageState StageState = MonoSingleton<Info_Manager>.instance.Map
			.GetStageClearInfo(stagePID, gameMode);

        // These defaults mean no stars and an empty hero label unless the branches below set them.
        byte byStarCount = 0;
        int iHeroCount = -1;
		bool bStage_On = true;

        eThisStageStage = ESTAGE_STATE.NONECLEAR;

        // A record PID of 0 means the stage has never been cleared in this mode.
        if (StageState.iStage_PID == 0)
        {
            if (trans_This.FindChild("Arrow") == null)
                bStage_On = false;

            //현재 스테이지도 아니라면 버튼 입력 무시.
            if (gameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL)
            {
                // In normal mode, the current stage is the one after the last cleared stage.
                int curStagePID = MonoSingleton<Info_Manager>.instance.Map.GetLastClearStagePID(gameMode);
                int nextStagePID = MonoSingleton<Info_Manager>.instance.Map.GetNextStagePID(gameMode, curStagePID);

                if (stagePID == nextStagePID)
                    eThisStageStage = ESTAGE_STATE.NOWSTAGE;
            }
            else if (gameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
            {
				//일반 스테이지 클리어 0 > 전투 시작 X
                if (MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(stagePID,
                    Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL).iStage_PID != 0)
                {
					//이전 스테이지가 0이아니라면 그 클리어 상황을 체크한다. 전투 시작 X
                    int prevStagePID = MonoSingleton<Info_Manager>.instance.Map.GetPrevStagePID(stagePID, gameMode);

                    if ( ! (prevStagePID != 0 &&
                        MonoSingleton<Info_Manager>.instance.Map.GetStageClearInfo(prevStagePID, gameMode).iStage_PID == 0 ))
                    {
                        eThisStageStage = ESTAGE_STATE.NOWSTAGE;
						iHeroCount = 3; //별도의 요청으로 초기 영웅 수 3명
                    }

                }
            }
        }
        else
        {
            //하드 스테이지라면
            if (gameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC)
                iHeroCount = StageState.byClear_Count;

            byStarCount = StageState.byStar_Count;
            eThisStageStage = ESTAGE_STATE.CLEAR;
        }

		//스테이지 정보 입력
        _uiStageIcon.SetStageData(gameMode, chapterNum, iStageNum, byStarCount, iHeroCount, bStage_On, hiddenStage, OnClickStage);
        // Runs after SetStageData, so this state, taken from eThisStageStage, is what stays on the
        // icon's tint and collider.
        _uiStageIcon.SetState(! (eThisStageStage == ESTAGE_STATE.NONECLEAR));
    }

    public void SetState(bool bStageStateOn)
    {
		_uiStageIcon.SetState(bStageStateOn);
    }

	public void SetCurrentStageEfx(bool bOn)
	{
		_uiStageIcon.SetCurrentStageEfx(bOn);
	}

    public int GetStagePID()
    {
        return StagePID;
    }

    private void OnClick()
	{
		// The stage action runs first, then the icon plays its tutorial button sound if it has
		// one.
		OnClickStage();

		if (_uiStageIcon != null)
			_uiStageIcon.NotifyNaviTabClicked();
	}

    private void OnClickStage()
    {
        // Not-cleared stages ignore clicks unless the test all-open flag is set. Cleared and
        // current stages always open.
        if ( ! MonoSingleton<Info_Manager>.instance.Test.bStage_All_Open
            && eThisStageStage == ESTAGE_STATE.NONECLEAR)
        {
            return;
        }

        //지금 이 시점에 현재 보고있는 챕터의 Index를 진행 중인 챕터로 갱신한다.
        UI_Adventure_Manager.SaveCurrentChapterIndex();

        //Popup을 생성하여 출력
        MonoSingleton<UI_PopupManager>.instance.Popup_StageInfo
			.OpenStageInfoPopup(StagePID, _eGameMode);
    }
}
