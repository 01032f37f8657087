/*
 * Drives a reward box widget through closed, opening and opened looks by switching its child
 * objects on and off. Create builds a box from a prefab, then a SetClosed or SetOpened overload
 * places it and stores callbacks. DoOpen, or a click on the trigger, starts the open effect. The
 * opened callback fires once: when the effect's watcher reports completion, half a second later if
 * there is no watcher, or when the object is disabled mid-open.
 */
using UnityEngine;
public class ItemBox : HudInstT<ItemBox> {
	[SerializeField]			private	UIPanel								_uiPanel					= null;
	[SerializeField]			private	GameObject							_goClosed					= null;
	[SerializeField]			private	GameObject							_goClosedEfx				= null;
	/// <summary>
	/// Shown only when the box was closed with allowOpenByClick true, so clicks can reach
	/// OnClickToOpen.
	/// </summary>
	[SerializeField]			private GameObject							_goOpenTrigger				= null;
	[SerializeField]			private	GameObject							_goOpen						= null;
	[SerializeField]			private	GameObject							_goOpenAniEfx				= null;
	[SerializeField]			private	GameObject							_goOpened					= null;
	/// <summary>
	/// Built in onInit only when _goOpen is assigned; when it is null, setOpenState falls back to a
	/// timed Invoke.
	/// </summary>
	private EffectAnimWatcher							_openAnimWatcher			= null;
	private FuncOnOpenByTrigger							_funcOnOpenByTrigger		= null;
	private FuncOnBoxOpened								_funcOnBoxOpened			= null;
	/// <summary>
	/// Starts as None and moves through the set*State methods and doReportBoxFadeOut; OnDisable
	/// reads it to catch an open cut short.
	/// </summary>
	private E_STATE										_state						= E_STATE.None;
	/// <summary>
	/// In this code it is called only from OnClickToOpen, which passes false.
	/// </summary>
	public delegate void								FuncOnOpenByTrigger			( bool bReportByDisable );
	/// <summary>
	/// Receives true when the object was disabled while Opening, and false when the effect finished
	/// or the fallback delay ran out.
	/// </summary>
	public delegate void								FuncOnBoxOpened				( bool bReportByDisable );
	/// <summary>
	/// Opened is reached only through SetOpened; a played open ends at OpenFadeOutDone instead.
	/// </summary>
	private enum E_STATE {
		None						= 0,
		Closed						= 1,
		Opening,
		OpenFadeOutDone,
		Opened
	}


	/// <summary>
	/// Returns null when the prefab fails to load or the instance is not created; the SetClosed and
	/// SetOpened calls activate the box later anyway.
	/// </summary>
	public static ItemBox Create ( GameObject goParent, bool bActive = false ) {
		var ibox			= null as ItemBox;
		var go				= SR_Global.Resource_Load_Test( "Prefab/UI/Common/ItemBox" ) as GameObject;
		if ( go != null ) {
			ibox			= CreateInst<ItemBox>( goParent, go, false );
			if ( ibox != null )						ibox.SetActive( bActive );
		}
		return ibox;
	}
	protected override void onInit () {
		if ( _goOpen != null )							_openAnimWatcher = EffectAnimWatcher.Create( _goOpen );
	}
	protected override void OnDestroy () {
		_openAnimWatcher			= null;
		_funcOnOpenByTrigger		= null;
		_funcOnBoxOpened			= null;
		base.OnDestroy();
	}
	private void OnDisable () {
		// Reports with true so a caller waiting on the open still hears back when the box is
		// hidden mid-animation; in any other state nothing is reported.
		if ( _state == E_STATE.Opening )		doReportBoxFadeOut( true );
	}
	public void SetClosed ( Vector2 posUI, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick ) { SetClosed( ref posUI, 0, 0, true, funcOnBoxOpened, allowOpenByClick ); }
	public void SetClosed ( ref Vector2 posUI, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick ) { SetClosed( ref posUI, 0, 0, true, funcOnBoxOpened, allowOpenByClick ); }
	public void SetClosed ( Vector2 posUI, int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null, bool allowOpenByClick = false ) { SetClosed( ref posUI, depthPanel, sortOrder, bPlayEfx, funcOnBoxOpened, allowOpenByClick ); }
	public void SetClosed ( ref Vector2 posUI, int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null, bool allowOpenByClick = false ) {
		setVisible( ref posUI, depthPanel, sortOrder );
		setClosedState( bPlayEfx, null, funcOnBoxOpened, allowOpenByClick );
	}
	/// <summary>
	/// Closes at depth 0 and sort order 0 with the closed effect off and clicking on, storing only
	/// the trigger callback.
	/// </summary>
	public void SetClosed ( FuncOnOpenByTrigger funcOnOpenByTrigger ) { SetClosed( 0, 0, false, funcOnOpenByTrigger, null, true ); }
	public void SetClosed ( int depthPanel = 0, int sortOrder = 0, bool bPlayEfx = true, FuncOnBoxOpened funcOnBoxOpened = null ) { SetClosed( depthPanel, sortOrder, bPlayEfx, null, funcOnBoxOpened, false ); }
	public void SetClosed ( int depthPanel, int sortOrder, bool bPlayEfx, FuncOnOpenByTrigger funcOnOpenByTrigger, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick ) {
		setVisible( depthPanel, sortOrder );
		setClosedState( bPlayEfx, funcOnOpenByTrigger, funcOnBoxOpened, allowOpenByClick );
	}
	public void SetOpened ( Vector2 posUI, int depthPanel = 0, int sortOrder = 0 ) { SetOpened( ref posUI, depthPanel, sortOrder ); }
	public void SetOpened ( ref Vector2 posUI, int depthPanel = 0, int sortOrder = 0 ) {
		setVisible( ref posUI, depthPanel, sortOrder );
		setOpenedState();
	}
	public void SetOpened ( int depthPanel = 0, int sortOrder = 0 ) {
		setVisible( depthPanel, sortOrder );
		setOpenedState();
	}
	public void PlayClosedBoxEfx () {
		setGameObjectActive( _goClosedEfx, true );
	}
	/// <summary>
	/// Does not check the current state; from any state it switches to Opening.
	/// </summary>
	public void DoOpen () {
		setOpenState();
	}
	/// <summary>
	/// The trigger report goes out before the open starts, and it clears the trigger callback, so
	/// the click is reported once per close.
	/// </summary>
	public void OnClickToOpen () {
		setGameObjectActive( _goOpenTrigger, false );
		doReportOpenByTrigger( false );
		DoOpen();
	}

	private void setVisible ( int depthPanel, int sortOrder ) {
		SetActive( true );
		// Both values are overwritten, so the default arguments of 0 replace whatever the prefab
		// held.
		if ( _uiPanel != null )	{ _uiPanel.depth = depthPanel; _uiPanel.sortingOrder = sortOrder; }
		// The two effect objects get the same sort order as the panel; _goClosed and _goOpen are
		// not touched.
		if ( _goClosedEfx != null )						SortingOrderUtil.SetOrder( _goClosedEfx, sortOrder );
		if ( _goOpenAniEfx != null )					SortingOrderUtil.SetOrder( _goOpenAniEfx, sortOrder );
	}
	private void setVisible ( ref Vector2 posUI, int depthPanel, int sortOrder ) {
		setVisible( depthPanel, sortOrder );
		setPosition( ref posUI );
	}
	private void setPosition ( ref Vector2 posUI ) {
		cachingTR.localPosition		= posUI;
	}
	private void setGameObjectActive ( GameObject go, bool bActive ) {
		if ( go != null )								go.SetActive( bActive );
	}
	private void setClosedState ( bool bPlayEfx, FuncOnOpenByTrigger funcOnOpenByTrigger, FuncOnBoxOpened funcOnBoxOpened, bool allowOpenByClick ) {
		_state						= E_STATE.Closed;
		setGameObjectActive( _goClosed, true );
		setGameObjectActive( _goClosedEfx, bPlayEfx );
		// With allowOpenByClick false, the trigger callback is cleared even if one was passed.
		_funcOnOpenByTrigger		= allowOpenByClick ? funcOnOpenByTrigger : null;
		_funcOnBoxOpened			= funcOnBoxOpened;
		setGameObjectActive( _goOpenTrigger, allowOpenByClick );
		setGameObjectActive( _goOpen, false );
		setGameObjectActive( _goOpened, false );
	}
	private void setOpenState () {
		_state						= E_STATE.Opening;
		setGameObjectActive( _goClosed, false );
		setGameObjectActive( _goOpen, true );
		setGameObjectActive( _goOpened, false );
		// Invoke finds the method by name, so renaming ivk_openPlayDoneWhenAnimWatcherNull stops
		// the report; the report then comes 0.5 seconds after the open starts.
		if ( _openAnimWatcher != null )					_openAnimWatcher.CheckStart( onOpenEfxPlayDone );
		else											Invoke( "ivk_openPlayDoneWhenAnimWatcherNull", 0.5f );
	}
	private void setOpenedState () {
		_state						= E_STATE.Opened;
		// Both callbacks are cleared, so a box shown as already opened never reports.
		_funcOnOpenByTrigger		= null;
		_funcOnBoxOpened			= null;
		setGameObjectActive( _goOpenTrigger, false );
		setGameObjectActive( _goClosed, false );
		setGameObjectActive( _goOpen, false );
		setGameObjectActive( _goOpened, true );
	}
	private void ivk_openPlayDoneWhenAnimWatcherNull () {
		doReportBoxFadeOut( false );
	}
	/// <summary>
	/// Both arguments are ignored, and the report always carries false.
	/// </summary>
	private void onOpenEfxPlayDone ( EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable ) {
		doReportBoxFadeOut( false );
	}
	private void doReportBoxFadeOut ( bool bReportByDisable ) {
		// The state changes even when no callback is stored.
		_state						= E_STATE.OpenFadeOutDone;
		if ( _funcOnBoxOpened != null ) {
			var func				= _funcOnBoxOpened;
			_funcOnBoxOpened		= null;
			// [ FuncOnBoxOpened ] 콜백호출전에 미리 null 처리해두자. 콜백내부에서 아이템 박스 게임오브젝트를 삭제하면 콜백 호출이 완료 된후에 파괴처리되기 때문에 _funcOnBoxOpened 에 접근하는 도중 스택오버플로우 발생함 ㅡ_ㅡ;;
			func( bReportByDisable );
		}
	}
	private void doReportOpenByTrigger ( bool bReportByDisable ) {
		if ( _funcOnOpenByTrigger != null ) {
			var func				= _funcOnOpenByTrigger;
			_funcOnOpenByTrigger	= null;
			// [ FuncOnOpenByTrigger ] 콜백호출전에 미리 null 처리해두자. 콜백내부에서 아이템 박스 게임오브젝트를 삭제하면 콜백 호출이 완료 된후에 파괴처리되기 때문에 _funcOnOpenByTrigger 에 접근하는 도중 스택오버플로우 발생함 ㅡ_ㅡ;;
			func( bReportByDisable );
		}
	}
}
