/*
 * Runs the battle-cry cinematic as a lazily created singleton. checkThis creates a persistent
 * GameObject, parked far from the origin, that holds the card renderer and, in the game scene, the
 * in-game UI references and the battle-cry panel. PlayCineBattleCryEfx records the character and
 * effect, hides the other anchored UI, shows the panel, readies the effect and registers a finish
 * handler with an EffectAnimWatcher. Finishing or a force-quit destroys the effect, restores the
 * UI and notifies the character and camera. An attack animation event that arrives during playback
 * is only recorded, and is passed to the character at finish.
 */
using UnityEngine;
using System;

public class CineBattleCryEfxMgr : CachingMonoBehaviour
{



	static CineBattleCryEfxMgr This = null;



	static bool checkThis()
	{
		if (This == null)
		{
			GameObject go = new GameObject("___CineBattleCryEfx__");
			GameObject.DontDestroyOnLoad(go);
			This = go.AddComponent<CineBattleCryEfxMgr>();
			This.init();
		}

		return This != null;
	}


	public static void Preload()
	{
		checkThis();
	}


	public static void UnLoad()
	{
		if (This != null)
		{
			// This is cleared at once because Destroy is deferred to the end of the frame;
			// OnDestroy later clears it again and destroys the panel.
			GameObject.Destroy(This.cachingGO);
			This = null;
		}
	}

	/// <summary>
	/// The manager survives scene loads, so this must run after a load to rebind the UI references
	/// to the new scene's UIAnchor.
	/// </summary>
	public static void PostChangeScene()
	{
		if (This != null)
		{
			This.initInGameUI();
		}
	}


	public static void OnOptionPopupClosed(bool useCineBattleCry)
	{
		if (useCineBattleCry)
			Preload();
		else
			UnLoad();
	}



	public static bool	IsCineBattleCryChar(ICharObj charObj)
	{
		return This == null ? false : This.isCineBattleCryChar(charObj);
	}


	public static bool IsCineBattleCryPlaying()
	{
		return This == null ? false : This.isCineBattleCryPlaying();
	}




	public static void PlayCineBattleCryEfx(ICharObj charObj, CineBattleCryEfxInst efxInst)
	{
		if (checkThis())
		{
			This.playCineBattleCryEfx(charObj, efxInst);
		}
	}


	public static bool OnAniEventAttackBattleCry(ICharObj charObj)
	{
		bool isCineBattleCryChar = false;

		// Only the character that is currently playing gets true; for any other character nothing
		// is recorded.
		if (This != null && This.isCineBattleCryChar(charObj))
		{
			This.onAniEventAttackBattleCry();
			isCineBattleCryChar = true;
		}

		return isCineBattleCryChar;
	}

	public static void ForceQuitCineBattleCryEfxByUI()
	{
		if (This != null)
			This.forceQuitCineBattleCryEfxByUI();
	}


	public static bool ForceQuitCineBattleCryEfxIfThisChar(ICharObj charObj)
	{
		bool res = false;

		if (This != null && This.isCineBattleCryChar(charObj))
		{
			This.forceQuitCineBattleCryEfx();
			res = true;
		}

		return res;
	}




	protected override void OnDestroy()
	{
		This = null;

		_cineCard           = null;
		_instEfx            = null;
		_playCharObj        = null;
		_goInGameUIs        = null;

		if (_uiCineBattleCry != null)
		{
			// The panel is parented under the scene's UIAnchor and not under this object, so it
			// has to be destroyed explicitly.
			GameObject.Destroy(_uiCineBattleCry.cachingGO);
			_uiCineBattleCry = null;
		}

		base.OnDestroy();
	}

	void init()
	{
		Transform tr = cachingTR;

		tr.localPosition = _posAdjust;
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;

		if (_cineCard == null)
			_cineCard = CineBattleCryCard.Load(tr);

		// Outside the game scene, the UI is set up later by PostChangeScene.
		if (SR_SceneManager.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game)
			initInGameUI();
	}


	void initInGameUI()
	{
		UIAnchor uiAnchor = UnityEngine.Object.FindObjectOfType<UIAnchor>();

		if (uiAnchor == null)
			return;

		Transform tr = uiAnchor.transform;
		int count = tr.childCount;

		if (count > 0)
		{
			// The children are captured before the panel is added under the same anchor, so hiding
			// them later leaves the panel visible.
			_goInGameUIs = new GameObject[count];

			for (int i = 0; i < count; i++)
			{
				_goInGameUIs[i] = tr.GetChild(i).gameObject;
			}
		}

		_uiCineBattleCry = UI_InGameUI_CineBattleCry.Load(tr);
	}




	bool isCineBattleCryChar(ICharObj charObj)
	{
		return _playCharObj == charObj;
	}


	bool isCineBattleCryPlaying()
	{
		return _instEfx != null;
	}


	void setActiveInGameUIs(bool bActive)
	{
		if (_goInGameUIs == null)
			return;

		foreach (var go in _goInGameUIs)
		{
			go.SetActive(bActive);
		}
	}



	void playCineBattleCryEfx(ICharObj charObj, CineBattleCryEfxInst efxInst)
	{
		Info_Char.Master_Char charInfo = charObj.GetMasterCharInfo();
		// Without master info, the call returns without recording or showing anything.
		if (charInfo == null)
			return;

		_playCharObj					= charObj;
		_instEfx						= efxInst;
		// Cleared here so that only an attack event raised during this playback is forwarded at
		// finish.
		_isReservedAniEventAttackBattleCry = false;

		CameraEffector.OnCineBattleCryEfxStart();

		setActiveInGameUIs(false);

		if (_uiCineBattleCry != null)
			_uiCineBattleCry.OnCineBattleCryEfxStart(charInfo.BattleCrySkillPID);

		Transform tr = cachingTR;

		_playCharObj.OnCineBattleCryEfxStart(tr);

		_instEfx.SetReady(tr, _cineCard, charObj);
		
		EffectAnimWatcher watcher = EffectAnimWatcher.Create(_instEfx.cachingGO, 0.0f);
		// The finish handler is the only place that destroys the effect and restores the UI;
		// force-quits call it directly.
		watcher.CheckStart(onCineBattleCryEfxFinished);
	}

	void onCineBattleCryEfxFinished(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		if (_cineCard != null)
			_cineCard.SetActive(false);

		if (_instEfx != null)
		{
			GameObject.Destroy(_instEfx.cachingGO);
			_instEfx = null;
		}

		setActiveInGameUIs(true);

		if (_uiCineBattleCry != null)
			_uiCineBattleCry.OnCineBattleCryEfxFinish();

		if (_playCharObj != null)
			_playCharObj.OnCineBattleCryEfxFinish(_isReservedAniEventAttackBattleCry);

		// The camera gets the character before _playCharObj is cleared just below.
		CameraEffector.OnCineBattleCryEfxFinish(_playCharObj);

		_playCharObj = null;
		_isReservedAniEventAttackBattleCry = false;
	}


	void onAniEventAttackBattleCry()
	{
		_isReservedAniEventAttackBattleCry = true;
	}


	void forceQuitCineBattleCryEfx()
	{
		if (_instEfx != null)
		{
			// The effect is deactivated before the handler destroys it, and the handler is passed
			// a null watcher and false.
			_instEfx.SetActive(false);
			onCineBattleCryEfxFinished(null, false);
		}

		// Cleared even when no effect was playing.
		_playCharObj = null;
	}


	void forceQuitCineBattleCryEfxByUI()
	{
		SoundManager.instance.OnCineBattleCryEfxForceQuit();

		// While a character is recorded, only the character is notified and the effect is not
		// ended here; otherwise the effect is ended directly.
		if (_playCharObj != null)
		{
			_playCharObj.OnCineBattleCryEfxForceQuitByUI();
		}
		else
		{
			forceQuitCineBattleCryEfx();
		}
	}




	Vector3                             _posAdjust = new Vector3(-99999f, -99999f, -99999f);

	CineBattleCryCard					_cineCard;

	GameObject[]                        _goInGameUIs;

	UI_InGameUI_CineBattleCry			_uiCineBattleCry;

	CineBattleCryEfxInst				_instEfx;
	ICharObj                            _playCharObj;
	bool                                _isReservedAniEventAttackBattleCry;
}
