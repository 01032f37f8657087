using UnityEngine;
using System.Collections.Generic;
using System.Linq;

#region Use Namespace

using Random = UnityEngine.Random;
#endregion

/// <summary>
/// General Card Object Class (Proto Type) for UI
/// </summary>
public abstract class SRCardObject : MonoBehaviour
{
	#region ENUM

	/// <summary>
	/// Values are cast straight from bytes by SRCardObjectCreator, so the order must not change.
	/// </summary>
	public enum ECARD_TYPE : byte
	{
		CHAR = 0,
		SPELL,
		ITEM,
		COMMON,
		EMPTY,

		// Names callers use: character cards of every view, spell cards, item, empty.
		CARD = CHAR, Char = CHAR, INFO = CHAR, INVENTORY = CHAR, LARGE = CHAR, MAIN = CHAR, NORMAL = CHAR, PLAYER = CHAR, UNIT = CHAR,
		SUMMONER = SPELL, eSPELL = SPELL, Item = ITEM, NONE = EMPTY,
	}
	#region Static

	public static Def.EDECKSLOT_TYPE ConvertToNetEnum(ECARD_TYPE type)
	{
		switch (type)
		{
			case ECARD_TYPE.CHAR:
				return Def.EDECKSLOT_TYPE.CARD;
			case ECARD_TYPE.SPELL:
				return Def.EDECKSLOT_TYPE.SPELL;
			// SPELL is the only type that does not map to CARD; ITEM, COMMON and EMPTY all fall to
			// CARD.
			default:
				return Def.EDECKSLOT_TYPE.CARD;
		}
	}

	public static ECARD_TYPE ConvertNetToCardTypeEnum(Def.EDECKSLOT_TYPE type)
	{
		switch (type)
		{
			case Def.EDECKSLOT_TYPE.CARD:
				return ECARD_TYPE.CHAR;
			case Def.EDECKSLOT_TYPE.SPELL:
				return ECARD_TYPE.SPELL;
			// Any other slot type has no card and shows nothing.
			default:
				return ECARD_TYPE.EMPTY;
		}
	}

	#endregion
	#endregion

	#region PROPERTY

	// 초기화 여부
	public bool m_bInitObject
	{
		get
		{
			// True only after InitObject has cached the transform.
			return (m_Trans != null) ? true : false;
		}
	}

	public bool isShowCost
	{
		get
		{
			return m_bShowCost;
		}
		set
		{
			m_bShowCost = value;
		}
	}

	#endregion

	#region PUBLIC

	public void InitObject()
	{
		m_Trans = transform;

		InitCardObject();
	}

	/// <summary>
	/// Common data is set and type visuals toggled before the subclass applies its own data.
	/// </summary>
	public void SetCardData(ECARD_TYPE cardType, int pid, int level, byte enhance, byte evolution, bool bActiveColor = true)
	{
		SetCommonData(cardType, pid, level, enhance, evolution);

		SetCardObjectData(bActiveColor);
	}

	public void SetUnitCardData(Info_Char.Master_Char infoChar, int level, byte enhance, byte evolution, bool bActiveColor = true)
	{
		SetCommonData(ECARD_TYPE.CHAR, infoChar.PID, level, enhance, evolution);

		int iCost = 0;
		bool bSummoner = false;

		// The subclass fills in cost and summoner flag, which SetCardCommon then uses.
		SetAsUnitCard(infoChar, ref iCost, ref bSummoner);

		SetCardCommon(bActiveColor, iCost, bSummoner);
	}

	public void SetSpellCardData(Info_Spell.Master_Spell infoSpell, byte enhance, byte evolution, bool bActiveColor = true)
	{
		// Spell cards always use level 1.
		SetCommonData(ECARD_TYPE.SPELL, infoSpell.iPID, 1, enhance, evolution);

		int iCost = 0;

		SetAsSpellCard(infoSpell, ref iCost);

		SetCardCommon(bActiveColor, iCost, false);
	}

	// 카드 PID 반환
	public int GetCardPID()
	{
		return m_PID;
	}

	// 카드 타입(캐릭터, 마법, 아이템) 반환
	public ECARD_TYPE GetCardType()
	{
		return m_CardType;
	}

	// 카드 크기 정보 반환
	public Vector2 GetDimensions()
	{
		if (m_pivotWidget == null)
		{
			Debug.LogError("SRCardObject error : GetDimensions failed. m_widget do not init.");
			return Vector2.zero;
		}

		return new Vector2(m_pivotWidget.width, m_pivotWidget.height);
	}

	// 카드 이미지 사이즈 조절
	public void SetCardScale(Vector3 _vec_resize)
	{
		m_Trans.localScale = _vec_resize;
	}

	#endregion

	#region PROTECTED

	#region Abstract Method

	// 카드 오브젝트 초기화
	protected virtual void InitCardObject()
	{
		if (Label_PID != null)
		{
			Label_PID.gameObject.SetActive(false);
		}
	}

	// 캐릭터 카드 개별 정보 세팅
	protected abstract void SetAsUnitCard(Info_Char.Master_Char sCharInfo, ref int iCost, ref bool bSummoner);
	// 마법 카드 개별 정보 세팅
	protected abstract void SetAsSpellCard(Info_Spell.Master_Spell sSpellInfo, ref int iCost);

	// 카드 오브젝트 개별 정보 초기화
	protected virtual void SetCardObjectData(bool bActiveColor)
	{
	}

	// 캐릭터 카드 공통 데이터 세팅
	protected abstract void SetCardCommon(bool bActiveColor, int iCost, bool bSummoner);

	#endregion

	// 이미지 사이즈 기준이 될 위젯 초기화
	protected void InitPivot(UIWidget pivotwidget)
	{
		m_pivotWidget = pivotwidget;
	}

	// 카드 오브젝트 타입에 맞는 외형 오브젝트를 활성화/비활성화 관리
	protected void AddObject(GameObject _gObject, ECARD_TYPE _type)
	{
		// Registering the same object twice keeps its first type.
		if (!dicObjects.ContainsKey(_gObject))
		{
			dicObjects.Add(_gObject, _type);
		}
	}

	// 카드 비용 세팅
	protected void SetCardCost(GameObject goCost, UILabel lblCost, int iCost, bool bSummoner)
	{
		// Summoner cards never show a cost, even when showing costs is on.
		bool bVisibleCost = isShowCost && !bSummoner;

		if (bVisibleCost)
		{
			// 카드 비용 세팅
			lblCost.text = iCost.ToString();
		}
		// 오브젝트 활성여부 세팅
		goCost.SetActive(bVisibleCost);
	}


	#endregion

	#region PRIVATE
	// 공통 오브젝트 초기화
	private void SetCommonData(ECARD_TYPE cardType, int pid, int level, byte enhance, byte evolution)
	{
		m_CardType = cardType;

		m_PID = pid;
		m_iLevel = level;
		m_byEnhance = enhance;
		m_byEvolution = evolution;

		SetActiveCardTypeObject();
	}

	// 카드 오브젝트 타입에 맞게 오브젝트들을 활성/비활성화
	private void SetActiveCardTypeObject()
	{
		// EMPTY hides everything; otherwise objects of the current type and COMMON objects show,
		// and the rest hide.
		foreach(var obj in dicObjects)
		{
			switch (m_CardType)
			{
				case ECARD_TYPE.EMPTY:
					obj.Key.SetActive(false);
					continue;
			}

			if(obj.Value == m_CardType || obj.Value == ECARD_TYPE.COMMON)
			{
				obj.Key.SetActive(true);
			}
			else
			{
				obj.Key.SetActive(false);
			}
		}
	}
	#endregion

	#region INNER
	// 카드 오브젝트 외형을 관리하기위한 딕셔너리
	Dictionary<GameObject, ECARD_TYPE> dicObjects = new Dictionary<GameObject, ECARD_TYPE>();
	#endregion

	#region Unity_Inspector

	[ReadOnlyBool("ShowCost")]
	[SerializeField]
	private bool m_bShowCost = true;

	[SerializeField]
	private UIWidget m_pivotWidget;

	[SerializeField]
	private UILabel Label_PID;
	#endregion

	/// <summary>
	/// ////////////////////////////////////////
	/// Unity_Cycle
	/// </summary>

	// 정리
	protected virtual void OnDestroy()
	{
		m_Trans = null;
		m_pivotWidget = null;
		Label_PID = null;

		if (dicObjects == null)
			return;

		GameObject[] arrObjs = dicObjects.Keys.ToArray();
		// A byte index wraps at 255, so this loop assumes fewer than 256 registered objects.
		for(byte i = 0; i < arrObjs.Length; ++i)
		{
			if (dicObjects.ContainsKey(arrObjs[i]))
			{
				dicObjects.Remove(arrObjs[i]);
			}

			if(arrObjs[i] != null)
			{
				arrObjs[i] = null;
			}
		}

		dicObjects.Clear();
		dicObjects = null;
	}

	#region PROTECTED

	protected Transform m_Trans;

	protected int m_PID;		// 카드 PID
	protected int m_iLevel;		// 카드 레벨
	protected byte m_byEnhance;	// 마법 강화

	protected byte m_byEvolution = 0;			// 진화 단계
	protected ECARD_TYPE m_CardType;			// 카드 타입 (Char, Spell, ...)
	
	#endregion

}
