/*
 * Shows the adventure (campaign) map panel for normal and heroic campaign modes, with one chapter
 * page per unlocked chapter laid side by side and scrolled horizontally. Static entry points
 * forward to the single live instance, which is registered in Awake and cleared in OnDestroy, so
 * they do nothing while the panel does not exist. Entering a mode goes through onSetAdventure and
 * applyGameMode: they reload the last cleared chapter per mode, create the missing chapter
 * objects, rebuild the page dots and pick the current chapter. updateChapterInfo then positions
 * the map, refreshes only the current chapter and updates the labels, buttons and reward view. An
 * arrow mark is attached to one stage icon, chosen by getArrowStagePID from the saved appear-place
 * target or the next playable stage.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 모험 패널.
/// 일반 모험과 용사 모험에 대한 정보를 띄워줌.
/// </summary>
public class UI_Adventure_Manager : PanelBase
{
    //메인 스테이지 화면 이동
    const int c_iChapterWidth = 1170; //게임 해상도에서 한 Chapter가 넓이.

    /// <summary>
    /// Created or fetched in InitObjects and passed to every chapter and stage refresh, so all
    /// stage textures load through one linker that InitData can unload at once.
    /// </summary>
    AsyncTextureLink _asyncTextureLinker = null;
    public AsyncTextureLink asyncTextureLinker { get { return _asyncTextureLinker; } }

    [SerializeField] UI_ChapterReward_Popup mChapterRewardPopup;
    public UI_ChapterReward_Popup ChapterRewardPopup { get { return mChapterRewardPopup; } }

    [SerializeField] UI_ChapterReward mChapterReward;

    /// <summary>
    /// Parent of all chapter pages; moving it by multiples of c_iChapterWidth brings a chapter into
    /// view.
    /// </summary>
    Transform trans_Map;
    UIPanel Panel_Map;
    SpringPanel Spring_Map;

    UILabel Label_Chapter;

    SArrow_Obejct sArrowMarks;

    GameObject gNormalFrame;
    GameObject gHeroFrame;
    UISprite Sprite_NormalButton;
    UISprite Sprite_HeroButton;

    PageDot_Object sPageDots;

    GameObject gButton_Left;
    GameObject gButton_Right;

    GameObject _prefabStageIcon = null;

    /// <summary>
    /// Chapter pages keyed by zero-based chapter index, created lazily and destroyed in InitData
    /// whenever the panel is deactivated.
    /// </summary>
    Dictionary<int, UI_ChapterObject> _dicChapterObject = new Dictionary<int, UI_ChapterObject>();

    /// <summary>
    /// Pointer positions in screen pixels, captured at drag start and end to decide swipe
    /// direction.
    /// </summary>
    Vector3 vec_DragStartPoint;
    Vector3 vec_DragOutPoint;

    /// <summary>
    /// Cached last cleared chapter index for each campaign mode, refreshed on every onSetAdventure.
    /// </summary>
    LastClearChapter _lastClearChapter = new LastClearChapter();
    /// <summary>
    /// Starts at END so the first setCurrentMode with any real mode counts as a change.
    /// </summary>
    Info_Map.EGAME_MODE_TYPE _eCurrentGameMode = Info_Map.EGAME_MODE_TYPE.END;

    int _iPrevChapterIndex = -1;
    int _iCurrChapterIndex = -1;
    /// <summary>
    /// Highest unlocked chapter index in the current mode; -1 means not yet read, which forces
    /// isDiffChapter to true in applyGameMode and lets the current chapter be chosen there.
    /// </summary>
    int _iLastClearChapterIndex = -1;

    /// <summary>
    /// The only instance the static methods can reach; null before Awake and after OnDestroy.
    /// </summary>
    static UI_Adventure_Manager s_This = null;

    protected override void Awake()
    {
        // Registered before base.Awake and InitObjects run, so static calls made during
        // initialisation already find this instance.
        s_This = this;
        base.Awake();
        InitObjects();
    }

    protected override void OnDestroy()
    {
        s_This = null;
        RemoveObjects();
        base.OnDestroy();
    }

    //public=================================================================================
    public static bool SetAppearPlace(Info_Map.EGAME_MODE_TYPE eGameMode,
                                        bool bStageCleared,
                                        int iItemPID, // == 신화의 주괴 PID
                                        int iStagePID,
                                        int iNeedQty = 0,  // == 신화의 주괴 갯수
                                        Info_Map.eAPPEARPLACE placeType = Info_Map.eAPPEARPLACE.NOT)
    {
        // Returns true only for a campaign mode whose stage is cleared; callers use it to decide
        // whether to open the panel.
        bool bMove = false;
        if (Info_Map.Check_CampaignMode(eGameMode))
        {
            if (bStageCleared == false)
            {
                // Uncleared stage: the toast is shown and nothing is stored, so the result stays
                // false.
                MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast14");
            }
            else
            {
                if (placeType == Info_Map.eAPPEARPLACE.NOT) //방문할 곳이 신화의 주괴나 소환진과 연관이 있을 경우
                {
                    // Without an explicit type, normal mode maps to ARTEFACT and any other
                    // campaign mode to SUMMONSTONE; getArrowStagePID maps them back to modes the
                    // same way.
                    placeType = eGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL ? Info_Map.eAPPEARPLACE.ARTEFACT
                                                                                        : Info_Map.eAPPEARPLACE.SUMMONSTONE;
                }

                // Stored on the shared map info rather than on this panel, so it survives until
                // the panel reads it in getArrowStagePID.
                MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.SetAppearPlace(placeType, iItemPID, iStagePID, iNeedQty);
                bMove = true;
            }
        }
        return bMove;
    }
    public static void MoveToAppearPlace(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        // The panel is opened first; SetAdventure is a no-op while no instance is registered.
        MonoSingleton<PanelManager>.instance.OpenPanel(PanelManager.EPANEL.ADVENTURE_ENTER);
        UI_Adventure_Manager.SetAdventure(eGameMode);
    }
    public static void SetAndMoveAppearPlace(Info_Map.EGAME_MODE_TYPE eGameMode,
                                            bool bStageCleared,
                                            int iItemPID,
                                            int iStagePID,
                                            int iNeedQty = 0,
                                            Info_Map.eAPPEARPLACE placeType = Info_Map.eAPPEARPLACE.NOT)
    {
        // Moves only when the target was accepted, so an uncleared stage shows the toast and
        // leaves the current screen in place.
        if (SetAppearPlace(eGameMode, bStageCleared, iItemPID, iStagePID, iNeedQty, placeType))
        {
            MoveToAppearPlace(eGameMode);
        }
    }

    public static void SetAdventure(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        // Each static forwarder silently drops the call when the panel is not alive.
        if (s_This != null)
        {
            s_This.setAdventure(eGameMode);
        }
    }
    public static void SetAdventureLastGameMode(bool bOpenChapterReward = false)
    {
        if (s_This != null)
        {
            s_This.setAdventureLastStage(bOpenChapterReward);
        }
    }
    public static void SetAdventureNextStage()
    {
        if (s_This != null)
        {
            s_This.setAdventureNextStage();
        }
    }
    public static void SaveCurrentChapterIndex()
    {
        if (s_This != null)
        {
            s_This.saveChapterIndex();
        }
    }
    public static void Recv_Rpy_VIP_ResetHeroTry(Info_Map.EGAME_MODE_TYPE gameMode, int iStage_PID)
    {
        if (s_This != null)
        {
            s_This.updateStageInfo(gameMode, iStage_PID);
        }
    }

    /// <summary>
    /// 패널이 On/Off 될 때 호출되는 콜백입니다. (패널이 Open 할 때도 호출되지만, 상속받은 클래스에서 OnClosePanel 을 구현하면 Close 시에만 불림)
    /// </summary>
    public override void OpenPanel(bool _bOnReturn = false)
    {
        // Refresh re-applies the current mode only when returning to the panel; a fresh open
        // relies on one of the SetAdventure entry points instead.
        base.OpenPanel(_bOnReturn);
        // 앱 실행 중 LoadScene 이 되거나 했을 경우 이리루 옵니다. 갱신.
        if (_bOnReturn)
        {
            Refresh();
        }
    }

    public override void ESCCloseEvent()
    {
        // Escape closes the reward popup first and only closes the panel when no popup is showing.
        if (ChapterRewardPopup.activeSelf)
        {
            ChapterRewardPopup.CloseChapterRewardPopup();
        }
        else
        {
            base.ESCCloseEvent();
        }
    }

    protected override void CloseEvent()
    {
    }

    ///Active Bool, False = Release
    public override void SetActive(bool bActive)
    {
        // Deactivation tears down chapter pages and textures; they are rebuilt the next time a
        // mode is applied.
        if (bActive == false)
        {
            InitData();
        }
        base.SetActive(bActive);
    }

    public void InitData()
    {
        // The arrow is moved back under the map before the chapter pages are destroyed; otherwise,
        // being parented under a stage icon, it would be destroyed with them.
        sArrowMarks.OnClosePanel();

        // 모든 Chapter Objectdp 삭제
        var iter = _dicChapterObject.GetEnumerator();
        while (iter.MoveNext())
        {
            // Iterates the dictionary directly and clears it afterwards, since removing entries
            // while enumerating would throw.
            Destroy(iter.Current.Value.cachingGO);
        }
        _dicChapterObject.Clear();

        // 텍스쳐 링크 모두 언로드
        if (_asyncTextureLinker != null)
            _asyncTextureLinker.UnloadAllTextures();
    }

    public override void Refresh()
    {
        // Re-applies the stored mode with the current chapter index kept, so the view returns to
        // the same page.
        onSetAdventure(_eCurrentGameMode);
    }

    //private=================================================================================
    void InitObjects()
    {
        GameObject goRoot = cachingGO;
        Transform trRoot = cachingTR;

        // Looked up by child name, so the prefab must keep these exact names; a missing child
        // throws here.
        trans_Map = trRoot.FindChild("Map");
        Panel_Map = trans_Map.GetComponent<UIPanel>();
        Spring_Map = trans_Map.GetComponent<SpringPanel>();
        // Reuses an existing AsyncTextureLink on the root if present, otherwise adds one.
        _asyncTextureLinker = goRoot.GetComponent<AsyncTextureLink>();
        if (_asyncTextureLinker == null)
            _asyncTextureLinker = goRoot.AddComponent<AsyncTextureLink>();

        Transform trStageInfo = trRoot.FindChild("Stage_Info");
        Label_Chapter = trStageInfo.FindChild("Label_Chapter").GetComponent<UILabel>();
        gNormalFrame = trStageInfo.FindChild("NormalFrame").gameObject;
        gHeroFrame = trStageInfo.FindChild("HeroFrame").gameObject;
        Sprite_NormalButton = trStageInfo.FindChild("Button_Normal/CheckMark").GetComponent<UISprite>();
        Sprite_HeroButton = trStageInfo.FindChild("Button_Hero/CheckMark").GetComponent<UISprite>();
        gButton_Left = trStageInfo.FindChild("Button_Left").gameObject;
        gButton_Right = trStageInfo.FindChild("Button_Right").gameObject;

        // Both helpers are structs held in fields, so these calls change the field copies in
        // place.
        sArrowMarks.InitObjects(trans_Map);
        sPageDots.InitObjects(trStageInfo.FindChild("CurrentPosition"));

        // One stage icon prefab shared by every chapter page through InitObjects.
        _prefabStageIcon = SR_Global.Resource_Load("Prefab/UI/Lobby/Chapter/Stage_Icon") as GameObject;
    }
    void RemoveObjects()
    {
        trans_Map = null;
        Panel_Map = null;
        Spring_Map = null;
        _asyncTextureLinker = null;

        Label_Chapter = null;
        gNormalFrame = null;
        gHeroFrame = null;
        Sprite_NormalButton = null;
        Sprite_HeroButton = null;

        gButton_Left = null;
        gButton_Right = null;

        sArrowMarks.RemoveObjects();
        sPageDots.RemoveObjects();

        _prefabStageIcon = null;

        mChapterReward = null;
        mChapterRewardPopup = null;

        // Unlike InitData, this path does not reparent the arrow first; it runs during OnDestroy.
        Util.DicDeleteAllToKeyInt(_dicChapterObject);
    }

    // TopBar 챕터 네임
    void setChapterName()
    {
        // Builds "<Stage1 text><chapter number> - <text for key Stage{index+2}>"; for chapter
        // index 0 that reads keys Stage1 and Stage2 with number 1 between them.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Stage1"));
        sb.Append((_iCurrChapterIndex + 1).ToString());
        sb.Append(" - ");
        sb.Append(MonoSingleton<Info_Manager>.instance.String.GetString(string.Format("Stage{0}", _iCurrChapterIndex + 2)));

        Label_Chapter.text = sb.ToString();
    }

    // 챕터 이동 버튼
    void setMoveButtonState()
    {
        // Left is available on every chapter after the first.
        gButton_Left.SetActive(_iCurrChapterIndex > 0);
        //일반이나 용사모험 챕터 마지막에 도달해 있습니다.
        if( _iCurrChapterIndex == _iLastClearChapterIndex )
        {
            //모든 스테이지 클리어했을 때 버튼 on/off체크
            gButton_Right.SetActive( MonoSingleton<Info_Manager>.instance.Map.IsClearCurrentChapter(_eCurrentGameMode, _iCurrChapterIndex) && _iCurrChapterIndex != 11 );
        }
        else
        {
            // Below the last unlocked chapter, right is always shown; above it (not normally
            // reached), hidden.
            gButton_Right.SetActive(_iCurrChapterIndex < _iLastClearChapterIndex);
        }
    }

    // 들어가야할 곳.
    void RefrshArrowMark()
    {
        // Recomputes the target stage because the arrow is only placed if its stage icon lives in
        // a created chapter page.
        bool bShowArrowMark = false;
        int iArrowStagePID = getArrowStagePID(out bShowArrowMark);
        // -1 tells setArrowMarks to hide the arrow.
        setArrowMarks(bShowArrowMark ? iArrowStagePID : -1);
    }

    /// <summary>
    /// [E]-> [F]-> [S]Button
    /// </summary>
    void setArrowMarks(int iArrowStagePID)
    {
        //해당 스테이지가 없을 경우
        if(iArrowStagePID == -1)
        {
            sArrowMarks.SetActive(false);
            return;
        }

        // Searches every created chapter page, not only the current one, and stops at the first
        // page containing the stage.
        var iter = _dicChapterObject.GetEnumerator();
        while (iter.MoveNext())
        {
            KeyValuePair<int, UI_ChapterObject> curr = iter.Current;

            UI_StageObject uso = curr.Value.FindStateObject(iArrowStagePID);
            if (uso != null)
            {
                // Reparents the arrow under the icon so it scrolls with that chapter page; the
                // true flag picks the higher offset.
                sArrowMarks.SetHeirarchy(uso.transform, true);
                uso.SetState(true);
                // 녹색으로 떠 있는 화살표가 보이는 스테이지엔 이펙트를 켜줌.
                uso.SetCurrentStageEfx(true);
                break;
            }
        }
    }

    void setModeFrame()
    {
        // Only the two campaign modes change the frame; any other value leaves the previous state
        // as it is.
        switch (_eCurrentGameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
                Sprite_NormalButton.enabled = true;
                Sprite_HeroButton.enabled = false;
                gNormalFrame.SetActive(true);
                gHeroFrame.SetActive(false);
                break;
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                Sprite_NormalButton.enabled = false;
                Sprite_HeroButton.enabled = true;
                gNormalFrame.SetActive(false);
                gHeroFrame.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// PageDot 마크 생성
    /// </summary>
    void initPageDotMarks(bool bNeedToAdjustPos)
    {
        //현재 게임 모드 안에서 해금되어 있는 챕터 수
        sPageDots.RefreshDotMarks(_iLastClearChapterIndex + 1, bNeedToAdjustPos);
    }

    /// <summary>
    /// Lights exactly the dot whose index equals the current chapter.
    /// </summary>
    void setPageDotMark()
    {
        sPageDots.SetEnableDotMark(_iCurrChapterIndex);
    }
    //UI
    public void OnClickModeNormal()
    {
        // Sends an analytics activity before switching; switching to the mode already shown does
        // nothing further.
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneNormalMode);
        setCurrentMode(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
    }
    public void OnClickModeHeroic()
    {
        // A true result means the level is too low; the toast has already been shown and the mode
        // stays unchanged.
        bool bIsTouchBlock = MonoSingleton<UI_PopupManager>.instance.CheckLevelLimitAndOpenToastMsg(Info_Game.ECONTENTS_NEEDLEVEL.MODE_CAMPAIGN_HEROIC);
        if (bIsTouchBlock == false)
        {
            MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.SceneHeroMode);
            setCurrentMode(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
        }
    }

    public void OnClickMoveLeft()
    {
        onMovePanelLeft();
    }
    public void OnClickMoveRight()
    {
        onMovePanelRight();
    }

    public void OnDragStagePanel()
    {
        // Only the start position is recorded; the move decision waits for OffDragStagePanel.
        vec_DragStartPoint = Input.mousePosition;
    }

    public void OffDragStagePanel()
    {
        vec_DragOutPoint = Input.mousePosition;
        // Horizontal distance only; a swipe must exceed 50 pixels to count, e.g. start 300 end 380
        // moves left, end 330 does nothing.
        float dist = System.Math.Abs(vec_DragOutPoint.x - vec_DragStartPoint.x);

        // Pointer moving right brings the previous chapter in, the usual page-swipe direction.
        if (vec_DragOutPoint.x > vec_DragStartPoint.x && dist > 50)
        {
            onMovePanelLeft();
        }
        else if (vec_DragOutPoint.x < vec_DragStartPoint.x && dist > 50)
        {
            // Leftward swipes obey the right button's visibility, so they cannot pass a chapter
            // the button would block.
            if (gButton_Right.activeSelf == false)
                return;

            onMovePanelRight();
        }
    }

    void onMovePanelLeft()
    {
        // 첫 페이지는 더 이상 왼쪽으로 갈 수 없습니다.
        if (_iCurrChapterIndex <= 0)
            return;

        // The index changes before onMovePanel, which reads it for layout and the spring target.
        _iPrevChapterIndex = _iCurrChapterIndex;
        _iCurrChapterIndex--;

        onMovePanel();
    }

    void onMovePanelRight()
    {
        //플레이어가 클리어한 마지막 챕터일 경우 레벨체크
        if (_iCurrChapterIndex >= _iLastClearChapterIndex)
        {
            int iNextChapterRequireLevel = MonoSingleton<Info_Manager>.instance.Map.GetNextChapterRequireLevel(_eCurrentGameMode);
            if (iNextChapterRequireLevel > MonoSingleton<Info_Manager>.instance.User.sUser.NowLevel)
            {
                // A -1 result is logged as the final chapter instead of shown as a level toast.
                if (iNextChapterRequireLevel == -1) // -1 : 마지막 챕터. 막혀 있다는건 아직 모험이 끝나지 않은 경우임.
                {
                    Debug.LogWarning("UI_Adventure_Manager Warning : This chapter is final chapter.");
                }else
                {
                    MonoSingleton<UI_PopupManager>.instance.OpenLevelLimitToastMsg(iNextChapterRequireLevel);
                }
                return;
            }
        }

        // Once past the gate, the index can become one above _iLastClearChapterIndex;
        // refreshChapterObject then creates that page on demand.
        _iPrevChapterIndex = _iCurrChapterIndex;
        _iCurrChapterIndex++;

        onMovePanel();
    }

    void onMovePanel()
    {
        // updateChapterInfo snaps the map to the new chapter at once, then the spring below
        // animates toward the same position.
        updateChapterInfo();

        // 챕터 이동 시 화살표 갱신.
        RefrshArrowMark();

        // Chapter i sits at local x = 1170 * i, so the map goes to -1170 * i; chapter 2 gives x =
        // -2340.
        Vector3 vecPanelPos = new Vector3(c_iChapterWidth * -_iCurrChapterIndex, 0.0f, 0.0f);
        Spring_Map.MoveSpring(vecPanelPos, 10.0f);
    }

    public void onMovePanel_AtChapter(int iChapter)
    {
        // Same chapter: skipping avoids a needless refresh and spring move.
        if (iChapter == _iCurrChapterIndex)
            return;

        _iPrevChapterIndex = _iCurrChapterIndex;
        _iCurrChapterIndex = iChapter;

        onMovePanel();
    }

    void setAdventure(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        // A fresh entry discards saved chapter positions and resets all indices to -1, so
        // applyGameMode picks the chapter from the arrow target or the last unlocked chapter.
        MonoSingleton<Info_Manager>.instance.Map.ClearSavedChapterIndex();
        _iPrevChapterIndex = -1;
        _iCurrChapterIndex = -1;
        _iLastClearChapterIndex = -1;

        onSetAdventure(eGameMode);
    }
    void setAdventureLastStage(bool bOpenChapterReward = false)
    {
        // Reopens the mode last played, at the chapter saved for it.
        Info_Map.EGAME_MODE_TYPE eGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
        setAdventureSaveStage(eGameMode);
        onSetAdventure(eGameMode);

        if (bOpenChapterReward)
        {
            // Runs after onSetAdventure so the reward view already holds the current chapter's
            // data.
            mChapterReward.DoAutoReward();
        }
    }
    void setAdventureNextStage()
    {
        Info_Map.EGAME_MODE_TYPE eGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
        setAdventureSaveStage(eGameMode);

        //마지막으로 플레이한 챕터가 클리어한 것인지 확인
        if (MonoSingleton<Info_Manager>.instance.Map.IsClearCurrentChapter(eGameMode, _iCurrChapterIndex))
        {
            //클리어한 챕터일 경우 다음 챕터로.
            _iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetLastClearChapterIndex(eGameMode);
        }

        onSetAdventure(eGameMode);
    }

    void setAdventureSaveStage(Info_Map.EGAME_MODE_TYPE mode)
    {
        // Restores the saved chapter; the last cleared index is reset to -1 so applyGameMode
        // treats the dot count as changed.
        _iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetSavedCurrChapterIndex(mode);
        _iPrevChapterIndex = -1;
        _iLastClearChapterIndex = -1;
    }

    void onSetAdventure(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        // Reloads both modes' last cleared chapters from map info before applying, so newly
        // unlocked chapters appear.
        _lastClearChapter.Init();
        applyGameMode(eGameMode);
    }

    void setCurrentMode(Info_Map.EGAME_MODE_TYPE eGameModeNew)
    {
        // Only a real change saves the outgoing mode's chapter and restores the incoming mode's
        // saved chapter.
        if (eGameModeNew != _eCurrentGameMode)
        {
            saveChapterIndex();

            _iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetSavedCurrChapterIndex(eGameModeNew);

            applyGameMode(eGameModeNew);
        }
    }

    void applyGameMode(Info_Map.EGAME_MODE_TYPE eGameMode)
    {
        // Non-campaign modes fall back to chapter 0 through LastClearChapter.Get.
        applyGameMode(eGameMode, _lastClearChapter.Get(eGameMode));
    }
    void applyGameMode(Info_Map.EGAME_MODE_TYPE eGameMode, int idxLastClearChapterNew)
    {
        _eCurrentGameMode = eGameMode;

        // Compared before the field is overwritten; a true value makes the dots re-center and,
        // with no arrow stage, moves the view to the last unlocked chapter.
        bool isDiffChapter = (_iLastClearChapterIndex != idxLastClearChapterNew); // 이전에 클리어 했던 챕터 갯수와 바뀔 경우 PageDot 재정렬.
        _iLastClearChapterIndex = idxLastClearChapterNew;

        // Pages must exist before the arrow search, which only looks in created pages.
        initChapterObject();
        initPageDotMarks(isDiffChapter);

        // The arrow is detached from any old stage icon before pages are refreshed and a new
        // target is chosen.
        sArrowMarks.InitArrow();
        setModeFrame();

        bool bShowStateMark = false;
        int iArrowStagePID = getArrowStagePID(out bShowStateMark);

        // A negative index means no chapter was restored; the arrow stage's chapter wins, else the
        // last unlocked chapter when it changed.
        if (_iCurrChapterIndex < 0)
        {
            // The chapter is taken from the arrow stage even when the arrow itself will stay
            // hidden.
            if (iArrowStagePID > 0) _iCurrChapterIndex = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(_eCurrentGameMode, iArrowStagePID).iChapterIndex;
            else if (isDiffChapter) _iCurrChapterIndex = _iLastClearChapterIndex;
        }

        updateChapterInfo();
        setArrowMarks(bShowStateMark ? iArrowStagePID : -1);
    }

    #region [ 챕터 오브젝트 관리 ]
    /// <summary>
    /// ChapterObject 초기화
    /// </summary>
    void initChapterObject()
    {
        // Creates pages 0 through the last unlocked index; existing pages are kept, so repeated
        // calls only add new chapters.
        for (int i = 0; i <= _iLastClearChapterIndex; ++i)
        {
            if (_dicChapterObject.ContainsKey(i) == false)
            {
                addChapterObject(i);
            }
        }
    }

    /// <summary>
    /// ChapterObject 생성
    /// </summary>
    /// <param name="idxChapter">Chapter Index[0 ~ ]</param>
    UI_ChapterObject addChapterObject(int idxChapter)
    {
        // Prefab names are one-based: index 0 loads Chapter1 and is placed at x = 0, index 3 loads
        // Chapter4 at x = 3510.
        string path = string.Format("Prefab/UI/Lobby/Chapter/Chapter{0}", idxChapter + 1);
        GameObject prefab = SR_Global.Resource_Load(path) as GameObject;
        GameObject go = Instantiate(prefab) as GameObject;
        Transform tr = go.transform;
        tr.parent = trans_Map;
        tr.localScale = Vector3.one;
        tr.localPosition = new Vector3(c_iChapterWidth * idxChapter , 0);

        UI_ChapterObject chapterObject = go.GetComponent<UI_ChapterObject>();
        chapterObject.InitObjects(idxChapter, _prefabStageIcon);
        // Add throws on a duplicate index; both callers check the dictionary first.
        _dicChapterObject.Add(idxChapter, chapterObject);

        return chapterObject;
    }

    /// <summary>
    /// 현재 챕터의 스테이지 버튼 갱신
    /// </summary>
    void refreshCurrentChapterObject()
    {
        refreshChapterObject(_iCurrChapterIndex);
    }

    /// <summary>
    /// 해당 챕터의 스테이지 버튼 갱신
    /// </summary>
    /// <param name="idxChapter">Chapter Index[0 ~ ]</param>
    void refreshChapterObject(int idxChapter)
    {
        UI_ChapterObject chapterObject;
        // Creates the page if it is missing, e.g. when moving one chapter past the last unlocked
        // one.
        if (_dicChapterObject.TryGetValue(idxChapter, out chapterObject) == false) // 생성 없으면 생성.
        {
            chapterObject = addChapterObject(idxChapter);
        }
        // Re-enabled here because updateChapterInfo disables every page other than the current
        // one.
        chapterObject.SetActive(true);

        // 내용 갱신
        chapterObject.Refresh(_eCurrentGameMode, _asyncTextureLinker);
    }
    #endregion

    public void Recv_Rpy_ClearTicket(Info_Map.EGAME_MODE_TYPE gameMode, int iStage_PID)
    {
        Info_Map.Master_Stage masterStage;
        // Refreshes whichever chapter contains the stage; unknown stage PIDs are ignored.
        if (MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo(gameMode, iStage_PID, out masterStage))
        {
            refreshChapterObject(masterStage.iChapterIndex);
        }
    }

    void updateChapterInfo()
    {
        // Moves the map and shifts the clip window by the same amount in opposite directions,
        // keeping the visible window over the current chapter.
        trans_Map.localPosition = new Vector3(-_iCurrChapterIndex * c_iChapterWidth, 0.0f, 0.0f);
        Panel_Map.clipOffset = new Vector2(_iCurrChapterIndex * c_iChapterWidth, Panel_Map.clipOffset.y);

        // 현재 Chapter(Stage 파티클로 연출을 하는 Chapter만 갱신.
        //트랜지션시 c_iChapterWidth만큼 - 반대편의 stage 파티클 이펙트가 잡히는 문제 떄문에 fix
        var iter = _dicChapterObject.GetEnumerator();
        while (iter.MoveNext())
        {
            if (_iCurrChapterIndex != iter.Current.Key)
            {
                // All other chapters are disabled, so at most the current chapter stays active
                // after this loop.
                iter.Current.Value.SetActive(false);
            }
        }
        refreshCurrentChapterObject();

        setChapterName();
        setPageDotMark();
        setMoveButtonState();

        // Keeps the chapter reward display in step with the chapter now shown.
        mChapterReward.SetChpaterClearData(_eCurrentGameMode, _iCurrChapterIndex);
    }

    void updateStageInfo(Info_Map.EGAME_MODE_TYPE gameMode, int iStage_PID)
    {
        // Updates from the other mode are ignored; that mode's icons are rebuilt when it is
        // applied.
        if (_eCurrentGameMode != gameMode)
            return;

        Info_Map.Master_Stage stageInfo;
        stageInfo = MonoSingleton<Info_Manager>.instance.Map.GetStageInfo(gameMode, iStage_PID);
        
        int chapterIndex = stageInfo.iChapterIndex;

        UI_ChapterObject chapterObj;
        // Only created chapter pages can be updated; a stage in a page not yet created is logged
        // as an error.
        if (_dicChapterObject.TryGetValue(chapterIndex, out chapterObj))
        {
            UI_StageObject stageObj = chapterObj.FindStateObject(iStage_PID);
            if (stageObj != null)
            {
                // Chapter number is passed one-based, matching initStageData in the chapter
                // object.
                stageObj.SetStageIcon(gameMode, chapterIndex + 1, iStage_PID, stageInfo.bIsHiddenStage, _asyncTextureLinker);
            }
        }
        else
        {
            Debug.LogError(string.Format("Error : UI_Adventure_Manager updateStageInfo method is failed. Can't find iStagePID({0})", iStage_PID));
            return;
        }
    }

    void saveChapterIndex()
    {
        // Stored per mode, so normal and heroic each remember their own chapter.
        MonoSingleton<Info_Manager>.instance.Map.SaveChapterIndex(_eCurrentGameMode, _iCurrChapterIndex, _iLastClearChapterIndex);
    }

    int getArrowStagePID(out bool bShowStageArrowMark)
    {
        Info_Map kMap = MonoSingleton<Info_Manager>.instance.Map;
        Info_Map.EGAME_MODE_TYPE gameModeForAppear = Info_Map.EGAME_MODE_TYPE.END;
        // An appear-place type selects the mode it belongs to: ARTEFACT means normal, SUMMONSTONE
        // heroic, anything else leaves END.
        switch (kMap.sAppearPlaceInfo.CheckAppearPlaceType())
        {
            case Info_Map.eAPPEARPLACE.ARTEFACT:
                gameModeForAppear = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL;
                break;
            case Info_Map.eAPPEARPLACE.SUMMONSTONE:
                gameModeForAppear = Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC;
                break;
        }
        
        int iArrowStagePID = -1; // 화살표가 떠 있을 스테이지 PID
        bShowStageArrowMark = false;

        int iLastMaxClearStagePID = kMap.GetLastClearStagePID(_eCurrentGameMode);
        // The stored target is used only in its own mode and only when already reachable, i.e. its
        // PID is not above the last cleared stage PID.
        if (_eCurrentGameMode == gameModeForAppear)
        {
            int iAppearTargetStagePID = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.GetStagePID();

            if (iAppearTargetStagePID <= iLastMaxClearStagePID) // 특정 스테이지가 있다.
            {
                iArrowStagePID = iAppearTargetStagePID;
                bShowStageArrowMark = true;
            }
        }

        // 특정 스테이지 표시가 없을 때 다음 스테이지에 표시.
        if (iArrowStagePID == -1)
        {
            iArrowStagePID = kMap.GetNextStagePID(_eCurrentGameMode, iLastMaxClearStagePID);

            if (iArrowStagePID == -1)
            {
                // No next stage: the arrow target is the last cleared stage and stays hidden.
                iArrowStagePID = iLastMaxClearStagePID;
                bShowStageArrowMark = false;
            }
            else
            {
                //다음 스테이지의 레벨 제한에 걸리면 마지막으로 클리어한 스테이지로 지정
                if (kMap.GetStageInfo(_eCurrentGameMode, iArrowStagePID).byRequire_Level > MonoSingleton<Info_Manager>.instance.User.GetLevel())
                {
                    iArrowStagePID = iLastMaxClearStagePID;
                    bShowStageArrowMark = false;
                }
                else if (gameModeForAppear == Info_Map.EGAME_MODE_TYPE.END)
                {
                    bShowStageArrowMark = true;
                }
            }
        }

        return iArrowStagePID;
    }
    #region Struct & Class
    /// <summary>
    /// 게임 종류별 마지막으로 클리어했던 챕터 번호
    /// </summary>
        struct LastClearChapter
    {
        /// <summary>
        /// Zero-based chapter indices for normal and heroic modes, valid only after Init.
        /// </summary>
        int _idxNormal;
        int _idxHero;

        public void Init()
        {
            Info_Map map = MonoSingleton<Info_Manager>.instance.Map;
            _idxNormal = map.GetLastClearChapterIndex(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
            _idxHero = map.GetLastClearChapterIndex(Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC);
        }

        /// <summary>
        /// Any mode other than the two campaign modes yields 0.
        /// </summary>
        public int Get(Info_Map.EGAME_MODE_TYPE gameMode)
        {
            int chapter = 0;
            switch (gameMode)
            {
                case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
                    chapter = _idxNormal;
                    break;
                case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                    chapter = _idxHero;
                    break;
            }
            return chapter;
        }
    }

    struct SArrow_Obejct
    {
        /// <summary>
        /// Parent to return the arrow to, so it survives pages being destroyed and is hidden while
        /// detached.
        /// </summary>
        Transform trInitParent;
        Transform trans_Arrow;
        GameObject gArrow;

        public void InitObjects(Transform trMap)
        {
            this.trInitParent = trMap;
            // Expects a child named Arrow under the map; a missing child throws on the next line.
            this.trans_Arrow = trMap.FindChild("Arrow");
            this.gArrow = trans_Arrow.gameObject;
            SetActive(false);
        }

        public void RemoveObjects()
        {
            gArrow = null;
            trans_Arrow = null;
        }

        public void SetActive(bool bActive)
        {
            gArrow.SetActive(bActive);
        }

        /// <summary>
        /// Shows and reparents the arrow, placing it 100 units above a main stage icon or 80 above
        /// another.
        /// </summary>
        public void SetHeirarchy(Transform trParent, bool bMainStage)
        {
            SetActive(true);
            trans_Arrow.parent = trParent;
            trans_Arrow.localPosition = bMainStage ? new Vector3(0f, 100f) : new Vector3(0f, 80f);
        }

        public void InitArrow()
        {
            // Guards against a call after RemoveObjects has cleared the transform.
            if (trans_Arrow != null)
            {
                trans_Arrow.parent = trInitParent;
            }
            SetActive(false);
        }

        public void OnClosePanel()
        {
            // 이거 안 되돌리면 버튼 클릭으로 인한 우울 아니었을 경우
            // 창 닫기 후 화살표가 사라지는 문제가 생김... (물론 그 다음 열었을 때 다시 붙지만 깜빡임이 정상은 아니니까)
            if (trans_Arrow != null) {
                trans_Arrow.parent = trInitParent;
            }
        }
    }

    struct PageDot_Object
    {
        /// <summary>
        /// A disabled-in-place template dot cloned for each page dot.
        /// </summary>
        GameObject prefab;
        Transform trRoot;
        /// <summary>
        /// Spacing between neighbouring dots, taken from the template's Back sprite width.
        /// </summary>
        int pivotWidth;
        List<DotObject> lstDotObj;

        public void InitObjects(Transform trCurrPos)
        {
            trRoot = trCurrPos;
            // The template must be a child named Dot_ with a Back sprite; both are found by name.
            Transform trMarkDot = trCurrPos.FindChild("Dot_");
            prefab = trMarkDot.gameObject;
            pivotWidth = trMarkDot.FindChild("Back").GetComponent<UISprite>().width;

            lstDotObj = new List<DotObject>();
        }

        public void RemoveObjects()
        {
            prefab = null;
            trRoot = null;
            // Clears the dot list through Util; the template stays in the scene.
            Util.ListDeleteAll(lstDotObj);
        }

        public void RefreshDotMarks(int iTotalPage, bool bNeedToAdjustPos)
        {
            // Dots are only ever added, never destroyed; extra ones are deactivated below.
            int currCount = lstDotObj.Count;

            // 생성이 갯수보다 적으면 추가 생성
            if (currCount < iTotalPage)
            {
                for (int i = currCount; i < iTotalPage; i++)
                {
                    lstDotObj.Add(new DotObject(trRoot, prefab));
                }
                currCount = lstDotObj.Count;
            }

            // 활성화
            for (int i = 0; i < currCount; ++i)
            {
                lstDotObj[i].SetActive(i < iTotalPage);
            }


            // Positions are recomputed only on request, so an unchanged dot count keeps its
            // layout.
            if (bNeedToAdjustPos == true) // iTotalPage가 추가되었다면 좌표 갱신. 아마 홀수 -> 짝수 or 짝수 -> 홀수로 바뀌는 경우.
            {
                // Holds the low bit of the count: 1 for odd counts, 0 for even.
                int bEvenNumber = iTotalPage & 0x01; // 짝수 여부
                // Index of the middle dot: 3 dots give 1, 4 dots give 1 (left of the two middle
                // dots), 1 dot gives 0.
                int iCenter = (iTotalPage >> 1) + bEvenNumber - 1; // 중앙(0부터 시작하기 때문에 -1)
                int pos = 0;
                if (bEvenNumber == 0) // 짝수면 2개의 Mark로 중앙을 만듬.
                {
                    // Even count: the middle pair straddles zero, e.g. 4 dots with width 20 give
                    // -30, -10, 10, 30, with dot 1 at -10.
                    pos = -(pivotWidth >> 1); // center를 반칸 밀어내기 때문에 pivotWidth/2
                    for (int i = 0; i < iTotalPage; ++i)
                    {
                        if (i == iCenter)
                            continue;

                        float x = pos;
                        if (iCenter < i) // 중심보다 오른쪽에 위치
                        {
                            x += (pivotWidth * (i - iCenter));
                        }
                        else // 중심보다 왼쪽에 위치
                        {
                            x -= (pivotWidth * (iCenter - i));
                        }
                        lstDotObj[i].SetPositionX(x);
                    }
                }
                else // 홀수는 1개의 Mark가 중앙
                {
                    // Odd count: the middle dot sits at zero, e.g. 3 dots with width 20 give -20,
                    // 0, 20.
                    pos = 0;
                    for (int i = 0; i < iTotalPage; ++i)
                    {
                        if (i == iCenter)
                            continue;

                        float x = pos;
                        if (i < iCenter) // 중심보다 왼쪽에 위치
                        {
                            x -= (iCenter - i) * pivotWidth;
                        }
                        else if (i > iCenter) // 중심보다 오른쪽에 위치
                        {
                            x += (i - iCenter) * pivotWidth;
                        }

                        lstDotObj[i].SetPositionX(x);
                    }
                }
                // The center dot skipped in the loops is placed last at the base position.
                lstDotObj[iCenter].SetPositionX(pos);
            }
        }

        public void SetEnableDotMark(int idxChapter)
        {
            for (int i = 0; i < lstDotObj.Count; ++i)
            {
                // Dots beyond the active count are also switched off, so only the matching dot
                // stays lit.
                lstDotObj[i].SetEnable(i == idxChapter);
            }
        }

        /// <summary>
        /// Holds references only; copies in the list refer to the same dot GameObject.
        /// </summary>
        struct DotObject
        {
            GameObject go;
            Transform tr;
            UISprite sprite;
            public DotObject (Transform trParent, GameObject prefab)
            {
                // Clones the template under the same parent at unit scale; position is set later
                // by RefreshDotMarks.
                go = Instantiate(prefab) as GameObject;
                tr = go.transform;
                tr.parent = trParent;
                tr.localScale = Vector3.one;
                sprite = go.GetComponent<UISprite>();
            }

            public void SetActive(bool bActive)
            {
                go.SetActive(bActive);
            }

            public void SetEnable(bool bEnable)
            {
                sprite.enabled = bEnable;
            }

            public void SetPositionX(float x)
            {
                tr.localPosition = new Vector3(x, 0);
            }
        }
    }
    #endregion
}
