/*
 * Singleton that owns a pool of Grave objects parented under its own transform. CreateGrave takes
 * a grave from the pool and binds it to a dead character. DeleteGrave finds the grave owning a
 * character, clears it, returns it to the pool and passes back any sprite data from an unfinished
 * fade. The pool exists from Awake until OnDestroy. While it is null, most public methods return
 * zero, null or do nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class GraveManager : MonoSingleton<GraveManager>
{
	ReusableGraveInstMgr	_rscMgr;
	/// <summary>
	/// Counts only graves currently handed out, not the preloaded or released ones waiting in the
	/// queue.
	/// </summary>
	public int	GraveCount { get { return _rscMgr == null ? 0 : _rscMgr.ActiveCount; } }
    protected override void Awake()
	{
		base.Awake();
		_rscMgr = new ReusableGraveInstMgr(cachingTR);
	}

	protected override void OnDestroy()
	{
		if (_rscMgr != null)
		{
			_rscMgr.CleanUp();
			_rscMgr = null;
		}
		base.OnDestroy();
	}

	public void OnLoadStageObject()
	{
		if (_rscMgr != null)
		{
			// Creates three inactive graves ahead of time so the first deaths in a stage reuse
			// them instead of instantiating.
			_rscMgr.Preload(3, cachingTR);
		}
	}

	public void CreateGrave(Char deadChar)
	{
		if (_rscMgr != null)
		{
			_rscMgr.CreateGrave(deadChar);
		}
	}

	/**
	 * @return SpriteDataPack : 정리가 덜 된 상태에서 Character 인스턴스만 정리될 때
	 *						fadeOut의 sprite정보를 Character에게 넘겨줘서 Character 쪽에서 처리한다.
	 */
	public SpriteDataPack DeleteGrave(ICharObj deadChar, bool explotion = false)
	{
		if (explotion)
		{
			CharEffectInstMgr.UseEffect_Base(CharEffectLinker.E_BASE_EFFECT.Grave_Explotion, deadChar);
		}
		// The explosion effect plays even when no grave matches. Null comes back when deadChar or
		// the pool is null, when no grave matches, or when the matching grave's fade had already
		// completed.
		return deadChar == null || _rscMgr == null ? null : _rscMgr.DeleteGrave(deadChar);
	}

	public bool IsExistGraveByChar(ICharObj deadChar)
	{
		return _rscMgr.IsExistByChar(deadChar);
	}

	public void DeleteGraveAll()
	{
		if (_rscMgr != null)
		{
			_rscMgr.UnuseAll();
		}
	}

	public Char[]	GetDeadChars()
	{
		return _rscMgr == null ? null : _rscMgr.GetDeadChars();
	}

	class	ReusableGraveInstMgr : ResuableInstMgr<Grave>
	{
		public int ActiveCount { get { return _activeList.Count; } }
		Transform	_trParent;
		GameObject	_prefab;

		public ReusableGraveInstMgr(Transform trParent)
		{
			_trParent = trParent;
			// The prefab is loaded once per pool; when loading fails, CreateNew returns null for
			// every request.
			_prefab = SR_Global.Resource_Load_Test("Prefab/Common/Grave") as GameObject;
		}

		public override void CleanUp()
		{
			_trParent = null;
			_prefab = null;
			base.CleanUp();
		}
		protected override Grave CreateNew()
		{
			Grave grave = null;
			if (_prefab != null)
			{
				GameObject go = GameObject.Instantiate(_prefab) as GameObject;
				grave = go.GetComponent<Grave>();
				// An instantiated object without a Grave component is destroyed at once, and null
				// is returned to the pool.
				if (grave != null)
				{
					grave.SetParent(_trParent, false);
                }
				else
				{
					GameObject.Destroy(go);
				}
			}
			return grave;
		}

		public void CreateGrave(Char deadChar)
		{
			Grave grave = GetOne();
			if (grave != null)
			{
				// The player-tag flag decides which of the two grave sprites Grave.SetData shows.
				grave.SetData(deadChar, deadChar.IsPlayerTag());
			}
		}

		public SpriteDataPack DeleteGrave(ICharObj deadChar)
		{
			SpriteDataPack spriteDataPack = null;
			// Only the first grave owned by the character is cleared. The break is also required
			// because Unuse removes the grave from _activeList while that list is being
			// enumerated.
			foreach (Grave grave in _activeList)
			{
				if (grave.IsOwnerChar(deadChar))
				{
					spriteDataPack = grave.ClearData();
					Unuse(grave);
					break;
				}
			}
			return spriteDataPack;
		}

		public Char[]	GetDeadChars()
		{
			Char[] result = null;
			if (_activeList.Count > 0)
			{
				// Graves whose dead object is not a Char are skipped, and null rather than an
				// empty array is returned when none qualify.
				List<Char>	deadList = new List<Char>();
				foreach (Grave grave in _activeList)
				{
					Char deadChar = grave.DeadCharObj as Char;
					if (deadChar != null)
					{
						deadList.Add(deadChar);
					}
				}

				if (deadList.Count > 0)
				{
					result = deadList.ToArray();
				}
				deadList.Clear();
			}
			return result;
		}
		public void	UnLoad()
		{
			// Only active graves are destroyed here; queued inactive ones are merely dropped from
			// the pool by CleanUp.
			foreach (Grave grave in _activeList)
			{
				GameObject.Destroy(grave.cachingGO);
			}
			CleanUp();
		}

		public bool IsExistByChar(ICharObj deadChar)
		{
			foreach (Grave grave in _activeList)
			{
				if (grave.IsOwnerChar(deadChar))
				{
					return true;
				}
			}
			return false;
		}
	} // class ReusableGraveInstMgr
}
