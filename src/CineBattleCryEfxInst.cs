/*
 * Puts the rendered card texture onto the card meshes inside a spawned battle-cry effect.
 * CineBattleCryEfxInst.Create instantiates the effect prefab, attaches itself and collects
 * CineBattleCryCardTarget components. When the prefab has none, it adds them to each transform
 * named "Card_obj". SetReady parents the effect under the manager and turns it 180 degrees about
 * Y. It then asks the card to render and hands the texture to each target, whose material takes it
 * as main texture.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CineBattleCryCardTarget : MonoBehaviour
{
	public void Init()
	{
		// Repeated calls keep the material found the first time.
		if (_mtrlCard != null)
			return;

		Renderer    r   = GetComponent<Renderer>();

		if (r != null)
		{
			_mtrlCard   = r.material;
		}
		else
		{
			// With no renderer on this object, the first child renderer's material instance is
			// assigned to all the other child renderers, so one SetTexture call updates them all.
			Renderer[]  rArray = GetComponentsInChildren<Renderer>(true);

			if (rArray != null)
			{
				foreach (var render in rArray)
				{
					r = render as Renderer;

					if (_mtrlCard == null)
						_mtrlCard = r.material;
					else
						r.material = _mtrlCard;
				}
			}
		}
	}

	public void SetTexture(Texture tex)
	{
		if (_mtrlCard != null)
			_mtrlCard.mainTexture = tex;
	}

	void OnDestroy()
	{
		_mtrlCard = null;
	}
	
	Material		_mtrlCard;
}



public class CineBattleCryEfxInst : CachingMonoBehaviour
{
	public static CineBattleCryEfxInst Create(GameObject prefab)
	{
		CineBattleCryEfxInst ctrl = null;

		if (prefab != null)
		{
			GameObject instance = GameObject.Instantiate(prefab) as GameObject;

			ctrl = instance.AddComponent<CineBattleCryEfxInst>();

			ctrl.init();
		}

		return ctrl;
	}

	protected override void OnDestroy()
	{
		_lstTarget = null;
		base.OnDestroy();
	}

	void init()
	{
		Transform tr = cachingTR;

		CineBattleCryCardTarget[] targets = tr.GetComponentsInChildren<CineBattleCryCardTarget>();

		if (targets != null && targets.Length > 0)
		{
			_lstTarget = new List<CineBattleCryCardTarget>(targets);
		}
		else
		{
			_lstTarget = new List<CineBattleCryCardTarget>();
			fillTargets(tr);
		}
	}

	void fillTargets(Transform tr)
	{
		int count = tr.childCount;

		for (int i = 0; i < count; i++)
		{
			Transform trChild = tr.GetChild(i);

			// The search does not descend below a match, so a "Card_obj" nested under another
			// "Card_obj" is not collected.
			if ("Card_obj".Equals(trChild.name))
			{
				CineBattleCryCardTarget target = trChild.gameObject.AddComponent<CineBattleCryCardTarget>();
				target.Init();
				_lstTarget.Add(target);
			}
			else
			{
				fillTargets(trChild);
			}
		}
	}

	public void SetReady(Transform trParent, CineBattleCryCard cineCard, ICharObj charObj)
	{
		Transform tr = cachingTR;

		tr.parent = trParent;
		tr.localPosition = Vector3.zero;
		tr.localRotation = Quaternion.Euler(0, 180f, 0);
		tr.localScale = Vector3.one;

		if (cineCard != null && _lstTarget != null)
		{
			RenderTexture tex = cineCard.DoRender(charObj);

			// A null texture leaves the targets' materials unchanged.
			if (tex != null)
			{
				foreach (var target in _lstTarget)
				{
					target.SetTexture(tex);
				}
			}
		}
	}

	List<CineBattleCryCardTarget>   _lstTarget;
}
