/*
 * Shows a grave where a character died. SetData copies the dead character's position, scale and
 * name and registers with TriggerManager. It starts the grave sprite transparent, then runs one of
 * two paths. A summoner character fades out frame by frame in a coroutine. Any other character
 * gets the card-dead effect and a dead-out object whose callback fires when it finishes. Both
 * paths end in ShowGrave, which fades the sprite in. ClearData reverses the registration and hands
 * back the sprite data of a fade that never finished, using the fadeOut reference shared by the
 * coroutine, the callback, OnDisable and ClearData.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Grave : CachingMonoBehaviour
{
	/// <summary>
	/// Binds the grave to its character and holds any fade still running on it; fadeOut is set back
	/// to null as soon as a fade completes.
	/// </summary>
	public struct DeadCharData
	{
		public bool bPlayer;
		public ICharObj charObj;
		public SpriteCharOutBase fadeOut;

		public void CleanUp()
		{
			charObj = null;
			fadeOut = null;
		}
	}
	[SerializeField]
	tk2dSprite	_sprite;
	[SerializeField]
	GameObject	_goDeadEfx;
	private DeadCharData _deadChar;
	[SerializeField]
	private float shadowWidth = 100.0f;
	public ICharObj DeadCharObj { get { return _deadChar.charObj; } }

	void Awake()
	{
		ShadowSimple.CreateShadowSimple(cachingTR, shadowWidth);
	}

	/// <summary>
	/// A grave disabled mid-fade cleans up the fade object so it does not outlive the grave.
	/// </summary>
	void OnDisable()
	{
		if (_deadChar.fadeOut != null)
		{
			_deadChar.fadeOut.CleanUp();
			_deadChar.fadeOut = null;
		}
	}

	protected override void OnDestroy()
	{
		_deadChar.CleanUp();
		base.OnDestroy();
	}

	public bool IsOwnerChar(ICharObj deadChar)
	{
		return _deadChar.charObj == deadChar;
	}

	public void SetData(ICharObj deadChar, bool isDeadCharPlayer)
	{
		SetActive(true);
		Transform trDeadChar = deadChar.trCharObj;

		_deadChar.charObj = deadChar;
		_deadChar.bPlayer = isDeadCharPlayer;
		float startSpeed = 0f;
		// Uses the Char component on the grave's own object; ClearData removes the same component
		// with the matching Delete call.
		MonoSingleton<TriggerManager>.instance.Create_GraveObject(cachingGO.GetComponent<Char>());

		Transform trGrave = cachingTR;
		trGrave.localPosition = trDeadChar.localPosition;
		trGrave.localScale = trDeadChar.localScale;
		cachingGO.name = trDeadChar.name;
		if (_sprite != null)
		{
			_sprite.SetSprite(isDeadCharPlayer ? "Grave_01" : "Grave_02");
			Color spCol = _sprite.color;
			// startSpeed is 0, so the grave begins fully transparent and only becomes visible
			// through co_GraveFadeIn.
			spCol.a = startSpeed;
			_sprite.color = spCol;
		}

		if (deadChar.IsSummonerChar())
		{
			SpriteCharFadeOut fadeOut = SpriteCharFadeOut.Create(deadChar, true);
			_deadChar.fadeOut = fadeOut;
			StartCoroutine(co_DeadCharFadeOut(fadeOut));
		}
		else
		{
			CharEffectInstMgr.UseEffect_CardDead(deadChar);
			_deadChar.fadeOut = SpriteCharDeadOut.Create(deadChar, onCharDeadOutDone);
			// When no dead-out object is created, the done callback runs immediately so the grave
			// still appears.
			if (_deadChar.fadeOut == null)
			{
				onCharDeadOutDone();
			}
		}
	} // SetData()
	
	IEnumerator co_DeadCharFadeOut(SpriteCharFadeOut fadeOut)
	{
		// The dead effect object appears half a second after death, before the character starts
		// fading.
		yield return new WaitForSeconds(0.5f);
		if (_goDeadEfx != null) _goDeadEfx.SetActive(true);

		if (fadeOut != null)
		{
			while (true)
			{
				yield return new WaitForEndOfFrame();
				// Alpha drops by 0.025 per frame until DecAlpha returns true; clearing the shared
				// reference then stops ClearData from handing over data of a finished fade.
				if (fadeOut.DecAlpha(0.025f))
				{
					_deadChar.fadeOut = null;
					break;
				}
			}
		}
		ShowGrave();
	}

	void onCharDeadOutDone()
	{
		_deadChar.fadeOut = null;
		ShowGrave();
	}

	void ShowGrave()
	{
		if (_sprite != null)
		{
			StartCoroutine(co_GraveFadeIn());
		}
	}

	IEnumerator co_GraveFadeIn()
	{
        Color col = _sprite.color;

		float startSpeed = 0f;
		float da = 0.1f;
		while (true)
		{
			// Alpha rises by 0.1 every 0.1 seconds, so the grave is opaque after roughly ten
			// steps, about one second; the clamp keeps accumulated float error above 1 out of the
			// colour.
			yield return new WaitForSeconds(0.1f);
			startSpeed += da;
			col.a = Mathf.Clamp(startSpeed, 0f, 1f);
			_sprite.color = col;
			if ( startSpeed >= 1f )
				break;
		}
	} // co_GraveFadeIn()

	public SpriteDataPack ClearData()
	{
		SpriteDataPack spriteDataPack = null;

		if (_deadChar.fadeOut != null)
		{
			// Taken before CleanUp nulls the reference, so an unfinished fade's sprite data goes
			// to the caller instead of being lost.
			spriteDataPack = _deadChar.fadeOut.HandOverSpriteDataPack();
		}
		MonoSingleton<TriggerManager>.instance.Delete_GraveObject(cachingGO.GetComponent<Char>());
		_deadChar.CleanUp();
		if (_goDeadEfx != null) _goDeadEfx.SetActive(false);
		SetActive(false);

		return spriteDataPack;
	}
}
