/*
 * Spawns floating text at a character's HUD target through an HUDText component. The colour comes
 * from the caller, or from HUDTextColorSet by side. Each text is placed using the current game and
 * UI cameras.
 */
using UnityEngine;

public class Hud_DamageText : HudInstT<Hud_DamageText>
{
	HUDText _hudText;
	HUDTextColorSet _colorSet;

	protected override void onInit()
	{
		_hudText = base.GetComponent<HUDText>();
		_colorSet = base.GetComponent<HUDTextColorSet>();
	}

	protected override void OnDestroy ()
	{
		_hudText = null;

		_colorSet = null;

		base.OnDestroy ();
	}

	public void AddText(ICharObj charObj, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		// Without a colour set, every text is white. Otherwise bPlayer picks the player colour or
		// the enemy colour.
		Color color = _colorSet == null ? Color.white : ( bPlayer ? _colorSet.player : _colorSet.enemy );

		addText(charObj, text, ref color, useBackgroundEffect);
	}

	public void AddText(ICharObj charObj, string text, ref Color color, bool useBackgroundEffect = false)
	{
		addText(charObj, text, ref color, useBackgroundEffect);
	}

	void addText(ICharObj charObj, string text, ref Color color, bool useBackgroundEffect)
	{
		// Without an HUDText component nothing is shown. charObj must be non-null and must have
		// trHudTarget set.
		if(_hudText == null)
			return;

		Camera gameCamera;
		Camera uiCamera;
		CameraEffector.GetGameCameras(out gameCamera, out uiCamera);

		Vector3 posColl = charObj.trHudTarget.position;

		_hudText.AddText(text, color, 0f, useBackgroundEffect, gameCamera, uiCamera, ref posColl);

	}

	public void UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		if(_hudText != null)
		{
			_hudText.UpdateVisiblity(gameCamera, uiCamera);
		}
	}
}
