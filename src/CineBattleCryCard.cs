/*
 * Renders a character card into an offscreen RenderTexture for the battle-cry cinematic. Load
 * instantiates the card prefab, makes sure the component exists and runs init. Init picks a
 * texture format, creates the texture, points the camera at it and leaves the object inactive, far
 * from the origin. DoRender activates the object, fills the card UI with owned-card data and
 * renders the camera once into the texture. OnDestroy releases the texture.
 */
using UnityEngine;
using System;

public class CineBattleCryCard : CachingMonoBehaviour
{
	public static CineBattleCryCard Load(Transform trParent)
	{
		GameObject goPrefab = SR_Global.Resource_Load_Test("Prefab/UI/InGame/CineBattleCryCard") as GameObject;

		if (goPrefab == null)
			return null;

		GameObject goInstance = GameObject.Instantiate(goPrefab) as GameObject;

		CineBattleCryCard ctrl = goInstance.GetComponent<CineBattleCryCard>();

		if (ctrl == null)
			ctrl = goInstance.AddComponent<CineBattleCryCard>();

		// If init fails, the instance is destroyed and null is returned, so callers must check the
		// result.
		if (!ctrl.init(trParent))
		{
			UnityEngine.Object.Destroy(goInstance);
			goInstance = null;
			ctrl = null;
		}

		return ctrl;
	}

	bool init(Transform trParent)
	{
		RenderTextureFormat rtFormat = RenderTextureFormat.ARGB32;
		// The 16-bit formats are tried in this order, and ARGB32 is kept when neither is
		// supported.
		RenderTextureFormat[] arrPreferFormats = { RenderTextureFormat.ARGB4444, RenderTextureFormat.ARGB1555 };
		
		foreach (var preferFormat in arrPreferFormats)
		{
			if (SystemInfo.SupportsRenderTextureFormat(preferFormat))
			{
				rtFormat = preferFormat;
				break;
			}
		}

		_texCineBattleCryCard = new RenderTexture(_texWidth, _texHeight, 0, rtFormat);

		if (_texCineBattleCryCard == null)
			return false;

		if (!_texCineBattleCryCard.Create())
		{
			_texCineBattleCryCard.Release();
			_texCineBattleCryCard = null;
			return false;
		}

		_camera.targetTexture = _texCineBattleCryCard;
		// Pinning the manual, minimum and maximum heights to the texture height makes the UI lay
		// out against the texture (168 by default) and not against the screen.
		_uiRoot.manualHeight = _texHeight;
		_uiRoot.minimumHeight = _texHeight;
		_uiRoot.maximumHeight = _texHeight;

		Transform tr = cachingTR;
		tr.parent = trParent;
		// Parked far from the origin, the same offset the manager uses, so the card camera's
		// content stays away from the game scene.
		tr.localPosition = new Vector3(-99999f, -99999f, -99999f);

		SetActive(false);

		return true;
	}

	protected override void OnDestroy()
	{
		_uiRoot   = null;
		_camera   = null;
		_uiCard   = null;

		if (_texCineBattleCryCard != null)
		{
			_texCineBattleCryCard.Release();
			_texCineBattleCryCard = null;
		}

		base.OnDestroy();
	}

	public RenderTexture DoRender(ICharObj charObj)
	{
		if (_texCineBattleCryCard != null)
		{
			SetActive(true);

			int iCharPID = charObj.GetPID();

			int iLevel = 0;
			byte byEnhance = 0;
			byte byEvolution = 0;

			PlayerCharInfo charInfo = Info_Manager.instance.Card.GetMyCard(iCharPID, false);

			// Level, enhance and evolution stay 0 unless the returned entry's PID matches the
			// character's PID.
			if (charInfo.iCard_PID == iCharPID)
			{
				iLevel = charInfo.GetLevel();
				byEnhance = charInfo.byEnhance;
				byEvolution = charInfo.byEvolution;
			}

			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.MAIN, iCharPID, iLevel, byEnhance, byEvolution, true);

			// The camera renders once on demand, and the object stays active until the manager
			// deactivates it when the effect finishes.
			_camera.Render();
		}

		return _texCineBattleCryCard;
	}



	[SerializeField]
	UIRoot					_uiRoot;

	[SerializeField]
	Camera					_camera;

	[SerializeField]
	SRCardObjectCreator		_uiCard;

	RenderTexture			_texCineBattleCryCard;

	[SerializeField]
	int						_texWidth   = 115;

	[SerializeField]
	int						_texHeight  = 168;
}
