/*
 * Top-level explore panel that switches between the main view and the excavation view. Awake looks
 * up child objects by name, and SetExplorePanel records the previous type, stores the new one and
 * opens the matching view while hiding the other. The current type is static, so it survives
 * closing and reopening, and ActiveEvent reopens whichever view it names.
 */
using UnityEngine;

public class UI_Explore_Manager : PanelBase
{
	public enum EEXPLORE_TYPE : byte
	{
		MAIN,
		DISCOVER,
		DATA_REFRESH,
		
		END
	}

	#region MemberVariable
	// main panel
	public UI_Explore_Main				script_Main{ get; private set; }
	// discover panel
	public UI_Explore_Discover			script_Discover { get; private set; }
	// info panel
	UI_Explore_Excavation				explore_Excavation;
	// popup panel
	public UI_Explore_Popup				script_Popup;

	EEXPLORE_TYPE						ePrevType;		// 이전 타입
	#endregion

	#region MemberProperty

	public  static  EEXPLORE_TYPE       eNowType { get; set; }	// 나의 상태

	#endregion

	private UI_HomeButton HomeButton;

	// 탐사 패널 정보 받아오기
	public UI_Explore_Excavation m_Excavation { get { return explore_Excavation; } }

	#region Base
	protected override void Awake()
	{
		base.Awake();

		var tf = cachingTR;
		script_Main = tf.FindChild( "Explore_Main" ).GetComponent<UI_Explore_Main>();
		explore_Excavation = tf.FindChild( "Explore_Discover" ).GetComponent<UI_Explore_Excavation>();
		script_Popup = tf.FindChild( "Explore_Popup" ).GetComponent<UI_Explore_Popup>();
		HomeButton = tf.FindChild( "Button_Close" ).GetComponent<UI_HomeButton>();
	}

	protected override void OnDestroy()
	{
		script_Main = null;
		script_Discover = null;
		script_Popup = null;
		explore_Excavation = null;

		base.OnDestroy();
	}

	public override void OpenPanel( bool _bOnRetrun = false )
	{
		base.OpenPanel( _bOnRetrun );

		if( false == _bOnRetrun )
		{
			// A fresh open asks the explore info for the farm state instead of activating
			// directly; returning to the panel just reactivates it.
			MonoSingleton< Info_Manager >.instance.Explore.Send_Req_Explore_My_Farm_State( EEXPLORE_TYPE.MAIN );
		}
		else
		{
			SetActive( true );
		}
	}

	protected override void ActiveEvent()
	{
		base.ActiveEvent();

		SetExplorePanel( eNowType );
	}

	protected override void CloseEvent()
	{

	}

	public override void ESCCloseEvent()
	{
		// Escape closes an open popup first, then returns from any non-main view to main, and only
		// from main closes the panel.
		if( script_Popup.gameObject.activeSelf )
		{
			script_Popup.CloseExplorePopup();
		}
		else if( EEXPLORE_TYPE.MAIN != eNowType )
		{
			SetExplorePanel( EEXPLORE_TYPE.MAIN );
		}
		else
		{
			base.ESCCloseEvent();
		}
	}
	#endregion

	public EEXPLORE_TYPE GetNowType()
	{
		return eNowType;
	}

	public EEXPLORE_TYPE GetPrevType()
	{
		return ePrevType;
	}

	public void SetNowType( EEXPLORE_TYPE _type )
	{
		eNowType = _type;
	}

	public void SetExplorePanel( EEXPLORE_TYPE explType, byte byForceSelSlotIndex = 0  )
    {
		ePrevType = eNowType;
		eNowType = explType;

		// DATA_REFRESH and END have no case, so for them only the stored types change.
		switch( eNowType )
		{
		case UI_Explore_Manager.EEXPLORE_TYPE.MAIN:
			script_Main.OpenExploreMain( this );
			m_Excavation.SetActive( false );
			break;
		case UI_Explore_Manager.EEXPLORE_TYPE.DISCOVER:
			// The slot index defaults to 0 and is replaced by the first matched slot when slot 0
			// has no matched user.
			m_Excavation.OpenExcavation( byForceSelSlotIndex );
			script_Main.SetActive( false );
			break;
		}
    }
}
