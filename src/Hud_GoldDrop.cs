/*
 * Shows a gold-drop HUD effect over a character. Play projects the character's effect-center point
 * to UI space and activates the HUD only if that point is visible. It then starts the animation
 * watcher, whose completion goes to the delegate set by LinkPlayDoneRecvFunc. UpdateVisiblity
 * later re-projects the stored world point with the given cameras.
 */
using UnityEngine;

public class Hud_GoldDrop : HudInstT<Hud_GoldDrop>
{
	public delegate void PlayDoneDelegate(Hud_GoldDrop inst);

	private EffectAnimWatcher _animWatcher = null;
	private PlayDoneDelegate _onPlayDone = null;

	private Vector3 _posWorld = Vector3.zero;


	protected override void onInit()
	{
		_animWatcher = EffectAnimWatcher.Create(cachingGO, 0f);
	}

	protected override void OnDestroy()
	{
		_animWatcher = null;

		base.OnDestroy();
	}


	public void LinkPlayDoneRecvFunc(PlayDoneDelegate playDoneRecvFunc)
	{
		_onPlayDone = playDoneRecvFunc;
	}

	public bool Play(ICharObj charObj)
	{
		Vector3 pos = charObj.trEffectCenterRoot.position;

		Vector3 posUI;
		bool bVisible = CameraEffector.CheckVisibility(ref pos, out posUI);

		SetActive(bVisible);

		if (bVisible)
		{
			// pos is passed to CheckVisibility by ref, so the point stored here is whatever that
			// call leaves in it.
			_posWorld = pos;

			CameraEffector.AdjustPosUI(cachingTR, ref posUI);

			if (_animWatcher != null) _animWatcher.CheckStart(onPlayDoneDelegate);
		}

		return bVisible;
	}

	private void onPlayDoneDelegate(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		if (_onPlayDone != null) _onPlayDone(this);
	}

	public bool UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		Vector3 posUI;
		bool bVisible = HUDText.CheckVisibility(gameCamera, _posWorld, out posUI);

		if (bVisible)
		{
			HUDText.AdjustPosUI(uiCamera, cachingTR, ref posUI);
		}

		return bVisible;
	}
}
