using UnityEngine;

public static class SortingOrderUtil
{
	public const		int					INGAME_UI_HUD				= 0;
	public const		int					INGAME_UI_BOSS_INTRO		= 1;
	public const		int					INGAME_UI_PANEL_DEF			= 2;
	public const		int					INGAME_UI_PANEL_OVER		= 5;						// 기본 Panel 바깥쪽에 Panel 을 덮어 씌왕 할 경우
	public const		int					INGAME_SCENE_DEF			= 0;
	public const		int					INGAME_SCENE_DARK_BG		= 5;							// SceneChangeSkill 의 Dark Background
	public const		int					INGAME_SCENE_DARK_CNG_SKILL_EFX		= 6;						// SceneChangeSkill 의 Dark Effect
	public const		int					INGAME_SCENE_DARK_CNG_SKILL_TARGET	= 7;						// SceneCHnageSkill 의 Dark Target Unit
	public const		int					INGAME_SCENE_DARK_CNG_SKILL_USER	= INGAME_SCENE_DARK_CNG_SKILL_TARGET;						// SceneCHnageSkill 의 Dark User Unit
	public const		int					INGAME_SPECIAL_ADVENT		= 8;
	public const		int					INGAME_BATTLE_CRY_EFX		= 9;
	public const		int					NAVI_FINGER_EFX				= 52;
	public const		int					NAVI_FINGER					= 53;							// 네비게이션 핑거 마크
	public const		int					UI_POPUP					= 10;							// 팝업창
	public const		int					UI_MSGBOX					= 60;							// 메시지 박스 창

	public const		int					LOBBY_PANEL_DEF				= 0;
	public const		int					LOBBY_PANEL_TOP				= 2;
	public const		int					LOBBY_PANEL_SEMI			= 4;
	public const		int					LOBBY_PANEL_HELP			= 6;
	public const		int					DIALOG						= 16;


	/// <summary>
	/// The first match wins: an AdjustSortingOrder on the object, then one in its children, then
	/// the object's own renderer. Falling through to the last case also overwrites every child
	/// renderer.
	/// </summary>
	public static void SetOrder ( GameObject go, int nSortOrder ) {
		if ( go == null )										return;
		var aso			= go.GetComponent<AdjustSortingOrder>();
		if ( aso != null ) {
			aso.ChangeSortingOrder( nSortOrder );
			return;
		}
		aso				= go.GetComponentInChildren( typeof( AdjustSortingOrder ), true ) as AdjustSortingOrder;
		if ( aso != null ) {
			AdjustSortingOrder.SetSortingOrder( go.transform, nSortOrder );
			return;
		}
		var renderer	= go.GetComponent<Renderer>();
		if ( renderer != null )									renderer.sortingOrder = nSortOrder;
		// TAG_SORTING_ORDER
		// [모험 - 슬롯머신(MoneyFlowReward) 이펙트 적용 부분] 에서 0201 적용을 위해 추가
		// [DEF] PerformMoneyFlowReward 부분 적용이 출시 2.0.1 빌드에는 반영되어 있지 않은 상태여서 약간의 버그가 생길수 있으나,   방금 추가된 루틴보다 기존것을 유지하는게 덜 버그임.
		SetOrderOfChildren( go, nSortOrder );
	}
	private static void SetOrderOfChildren ( GameObject go, int nSortOrder ) {
		Renderer				renderer;
		var renderers			= go.GetComponentsInChildren<Renderer>( true );
		for ( var enumerator = renderers.GetEnumerator(); enumerator.MoveNext(); ) {
			renderer			= enumerator.Current as Renderer;
			renderer.sortingOrder	= nSortOrder;
		}
	}



    public static void SetUiOrder ( Transform tr, int nSortOrder ) {
		if ( tr == null) 											return;
		var rootPanel			= tr.GetComponent<UIPanel>();
		SetUiOrderOfChildren( tr, rootPanel != null ? rootPanel.sortingOrder : 0, nSortOrder );
    }
    /// <summary>
    /// Nested panels keep their offset from their parent panel. For example, parent 2→10 and child
    /// 4 gives child 12, and the child's children are offset from 4. Plain renderers take the
    /// parent's new order.
    /// </summary>
    private static void SetUiOrderOfChildren ( Transform tr, int nOrgBaseSortOrder, int nNewSortOrder ) {
		var panel				= tr.GetComponent<UIPanel>();
		if ( panel != null ) { 
			var orgSortOrder	= panel.sortingOrder;
			var orgOffset		= orgSortOrder - nOrgBaseSortOrder;
			nNewSortOrder		= nNewSortOrder + orgOffset;
			panel.sortingOrder	= nNewSortOrder;
			nOrgBaseSortOrder	= orgSortOrder;
		}
		else {
			var renderer		= tr.GetComponent<Renderer>();
			if ( renderer != null )									renderer.sortingOrder = nNewSortOrder;
		}
		// 자식 객체들도 하위에 해당하는 오브젝트가 변경되어야 하므로, 재귀함수 수행 
		for ( int i = 0, end = tr.childCount; i < end; ++i ) {
			SetUiOrderOfChildren( tr.GetChild(i), nOrgBaseSortOrder, nNewSortOrder );
		}
	}

}
