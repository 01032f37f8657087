/*
 * Tooltip trigger on a prefab with children "Sprite_Back" and "Sprite_Check". Opening it swaps the
 * back sprite, shows the check mark outside the MARKET panel, and opens the shared advice popup
 * with the stored text and position. It passes CloseAlpha as the close callback, so the popup
 * reverts both visuals when it closes.
 */
using UnityEngine;

public class UIAdviceTooltip : MonoBehaviour {	// 프리팹에 붙어서 쓴다.
	[SerializeField] [HideInInspector] public string	string_Name;
	[SerializeField] [HideInInspector] public Vector3	vTooltipPos;
	
	private UISprite	Sprite_Back;
	private UISprite	Sprite_Check;
	
	
	void Awake()
	{
		Init();
	}
	void OnDestroy()
	{
		Sprite_Back		= null;
		Sprite_Check	= null;
	}
	//-----------------------------------------------------------------
	

	// --------------------------------------------------------------------- Init
	void Init()
	{
		// FindChild returns null when a child is missing, and GetComponent on that null then
		// throws.
		Sprite_Back		= transform.FindChild( "Sprite_Back"  ).GetComponent<UISprite>();
		Sprite_Check	= transform.FindChild( "Sprite_Check"  ).GetComponent<UISprite>();
	}
	

	// --------------------------------------------------------------------- Event
	public void OpenAdviceTooltip()
	{
		// References are resolved again if they are null at open time.
		if ( Sprite_Back == null )
			Init();
		
		Sprite_Back.spriteName = "piece_common_help_01";
		
		if ( MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.MARKET )
		{
			Sprite_Check.gameObject.SetActive(true);
		}
		
		// string_Name is passed as the popup text, and vTooltipPos as its local position.
		MonoSingleton<UI_PopupManager>.instance.AdviceTooltip_Popup.OpenPopup
		(
			string_Name,
			vTooltipPos,
			CloseAlpha
		);
	}
	//-----------------------------------------------------------------
	
	private void	CloseAlpha()
	{
		Sprite_Back.spriteName = "piece_common_help_00";
		
		// Mirrors the panel check in OpenAdviceTooltip, so the check mark is hidden under the same
		// condition it was shown.
		if ( MonoSingleton<PanelManager>.instance.GetNowPanel() != PanelManager.EPANEL.MARKET )
		{
			Sprite_Check.gameObject.SetActive(false);
		}
	}
	//-----------------------------------------------------------------
}
