/*
 * Shows a locked or unlocked look for a level requirement that the caller passes to SetNeedLevel.
 * It follows the same steps as UI_HomeButton.CheckLimitLevel, but has no per-type level table,
 * scroll view or static registry. Instead of applying the open-effect flag, it returns it to the
 * caller. OnDisable hides Efx_Open whenever it is active.
 */
using UnityEngine;

public class UI_HomeButtonDetail : CachingMonoBehaviour
{
	#region Variable parameters
	// 변수들
	[SerializeField]
	private UILabel Label_Text;
	[SerializeField]
	private UILabel Label_OpenLevel_Text;
	[SerializeField]
	private UISprite	Sprite_Lock;

	[SerializeField]
	private GameObject Active_effect;
	[SerializeField]
	private GameObject Efx_Open;
	#endregion

	#region Protected overrides
	void OnDisable()
	{
		if(Efx_Open != null && Efx_Open.activeSelf )
		{
			Efx_Open.SetActive( false );
		}
	}

	protected override void OnDestroy ()
	{
		Label_Text					= null;
		Label_OpenLevel_Text		= null;
		Sprite_Lock					= null;

		Active_effect               = null;
		Efx_Open                    = null;

		base.OnDestroy ();
	}
	#endregion

	#region Member Functions
	/// <summary>
	/// 버튼 잠금여부에 대한 글씨 색 세팅 및 오픈레벨에 대한 글씨 보이기
	/// </summary>
	public bool SetNeedLevel( int iNeedLevel )
	{
		// A 0 from GetLevelLimitType means locked: grey text, the lock shown and the formatted
		// level with " Open". Any other value means unlocked.
		int iContentType = Info_Manager.instance.User.GetLevelLimitType(iNeedLevel);

		if(iContentType == 0)
		{
			if(Label_Text != null )
			{
				Label_Text.color = new Color32( 90, 90, 90, 255 );
			}

			if(Sprite_Lock != null )
			{
				Sprite_Lock.SetActive( true );
			}

			if(Label_OpenLevel_Text != null )
			{
				Label_OpenLevel_Text.text =  string.Format("{0} Open", Info_String.FormatLevelString(iNeedLevel));
			}
		}
		else
		{
			if(Label_Text != null )
			{
				Label_Text.color = Color.white;
			}

			if(Sprite_Lock != null )
			{
				Sprite_Lock.SetActive( false );
			}
		}

		bool bShowOpenEffect = false;

		if(Active_effect != null )
		{
			// Sprite_Lock is read here without a null check, so assigning Active_effect requires
			// Sprite_Lock too.
			Active_effect.SetActive( !Sprite_Lock.cachedGameObject.activeSelf );

			if(iContentType == 1)
			{
				if(bShowOpenEffect)
				{
					Efx_Open.SetActive( !Sprite_Lock.cachedGameObject.activeSelf );
				}
			}
		}

		return bShowOpenEffect;
	}
	#endregion
}
