/*
 * Owns one HUD damage-text object per DamageText animation type, plus a gold-drop manager, under a
 * child object named DamageText. AddText picks the text object by the animation byte and forwards
 * the text to it. UpdateVisiblity passes both cameras to every existing text object and to the
 * gold-drop manager.
 */
using UnityEngine;

public class HudDamageTextMgr : CachingMonoBehaviour
{
	private Hud_DamageText[] _texts;
	private HudGoldDropReusableMgr _mgrGoldDrop;
	
	public static HudDamageTextMgr Create(GameObject goParent, Hud_DamageTextLinker linker, GameObject prefabGoldDrop)
	{
		HudDamageTextMgr newMgr = null;

		// Without a linker no GameObject is created and Create returns null.
		if (linker != null)
		{
			GameObject mgrGo = NGUITools.AddChild(goParent);
			mgrGo.name = "DamageText";
			newMgr = mgrGo.AddComponent<HudDamageTextMgr>();

			newMgr.init(linker, prefabGoldDrop);
		}

		return newMgr;
	}
	
	private void init(Hud_DamageTextLinker linker, GameObject prefabGoldDrop)
	{
		GameObject go = cachingGO;

		int cntText = (int)DamageText.EANIMATION.END;

		_texts = new Hud_DamageText[cntText];

		// Slots beyond the prefab count stay null. With the 8 animation types and 6 prefabs,
		// ADD_DAMAGE and DEL_DAMAGE get no text object, and AddText does nothing for them.
		int cntMin = Mathf.Min(cntText, linker.prefabs.Length);
		for (int i = 0; i < cntMin; ++i)
		{
			_texts[i] = HudInstT<Hud_DamageText>.CreateInst(go, linker.prefabs[i], true);
		}

		//gold drop
		_mgrGoldDrop = HudGoldDropReusableMgr.Create(cachingTR, prefabGoldDrop);
	}

	

	protected override void OnDestroy()
	{
		_texts = null;

		// This manager created the gold-drop manager, so it cleans it up here.
		if (_mgrGoldDrop != null)
		{
			_mgrGoldDrop.CleanUp();
			_mgrGoldDrop = null;
		}
		
		base.OnDestroy();
	}
	
	private Hud_DamageText getDamageText(byte byAniType)
	{
		// An out-of-range byte, or a call before init, yields null rather than an exception.
		if (_texts == null || byAniType >= _texts.Length)
		{
			return null;
		}

		return _texts[byAniType];
	}
	
	public void AddText(
		ICharObj charObj,
		byte byAniType, string text, 
		bool bPlayer, bool useBackgroundEffect = false)
	{
		Hud_DamageText damageText = getDamageText(byAniType);
		if (damageText != null)
		{
			damageText.AddText(charObj, text, bPlayer, useBackgroundEffect);
		}
	}
	
	public void AddText(
		ICharObj charObj, 
		byte byAniType, string text, ref Color color,
		bool useBackgroundEffect = false)
	{
		Hud_DamageText damageText = getDamageText(byAniType);
		if (damageText != null)
		{
			damageText.AddText(charObj, text, ref color, useBackgroundEffect);
		}
	}
	
	public void PlayGoldDrop(ICharObj charObj)
	{
		if (_mgrGoldDrop != null)
		{
			_mgrGoldDrop.Play(charObj);
		}
	}

	public void UpdateVisiblity(Camera gameCamera, Camera uiCamera)
	{
		
		if (_texts != null)
		{
			var iter = _texts.GetEnumerator();
			while (iter.MoveNext())
			{
				Hud_DamageText ht = iter.Current as Hud_DamageText;
				if (ht != null)
				{
					ht.UpdateVisiblity(gameCamera, uiCamera);
				}
			}
		}
		
		if (_mgrGoldDrop != null)
		{
			_mgrGoldDrop.UpdateVisiblity(gameCamera, uiCamera);
		}
	}
}
