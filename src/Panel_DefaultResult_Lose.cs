/*
 * Lose sub-panel that starts hidden and, when opened, shows itself with the icon for the given
 * result type.
 */
using UnityEngine;

public class Panel_DefaultResult_Lose : CachingMonoBehaviour
{
	[SerializeField]
	private UISprite _Sprite_Lose;

	public void Init()
	{
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		_Sprite_Lose = null;
		base.OnDestroy();
	}

	public void Open(Def.EGAME_MODE_RESULT resultType)
	{
		SetActive(true);
		IconUtil.SetResultIcon(resultType, _Sprite_Lose);
	}
}
