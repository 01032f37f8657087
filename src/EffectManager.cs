/*
 * Keeps a reusable pool of hit-effect GameObjects, keyed by an int skill ID, and computes world
 * and local positions where effects are placed. GetHitEffect hands back an inactive pooled object
 * for the skill, or calls AddSkillHitEffect to instantiate one and file it in the pool.
 * RemoveEffectCheck takes an object out of the pool, and UnLoad and OnDestroy destroy every pooled
 * object. The static CalculatePos overloads resolve a target to a Char when one is present, then
 * add a height chosen by ORDERTYPE. GetEffectPos builds on them, mirroring an offset on x
 * according to facing or relative position.
 */
using System.Collections.Generic;

using UnityEngine;

public class EffectManager : MonoSingleton<EffectManager>
{
	public enum ORDERTYPE
	{
		LOW_CENTER,
		MID_CENTER,
		TOP_CENTER,
		CUSTOM_PLAYER,
		CUSTOM_ENEMY,
		GAME_CAMERA_POS,
		CUSTOM_ENEMY_LOW,
		CUSTOM_ENEMY_TOP
	}

	public enum EFFECTTYPE
	{
		DEAD,
		SPAWN,		
	}

	/// <summary>
	/// Maps a skill PID (AddSkillHitEffect files under skillInfo.iPID) to its pooled blocks, and
	/// each block keeps the effect and its local scale from when it was filed. A key is created on
	/// first add and dropped by RemoveEffectCheck once its list empties.
	/// </summary>
	private Dictionary<int, List<HitEffectBlock>> dicSkillHitEffectList = new Dictionary<int, List<HitEffectBlock>>();

	public void ClearSkillHitEffectList()
	{
		if (this.dicSkillHitEffectList != null)
			this.dicSkillHitEffectList.Clear();
	}

	public override void Init()
	{
		// A disabled component gets no Update callbacks from Unity, so this manager acts only when
		// its methods are called.
		enabled = false;
	}

	public override void Load()
	{
	}

	public override void UnLoad()
	{
		DestroySkillHitEffectList();
	}

	/// <summary>
	/// Destroys each pooled GameObject and calls Remove on its block, working on an array copy
	/// rather than the live list, then hands each list and finally the dictionary to the Util
	/// helpers.
	/// </summary>
	private void DestroySkillHitEffectList()
	{
		if (dicSkillHitEffectList != null)
		{
			//Key값으로 foreach문을 돈다.
			foreach (KeyValuePair<int, List<HitEffectBlock>> pair in dicSkillHitEffectList)
			{
				//List를 가져와서
				List<HitEffectBlock> list = pair.Value;
				//List를 ToArray()로 동적할당으로 전환해준 뒤 foreach문을 돈다.
				//그 이유는 Destory하면서도 다른 메서드에서 같이 건드리기 때문에 레퍼런스 형태로 삭제하기 어렵다. 때문에 동적할당으로 복사하여 Destory하는 것.
				HitEffectBlock[] eh = list.ToArray();

				//AddSkillHitEffect 메서드에서 instantiate로 직접 넣은 오브젝트들은 자유롭게 Destory 할 수 있다.
				for (int i = 0; i < eh.Length; ++i)
				{
					// Unity's overloaded == makes an object already destroyed elsewhere read as
					// null, so such entries skip Destroy but still get Remove.
					if (eh[i].goEffect != null)
					{
						Object.Destroy(eh[i].goEffect);
						eh[i].goEffect = null;
					}
					eh[i].Remove();

					eh[i] = null;
				}

				Util.ListDeleteAll(list);
				eh = null;

			}
			Util.DicDeleteAllToKeyIntList(dicSkillHitEffectList, false);

		}
	}

	protected override void OnDestroy()
	{
		// The pool is emptied before the dictionary reference is dropped;
		// ClearSkillHitEffectList's null check makes a later call do nothing.
		DestroySkillHitEffectList();

		dicSkillHitEffectList = null;

		base.OnDestroy();
	}

	private void DestroyObjects(Transform trans)
	{
		for (int i = 0; trans.childCount > i; ++i)
		{
			DestroyObjects(trans.GetChild(i));
		}

		MeshFilter mf = trans.GetComponent<MeshFilter>();
		if (mf != null)
		{
			Object.Destroy(mf);
		}
		MeshRenderer mr = trans.GetComponent<MeshRenderer>();
		if (mr != null)
		{
			Object.Destroy(mr);
		}

		if (trans.GetComponent<Renderer>() != null && trans.GetComponent<Renderer>().material != null)
		{
			Texture a = trans.GetComponent<Renderer>().material.mainTexture;
			if (a != null)
				Resources.UnloadAsset(a);
		}
	}

	/// <summary>
	/// Writes the result into skillBaseEffectPos and returns it. For CUSTOM_PLAYER, effectPos is an
	/// offset from the caster's mid-centre: offset (1,2,0) and a caster at (10,0,0) with centre
	/// height 1.5 facing left gives (-1,2,0)+(10,1.5,-1) = (9,3.5,-1).
	/// </summary>
	public static Vector3 GetEffectPos(ref Vector3 skillBaseEffectPos, EffectManager.ORDERTYPE orderType, Vector3 effectPos, Char castChar, Char effectTargetChar, Vector3 CastCharPos = default(Vector3))
	{
		Vector3 calPos = Vector3.zero;

		if (orderType == ORDERTYPE.CUSTOM_PLAYER)
		{
			skillBaseEffectPos = effectPos;

			if (castChar != null)
			{
				calPos = CalculatePos(castChar, ORDERTYPE.MID_CENTER);

				// A caster facing negative x mirrors the offset so it stays on the caster's facing
				// side.
				if (castChar.vDirection.x < 0f)
					skillBaseEffectPos.x *= -1f;
			}
			else
				calPos = CastCharPos;

			skillBaseEffectPos += calPos;
		}
		else if (orderType == ORDERTYPE.CUSTOM_ENEMY || orderType == ORDERTYPE.CUSTOM_ENEMY_LOW || orderType == ORDERTYPE.CUSTOM_ENEMY_TOP)
		{
			// With no target, the enemy cases leave skillBaseEffectPos as the caller passed it.
			if (effectTargetChar != null)
			{
				skillBaseEffectPos = effectPos;

				if (orderType == ORDERTYPE.CUSTOM_ENEMY_LOW)
					calPos = CalculatePos(effectTargetChar, ORDERTYPE.LOW_CENTER);
				else if (orderType == ORDERTYPE.CUSTOM_ENEMY_TOP)
					calPos = CalculatePos(effectTargetChar, ORDERTYPE.TOP_CENTER);
				else
					calPos = CalculatePos(effectTargetChar, ORDERTYPE.MID_CENTER);
				if (castChar != null)
				{
					// A target left of the caster mirrors the x offset, so the same data works
					// from either side.
					if (effectTargetChar.cachingTR.position.x < castChar.cachingTR.position.x)
						skillBaseEffectPos.x *= -1f;
				}

				skillBaseEffectPos += calPos;
			}
			else
			{
				Debug.Log("");
			}
		}
		else if (orderType == ORDERTYPE.GAME_CAMERA_POS)
		{
			// The camera case uses effectPos as given, with no character offset.
			skillBaseEffectPos = effectPos;
		}
		else
		{
			// LOW_CENTER, MID_CENTER and TOP_CENTER ignore effectPos and use the caster's anchor,
			// or CastCharPos when there is no caster.
			if (castChar != null)
				skillBaseEffectPos = CalculatePos(castChar, orderType);
			else
				skillBaseEffectPos = CastCharPos;
		}

		return skillBaseEffectPos;
	}

	// Calculate pos .
	// skill obj Trans pos and type to calculatePos...
	public static Vector3 CalculatePos(Char_Skill_Object CharSkillObj, EffectManager.ORDERTYPE type)
	{
		return CalculatePos(CharSkillObj.cachingTR, type);
	}

	// transform Trans pos and type to calculatePos...
	public static Vector3 CalculatePos(Transform Trans, EffectManager.ORDERTYPE type)
	{
		// A Transform without a Char returns its raw position, with no z shift or height added.
		Char component = Trans.GetComponent<Char>();
		return component == null ? Trans.position : CalculatePos(component, type);
	}

	public static Vector3 CalculatePos(GameObject go, EffectManager.ORDERTYPE type)
	{
		Char component = go.GetComponent<Char>();
		return component == null ? go.transform.position : CalculatePos(component, type);
	}

	// transform Trans pos and type to calculatePos...
	public static Vector3 CalculatePos(Char c, EffectManager.ORDERTYPE type)
	{
		Vector3 vPos = c.cachingTR.position;
		// Moves the effect one unit toward negative z, so a Char at (3,0,5) yields (3,0,4) before
		// the height is added.
		vPos.z--;
		// LOW_CENTER and any type not listed keep the feet height; MID and TOP add the Char's
		// local centre or top height.
		switch (type)
		{
			case EffectManager.ORDERTYPE.LOW_CENTER:
				break;
			case EffectManager.ORDERTYPE.MID_CENTER:
				vPos.y += c.GetLocalCenterY();
				break;
			case EffectManager.ORDERTYPE.TOP_CENTER:
				vPos.y += c.GetLocalTopY();
				break;
		}
		return vPos;
	}

	// CharSkillObj and type to set effectpos...
	public static Vector3 CalculateLocalPos(Char_Skill_Object skillObj, EffectManager.ORDERTYPE type)
	{
		return CalculateLocalPos(skillObj.cachingTR, type);
	}

	// Trans and type to set effectpos...
	public static Vector3 CalculateLocalPos(Transform Trans, EffectManager.ORDERTYPE type)
	{
		return CalculateLocalPos(Trans.GetComponent<Char>(), type);
	}

	// GameObject go and type to set effectpos...
	public static Vector3 CalculateLocalPos(GameObject go, EffectManager.ORDERTYPE type)
	{
		return CalculateLocalPos(go.GetComponent<Char>(), type);
	}

	// Char c and type to set effectpos...
	public static Vector3 CalculateLocalPos(Char c, EffectManager.ORDERTYPE type)
	{
		// Local counterpart of CalculatePos: x stays 0 and z is -1. A missing Char, as when the
		// Transform or GameObject has none, gives (0,0,-1).
		Vector3 localPos = new Vector3(0f, 0f, -1f);

		if ( c != null )
		{
			switch ( type )
			{
				case EffectManager.ORDERTYPE.LOW_CENTER:
					localPos = new Vector3(0f, 0f, -1f);
					break;
				case EffectManager.ORDERTYPE.MID_CENTER:
					localPos = new Vector3(0f, c.GetLocalCenterY(), -1f);
					break;
				case EffectManager.ORDERTYPE.TOP_CENTER:
					localPos = new Vector3(0f, c.GetLocalTopY(), -1f);
					break;
			}
		}
		return localPos;
	}

	/// <summary>
	/// Creates the list on first use, and records the current localScale so a caller can restore it
	/// after rescaling the effect.
	/// </summary>
	public void AddHitEffect(int skillPID, GameObject hitEffect)
	{
		if(!dicSkillHitEffectList.ContainsKey(skillPID))
		{
			dicSkillHitEffectList.Add(skillPID, new List<HitEffectBlock>());
		}

		dicSkillHitEffectList[skillPID].Add(new HitEffectBlock(hitEffect, hitEffect.transform.localScale));
	}


	/// <summary>
	/// An inactive pooled object counts as free. The first one found is handed back with its
	/// destroy callback rebound and its stored scale written to originScale. efxPrefabNameForSound
	/// is set only when the skill already has a list, and stays null when a new object is created
	/// for a skill that has none.
	/// </summary>
	public GameObject GetHitEffect(int skillPID, Info_Skill.Master_Skill skillInfo, out string efxPrefabNameForSound, ref Vector3 originScale, deleCallBackFunction deleEffect3DDestroy = null)
	{
		efxPrefabNameForSound = null;

		if (dicSkillHitEffectList.ContainsKey(skillPID))
		{
			efxPrefabNameForSound = skillInfo.strHitEffect;
			foreach (var v in dicSkillHitEffectList[skillPID])
			{
				if (v.goEffect != null && !v.goEffect.activeSelf)
				{
					Effect3D_Destroy eDestory = v.goEffect.GetComponent<Effect3D_Destroy>();
					if (eDestory != null)
						eDestory.deleCallBack = deleEffect3DDestroy;

					originScale = v.originScale;
					return v.goEffect;
				}
			}
			return AddSkillHitEffect(skillInfo, ref originScale, deleEffect3DDestroy);
		}
		else 
		{
			Debug.LogWarning("생성 OK~~~");
			return AddSkillHitEffect(skillInfo, ref originScale, deleEffect3DDestroy);
		}
	}

	/// <summary>
	/// Returns null when the prefab fails to load. Otherwise the new object is placed at the
	/// origin, inactive, and is parented through SkillManager and filed under skillInfo.iPID.
	/// </summary>
	private GameObject AddSkillHitEffect(Info_Skill.Master_Skill skillInfo, ref Vector3 originScale, deleCallBackFunction deleEffect3DDestroy = null)
	{
		GameObject prefab = skillInfo.LoadHitEffect();
		if (prefab == null)
			return null;

		GameObject goHitEffect = (GameObject)GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		// It starts inactive. GetHitEffect treats inactive entries as free, so the caller must
		// activate it or it can be handed out again.
		goHitEffect.SetActive(false);

		// An Effect3D_Destroy component is added only when the skill's destroy time is positive.
		// Effects without one get no callback from GetHitEffect either.
		if (goHitEffect != null && skillInfo.fHitEffect3D_DestoryTime > 0f)
		{
			Effect3D_Destroy effect3DDestroy = goHitEffect.AddComponent<Effect3D_Destroy>();
			effect3DDestroy.deleCallBack = deleEffect3DDestroy;
		}

		MonoSingleton<SkillManager>.instance.SetParent(goHitEffect);

		if(dicSkillHitEffectList.ContainsKey(skillInfo.iPID))
		{
			dicSkillHitEffectList[skillInfo.iPID].Add(new HitEffectBlock(goHitEffect, goHitEffect.transform.localScale));
		}
		else
		{
			AddHitEffect(skillInfo.iPID, goHitEffect);
		}

		originScale = goHitEffect.transform.localScale;
		return goHitEffect;

	}

	/// <summary>
	/// Removes only the first block holding goEffect. The break right after RemoveAt also avoids
	/// reading the list after its indices shift. Removing the last block drops the key, so the next
	/// GetHitEffect for that skill instantiates again.
	/// </summary>
	public void RemoveEffectCheck( GameObject goEffect , Info_Skill.Master_Skill skillBase )
	{
		if(skillBase != null)
		{
			if(dicSkillHitEffectList.ContainsKey(skillBase.iPID))
			{
				for (int i = 0; i < dicSkillHitEffectList[skillBase.iPID].Count; i++)
				{
					HitEffectBlock block = dicSkillHitEffectList[skillBase.iPID][i];
					if (block != null)
					{
						if (block.goEffect != null && block.goEffect == goEffect)
						{
							dicSkillHitEffectList[skillBase.iPID].RemoveAt(i);
							if(dicSkillHitEffectList[skillBase.iPID].Count <= 0)
							{
								dicSkillHitEffectList.Remove(skillBase.iPID);
							}
							break;
						}
					}
				}
			}
		}
	}	
}
