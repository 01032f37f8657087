/*
 * Holds one skill's table settings as a component: serialized values, linked table-data objects
 * and four effect child objects. Awake binds the effect fields to named children. InitEffectBlock
 * then caches their EffectPrefabBlock components for the efxBlock and efxPrefab getters.
 * LoadPrefabData copies every setting from the main prefab's SkillTable_Data through
 * DeepCopySkillTableData. SkillAddComponentCheck swaps the attached skill component for one chosen
 * by the range type and, for chains, the chain table's type. GetSkillType maps the range type to a
 * weapon class.
 */
using UnityEngine;

[System.Serializable]
public class SkillTable_Data : MonoBehaviour
{
	public string strMainPrefab;
	/// <summary>
	/// LoadPrefabData returns without changing anything when this is null or has no
	/// SkillTable_Data.
	/// </summary>
	public GameObject goLoadMainPrefabSkillData; // 메인 프리팹으로 읽었을 때 등록되어야하는 파일
	
	public eSKILL_CREATE_TYPE eSkillCreateType; // 스킬 생성형태 테이블

	/// <summary>
	/// bIsEqualRangeType, GetSkillType and SkillAddComponentCheck all branch on this value.
	/// </summary>
	[SerializeField] private Info_Skill.eSKILL_RANGE_TYPE eRangeType; // range 스킬 타입인지, non_target인지 구분하는 값
	public Info_Skill.eSKILL_RANGE_TYPE _eRangeType_{get{return eRangeType;} set{eRangeType = value;}}
	
	/// <summary>
	/// The field defaults (ENEMY here, and true, 100, 1 and 1.0 below) last only until serialized
	/// data or DeepCopySkillTableData overwrites them.
	/// </summary>
	[SerializeField] private Info_Skill.eTARGET_TYPE eTargetType = Info_Skill.eTARGET_TYPE.ENEMY;
	public Info_Skill.eTARGET_TYPE _eTargetType_{get{return eTargetType;} set{eTargetType = value;}}
	/// <summary>
	/// Of these table-data objects, SkillAddComponentCheck reads only goChainTableData. The others
	/// are stored and copied.
	/// </summary>
	[SerializeField] private GameObject goStraightSkillData;
	public GameObject _goStraightSkillData_{get{return goStraightSkillData;} set{goStraightSkillData = value;}}
	[SerializeField] private GameObject goAreaTableData;
	public GameObject _goAreaTableData_{get{return goAreaTableData;} set{goAreaTableData = value;}}
	[SerializeField] private GameObject goBezierTableData;
	public GameObject _goBezierTableData_{get{return goBezierTableData;} set{goBezierTableData = value;}}
	[SerializeField] private GameObject goChainTableData;
	public GameObject _goChainTableData_{get{return goChainTableData;} set{goChainTableData = value;}}
	[SerializeField] private GameObject goNonTargetTableData;
	public GameObject _goNonTargetTableData_{get{return goNonTargetTableData;} set{goNonTargetTableData = value;}}
	[SerializeField] private GameObject goObjectSkillTableData;
	public GameObject _goObjectSkillTableData_{get{return goObjectSkillTableData;} set{goObjectSkillTableData = value;}}
	[SerializeField] private GameObject goSkillActionTableData;
	public GameObject _goSkillActionTableData_{get{return goSkillActionTableData;} set{goSkillActionTableData = value;}}
	[SerializeField] private int iMetalChainStyle;
	public int _iMetalChainStyle_{get{return iMetalChainStyle;} set{iMetalChainStyle = value;}}
	[SerializeField] private GameObject goIf_HitSkill_CreateSkill; // 적중 시 발동하는 스킬
	public GameObject _goIf_HitSkill_CreateSkill_{get{return goIf_HitSkill_CreateSkill;} set{goIf_HitSkill_CreateSkill = value;}}
	[SerializeField] private int iIf_HitSkill_CreateSkillID; // 에디터용 아이디
	public int _iIf_HitSkill_CreateSkillID_{get{return iIf_HitSkill_CreateSkillID;} set{iIf_HitSkill_CreateSkillID = value;}}
	[SerializeField] private float fDmgDelay; // 이팩트가 타격해서 대미지를 누적하는 시간!
	public float _fDmgDelay_{get{return fDmgDelay;} set{fDmgDelay = value;}}

	
	// Effect Base Value
	[SerializeField] private GameObject castEffectPrefab; // 시전자 이팩트
	public GameObject _CastEffectPrefab_{get{return castEffectPrefab;} set{castEffectPrefab = value;}}
	[SerializeField] private GameObject skillEffectPrefab; // 스킬 이팩트
	public GameObject _SkillEffectPrefab_{get{return skillEffectPrefab;} set{skillEffectPrefab = value;}}
	[SerializeField] private GameObject hitEffectPrefab; // 피격 이팩트
	public GameObject _HitEffectPrefab_{get{return hitEffectPrefab;} set{hitEffectPrefab = value;}}
	[SerializeField] private GameObject targetEffectPrefab; // 타겟 이팩트
	public GameObject _TargetEffectPrefab_{get{return targetEffectPrefab;} set{targetEffectPrefab = value;}}
	
	[SerializeField] private bool bHitPrefab_3DEffect = true;
	public bool _bHitPrefab_3DEffect_
	{
		get{return bHitPrefab_3DEffect;}
		set{bHitPrefab_3DEffect = value;}
	}

	[SerializeField] private string strHitEffectAniClipName;
	public string _strHitEffectAniClipName_
	{
		get{return strHitEffectAniClipName;}
		set{strHitEffectAniClipName = value;}
	}

	[SerializeField] private float fRemote_Speed = 100.0f;
	public float _fRemote_Speed_
	{
		get{return fRemote_Speed;}
		set{fRemote_Speed = value;}
	}
	
	// area용, 단일공격인 경우 (0 or 1) 광역(n)
	[SerializeField] private int iSplash_Range;
	public int _iSplash_Range_
	{
		get{return iSplash_Range;}
		set{iSplash_Range = value;}
	}
	
	[SerializeField] private int iHomingAttackPattern; // is one waypoint attack?
	public int _iHomingAttackPattern_
	{
		get{return iHomingAttackPattern;}
		set{iHomingAttackPattern = value;}
	}
	
	[SerializeField] private int iHomingValue;
	public int _iHomingValue_
	{
		get{return iHomingValue;}
		set{iHomingValue = value;}
	}
	
	[SerializeField] private float fEffectReleaseDelayTime;
	public float _fEffectReleaseDelayTime_
	{
		get{return fEffectReleaseDelayTime;}
		set{fEffectReleaseDelayTime = value;}
	}
	
	[SerializeField] private int iAttackEffect_Count = 1;
	public int _iAttackEffect_Count_
	{
		get{return iAttackEffect_Count;}
		set{iAttackEffect_Count = value;}
	}

	[SerializeField] private float fMinimumRateRandomSize = 1.0f;
	public float _fMinimumRateRandomSize_
	{
		get{return fMinimumRateRandomSize;}
		set{fMinimumRateRandomSize = value;}
	}

	/// <summary>
	/// Set by SkillAddComponentCheck. Play returns early while this is null.
	/// </summary>
	[SerializeField] private EE_SkillBase skillBase;
	public EE_SkillBase _skillBase_
	{
		get{return skillBase;}
		set{skillBase = value;}
	}
	
	/// <summary>
	/// Only InitEffectBlock fills these. Each stays null until that call, or when its effect field
	/// is null, and the matching efxBlock and efxPrefab getters then return null.
	/// </summary>
	private EffectPrefabBlock _efxBlock_Cast;
	private EffectPrefabBlock _efxBlock_Skill;
	private EffectPrefabBlock _efxBlock_Hit;
	
	// 리턴용
	public EffectPrefabBlock efxBlock_Cast{get{return _efxBlock_Cast;}}
	public EffectPrefabBlock efxBlock_Skill{get{return _efxBlock_Skill;}}
	public EffectPrefabBlock efxBlock_Hit{get{return _efxBlock_Hit;}}
	
	// 리턴용
	public GameObject efxPrefab_Cast{get{ return _efxBlock_Cast == null ? null : _efxBlock_Cast.goEffectPrefab;}}
	public GameObject efxPrefab_Skill{get{ return _efxBlock_Skill == null ? null : _efxBlock_Skill.goEffectPrefab;}}
	public GameObject efxPrefab_Hit{get{ return _efxBlock_Hit == null ? null : _efxBlock_Hit.goEffectPrefab;}}
	
	
	public enum eSKILL_CREATE_TYPE
    {
		MELEE,				// 근접
		RANGE,				// 원거리 :  지정한 대상에게 탄환을 생성해서 날리는 방식
		AREA,				// 에리어 : 한지점에 탄환을 생성한 후 주변 거리에 영향을 주는 방식
		NON_TARGET,			// 논타겟 : 지정 지점에 탄환을 생성하는 방식
		ARC_EASY,			// 팩트
		ARC_HARD,			// 팩트
		OBJECT_SKILL,		// 타격하면서 locator를 돌때, Trigger 액션을 할 때 쓰이는 스킬호출 처리
		SKILL_ACTION,		// Animation 처리
		ADVENCE,			// 발전된 형태의 스킬 생성 방식
	}
	
	public bool bIsEqualRangeType(Info_Skill.eSKILL_RANGE_TYPE rangeType)
	{
		return eRangeType == rangeType;
	}

	/// <summary>
	/// Needs children named CastEffectPrefab, SkillEffectPrefab, HitEffectPrefab and
	/// TargetEffectPrefab. These lookups replace whatever was serialized in the four effect fields.
	/// </summary>
	void Awake()
	{
		Transform _t = transform;
		
		castEffectPrefab = _t.FindChild("CastEffectPrefab").gameObject;
		skillEffectPrefab = _t.FindChild("SkillEffectPrefab").gameObject;
		hitEffectPrefab = _t.FindChild("HitEffectPrefab").gameObject;
		targetEffectPrefab = _t.FindChild("TargetEffectPrefab").gameObject;
	}
	
	/// <summary>
	/// The blocks are cached, not looked up on each get, so call this again after Awake or
	/// DeepCopySkillTableData changes the effect fields. The target effect gets no cached block.
	/// </summary>
	public void InitEffectBlock()
	{
		if(castEffectPrefab != null)
			_efxBlock_Cast = castEffectPrefab.GetComponent<EffectPrefabBlock>();
		if(skillEffectPrefab != null)
			_efxBlock_Skill = skillEffectPrefab.GetComponent<EffectPrefabBlock>();
		if(hitEffectPrefab != null)
			_efxBlock_Hit = hitEffectPrefab.GetComponent<EffectPrefabBlock>();
	}
	
	public System.Type GetSkillType()
	{
		// NONTARGET_LASER breaks out of the switch, and any unlisted value skips it too. Both
		// therefore reach the final return and get plain EE_Weapon, as the four range variants do.
		switch(eRangeType)
		{
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE :
		case Info_Skill.eSKILL_RANGE_TYPE.HOMING_RANGE :
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_TARGET_ALL :
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_2 :
			return typeof(EE_Weapon);
			
		case Info_Skill.eSKILL_RANGE_TYPE.CHAIN :
			return typeof(EE_Weapon_Chain);
			
		case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET :
			return typeof(EE_Weapon_NonTarget);
			
		case Info_Skill.eSKILL_RANGE_TYPE.AREA :
			return typeof(EE_Weapon_Area);
			
		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_METAL_CHAIN :
			return typeof(EE_Weapon_MetalChain);
			
		case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET_LASER :
			break;

		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_NON_HOMING :
			return typeof(EE_Weapon_NonHoming);

		case Info_Skill.eSKILL_RANGE_TYPE.RANGE_BEZIER :
			return typeof(EE_Weapon_Bezier);
		}
		return typeof(EE_Weapon);
	}
	
	public void LoadPrefabData()
	{
		if(goLoadMainPrefabSkillData == null || goLoadMainPrefabSkillData.GetComponent<SkillTable_Data>() == null)
			return;
		
		// The effect blocks are not refreshed here, so InitEffectBlock must follow for the getters
		// to reflect the copied effects.
		DeepCopySkillTableData(goLoadMainPrefabSkillData.GetComponent<SkillTable_Data>());
	}

	
	// 메인 프리팹에서 주는 값을 Deep Copy시킨다.
	public void DeepCopySkillTableData(SkillTable_Data destData)
	{
		// destData is the object read from. Value fields are copied. The GameObject table-data
		// fields are reference assignments, so both components then point at the same objects.
		strMainPrefab = destData.strMainPrefab;
		// The main prefab reference is set to the source, so a later LoadPrefabData reads the same
		// source.
		goLoadMainPrefabSkillData = destData.gameObject;

		eSkillCreateType = destData.eSkillCreateType;
		
		eRangeType = destData.eRangeType;

		eTargetType = destData.eTargetType;
		goStraightSkillData = destData.goStraightSkillData;
		goAreaTableData = destData.goAreaTableData;
		goBezierTableData = destData.goBezierTableData;
		goChainTableData = destData.goChainTableData;
		goNonTargetTableData = destData.goNonTargetTableData;
		goObjectSkillTableData = destData.goObjectSkillTableData;
		goSkillActionTableData = destData.goSkillActionTableData;
		iMetalChainStyle = destData.iMetalChainStyle;
		goIf_HitSkill_CreateSkill = destData.goIf_HitSkill_CreateSkill;
		iIf_HitSkill_CreateSkillID = destData.iIf_HitSkill_CreateSkillID;
		fDmgDelay = destData.fDmgDelay;
		
		// Effect Base Value
		if(castEffectPrefab == null) castEffectPrefab = destData.castEffectPrefab;
		else castEffectPrefab.GetComponent<EffectPrefabBlock>().Clone(destData.transform.FindChild("CastEffectPrefab").GetComponent<EffectPrefabBlock>());

		// Each effect field follows one rule. When the field is null, it takes the source's object
		// reference. Otherwise it keeps its own object and passes the source's same-named child's
		// EffectPrefabBlock to Clone on its own block. That path needs both objects to have the
		// block and the source to have the named child.
		if(skillEffectPrefab == null) skillEffectPrefab = destData.skillEffectPrefab;
		else skillEffectPrefab.GetComponent<EffectPrefabBlock>().Clone(destData.transform.FindChild("SkillEffectPrefab").GetComponent<EffectPrefabBlock>());
		
		if(hitEffectPrefab == null) hitEffectPrefab = destData.hitEffectPrefab;
		else hitEffectPrefab.GetComponent<EffectPrefabBlock>().Clone(destData.transform.FindChild("HitEffectPrefab").GetComponent<EffectPrefabBlock>());
		
		if(targetEffectPrefab == null) targetEffectPrefab = destData.targetEffectPrefab;
		else targetEffectPrefab.GetComponent<EffectPrefabBlock>().Clone(destData.transform.FindChild("TargetEffectPrefab").GetComponent<EffectPrefabBlock>());
		
		bHitPrefab_3DEffect = destData.bHitPrefab_3DEffect;
		strHitEffectAniClipName = destData.strHitEffectAniClipName;
		
		fRemote_Speed = destData.fRemote_Speed;
		
		iHomingAttackPattern = destData.iHomingAttackPattern;
		iHomingValue = destData.iHomingValue;
		
		fEffectReleaseDelayTime = destData.fEffectReleaseDelayTime;
		
		iAttackEffect_Count = destData.iAttackEffect_Count;

		fMinimumRateRandomSize = destData.fMinimumRateRandomSize;
		
		// This takes this object's own component of the same type as the source's, so
		// SkillAddComponentCheck never destroys the component on the source object.
		skillBase = destData.skillBase == null ? null : GetComponent(destData.skillBase.GetType()) as EE_SkillBase;
		
		iSplash_Range = destData.iSplash_Range;
	}
	
	/// <summary>
	/// The old component is removed first, so a chain type with no table data, or NONTARGET_LASER,
	/// leaves skillBase null and Play returns early.
	/// </summary>
	public void SkillAddComponentCheck()
	{
		if(skillBase != null) 
		{
			// A deferred Destroy would keep the component attached until frame end, and
			// SkillAddComponentType's GetComponent could then return the one being removed.
			DestroyImmediate(skillBase);
			skillBase = null;
		}
		
		switch(eRangeType)
		{
		case Info_Skill.eSKILL_RANGE_TYPE.CHAIN :
		
			if(goChainTableData == null )
				break;
			
			// goChainTableData must carry a ChainTableData component.
			ChainTableData data = goChainTableData.GetComponent<ChainTableData>();
			
			// CHAIN_MOVE gets EE_SkillChainMove. CHAIN_MOVE_COUNT and any other chain type get
			// EE_SkillChainCount.
			if(data.eChainType == Info_Skill.eSkill_Chain_Type.CHAIN_MOVE)
				SkillAddComponentType(ref skillBase, typeof(EE_SkillChainMove)); 
			else if(data.eChainType == Info_Skill.eSkill_Chain_Type.CHAIN_MOVE_COUNT)
				SkillAddComponentType(ref skillBase, typeof(EE_SkillChainCount)); 
			else
				SkillAddComponentType(ref skillBase, typeof(EE_SkillChainCount)); 
			break;
			
		case Info_Skill.eSKILL_RANGE_TYPE.NONTARGET_LASER :
			break;
			
		default :
			// Every range type except CHAIN and NONTARGET_LASER gets the plain EE_SkillBase.
			SkillAddComponentType(ref skillBase, typeof(EE_SkillBase));
			break;
		}
	}
	
	
	/// <summary>
	/// The ref parameter shadows the field of the same name and writes the result back into it.
	/// GetComponent(Type) also matches subclasses, so an attached derived component is reused, and
	/// a new one is added only when none is found.
	/// </summary>
	private void SkillAddComponentType(ref EE_SkillBase skillBase, System.Type skillType)
	{
		// 이미 붙어있는지 확인 하고 없으면 붙여준다. 
		skillBase = this.gameObject.GetComponent(skillType) as EE_SkillBase;
		if(skillBase == null)
			skillBase = this.gameObject.AddComponent(skillType) as EE_SkillBase;
	}
	
	public void Play()
	{
		// SkillAddComponentCheck must run first for this guard to pass.
		if( skillBase == null )
			return;
		
		if(skillBase == null)
			return;
	}
	
	public void EE_Start_FromEffectEditor()
	{
		// Rebuilding the component first makes Play see the component that matches the current
		// range and chain settings.
		SkillAddComponentCheck();
		
		Play();
	}
	
	public void EE_Start_OnlyCastEffect()
	{
		
	}
	
	public void EE_Start_OnlySkillEffect()
	{
		
	}
	
	public void EE_Start_OnlyHitEffect()
	{
		
	}
	
	public void EE_Start_ObjectSkill_OnlyEffectEditor(Char_Object charObject)
	{
		// Unlike EE_Start_FromEffectEditor, this skips SkillAddComponentCheck, so Play sees
		// whatever component is already attached.
		Play();
	}
}
