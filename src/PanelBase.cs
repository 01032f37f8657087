/*
 * Base behaviour for UI panels. On Awake it adds a UIPanel whose render queue, sorting order and
 * depth come from the serialized panel type, unless bIgnoreUIPanel is set. OpenPanel activates the
 * panel at once only for IMMEDIATE timing, and pushes the PanelManager stack for non-semi panels
 * that are not reopened on return. ClosePanel either hides a semi panel or pops that stack.
 * Subclasses hook in through ActiveEvent, CloseEvent, Refresh, ForcedClose and ESCCloseEvent.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelBase : CachingMonoBehaviour
{
  public const int PANEL_DEPTH_BACKGROUND = 0;
  public const int PANEL_DEPTH_DEFAULT = 1;
  public const int PANEL_DEPTH_TOP = 4;
  public const int PANEL_DEPTH_SEMI = 7;
	public const int PANEL_DEPTH_HELP = 10;

  //--------------------------------------
  public enum EACTIVE_TIMING : byte
  {
    AFTER_RECVDATA,
    IMMEDIATE
  };

	public enum EPANEL_TYPE : byte
	{
		EPANEL_DEFAULT,
		EPANEL_SEMI,
		EPANEL_TOP,
		EPANEL_BACKGROUND,
		END,
		LOBBY = EPANEL_DEFAULT,	// a lobby panel
	};

  //--------------------------------------
  [SerializeField]
  private EPANEL_TYPE ePanel_Type;
  [SerializeField]
  private PanelManager.EPANEL ePanel_Name;
  [SerializeField]
  private EACTIVE_TIMING eActiveTiming;
  [SerializeField]
	private bool bIgnoreUIPanel;
	[SerializeField]
	protected List<GameObject> lstInnerPopup;

	[SerializeField]
	public bool bPrevRemember;


  //-----------------------------------------------------------------
  // Member Methods.
  //-----------------------------------------------------------------	

  public EPANEL_TYPE PanelType { get { return this.ePanel_Type; } }
  public PanelManager.EPANEL PanelName { get { return this.ePanel_Name; } }
  private UIPanel com_Panel;
	protected bool bReturn;

  protected virtual void Awake()
  {
    if (bIgnoreUIPanel)
      return;

    this.com_Panel = this.AddComponent<UIPanel>();

    int iQ = 0;		int iS = 0;		int iD = 0;

    // The starting render queue grows with the layer: background 500, default 1000, top 2500, semi
    // 3000. Top gets sorting order 2 (PANEL_DEPTH_TOP - 2) and depth 4, and semi gets 4 and 7. Any
    // other type, such as END, keeps 0 for all three.
    switch( ePanel_Type )
    {
      case EPANEL_TYPE.EPANEL_BACKGROUND:
        iQ = 500;		iS = 0;		iD = 0;
        break;
      case EPANEL_TYPE.EPANEL_DEFAULT:
        iQ = 1000;		iS = 0;		iD = PANEL_DEPTH_DEFAULT;
        break;
      case EPANEL_TYPE.EPANEL_TOP:
        iQ = 2500;		iS = PANEL_DEPTH_TOP - 2;		iD = PANEL_DEPTH_TOP;
        break;
      case EPANEL_TYPE.EPANEL_SEMI:
        iQ = 3000;		iS = PANEL_DEPTH_SEMI - 3;		iD = PANEL_DEPTH_SEMI;
        break;
    }

    com_Panel.renderQueue = UIPanel.RenderQueue.StartAt;
    com_Panel.startingRenderQueue = iQ;
    com_Panel.sortingOrder = iS;
    com_Panel.depth = iD;        	    
  }

	//--------------------------------
	protected override void OnDestroy()
	{
		// Drops the UIPanel reference and hands the inner popup list to Util.ListDeleteAll before
		// the base teardown runs.
		com_Panel = null;
		Util.ListDeleteAll(lstInnerPopup);

		base.OnDestroy();
	}

  //--------------------------------
  public override void SetActive(bool bActive)
  {
    base.SetActive(bActive);

    if( bActive )
    {
      // Only panel names whose byte value lies from 2 through 29 are logged as analytics screens.
      // ActiveEvent still runs for every name.
      if ((byte)ePanel_Name > 1 && (byte)ePanel_Name < 30)
      {
        MonoSingleton<GoogleAnalyticsManager>.instance.LogScreen(ePanel_Name.ToString());
      }
      ActiveEvent();

      // 홈에서 패널 띄우기
      var sceneType = MonoSingleton<SR_SceneManager>.instance.SceneType;
      // Runs when the current scene is the lobby or the scene being switched to is the lobby, so
      // panels opened during that switch also refresh lobby navigation.
      var sceneTypeTo = MonoSingleton<SR_SceneManager>.instance.SceneTypeTo;
      if (sceneType == SR_SceneManager.E_TYPE.SR_Lobby || sceneTypeTo == SR_SceneManager.E_TYPE.SR_Lobby)
      {
        LobbyNaviSystem.current.CheckLocation();

        if(PanelName == PanelManager.EPANEL.HOME)
          UI_ReviewPopup.CheckReviewFlag();
      }
    }
  }

  protected virtual void ActiveEvent() {}
  //ESC키로 닫을 수 있는 팝업 : ESCCloseEvent, ClosePopup 함수 override. 
  //애니메이션 있을 경우 override하여 애니메이션 실행하고 끝에 ClosePopup() 호출해줘야한다. ex)EnhanceStoryPopup 참고
  public virtual void OpenPanel(bool _bOnReturn = false)
  {
    bReturn = _bOnReturn;

    // With AFTER_RECVDATA nothing is activated here, and activation is left to a later
    // SetActive(true) call.
    switch (eActiveTiming)
    {
      case EACTIVE_TIMING.IMMEDIATE:
        SetActive(true);
        break;
    }

    // Semi panels are never pushed here, which matches ClosePanel hiding them directly instead of
    // popping the stack.
    if (
      !_bOnReturn &&
      this.ePanel_Type != EPANEL_TYPE.EPANEL_SEMI
    )
    {
      MonoSingleton<PanelManager>.instance.PushPanelStack();
    }
  }

  public void ClosePanel()
  {
    // CloseEvent runs before the help popup is closed and before the panel is hidden or the stack
    // is popped.
    CloseEvent();
	OffHelp();

    if( ePanel_Type == EPANEL_TYPE.EPANEL_SEMI )
    {
      SetActive(false);

      if(MonoSingleton<PanelManager>.instance.GetNowPanel() == PanelManager.EPANEL.HOME)
        UI_ReviewPopup.CheckReviewFlag();
    }
    else
    {
      MonoSingleton<PanelManager>.instance.PopPanelStack();
    }
  }

  public virtual void ForcedClose() {}

  /// <summary>
  /// Depth-first walk over this transform's whole hierarchy. It gives every nested UIPanel, except
  /// one on this panel's own transform, a sorting order one above this panel's. For example, a top
  /// panel at order 2 puts its nested panels at 3.
  /// </summary>
  public void ChangeSortOrderRecursively( Transform trans )
  {
    UIPanel panel = trans.GetComponent<UIPanel>();

    if( null != panel && trans != this.cachingTR )
      panel.sortingOrder = com_Panel.sortingOrder + 1;

    int childCnt = trans.childCount;
    for( int idx=0; idx<childCnt; ++idx )
      ChangeSortOrderRecursively(trans.GetChild(idx));
  }
  //-----------------
  public virtual void Refresh() {}

  // 도우미
  public void OnHelp()
  {
    MonoSingleton<UI_PopupManager>.instance.Help_Popup.OpenHelp(PanelName);
  }

  public void OffHelp()
  {
    MonoSingleton<UI_PopupManager>.instance.Help_Popup.ClosePopup();
  }

	//----------------------
	protected bool CheckActiveInnerPopup()
	{
		// Returns true as soon as any inner popup GameObject is active in itself; an empty list
		// gives false.
		var iter = lstInnerPopup.GetEnumerator();
		while (iter.MoveNext())
			if (iter.Current.activeSelf)
				return true;

		return false;
	}

  //-----------------------------
  public virtual void ESCCloseEvent()
  {
    ClosePanel();
  }
  protected virtual void CloseEvent() {}// 본 팝업이 닫혀야 하는 경우의 처리
  //-----------------------------	
}
