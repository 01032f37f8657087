/*
 * Creates one of five card prefabs under this object, chosen by m_Type, and fits it to the stored
 * width and height by scaling the card rather than resizing its widgets. CreateCardObject loads
 * the prefab and initialises the card. It then either adopts the prefab's own size or reapplies
 * the stored depth and cost setting, and scales last. The SetCardData variants pass data to the
 * card and find it among the children when needed. m_width, m_height, m_depth and m_showCost carry
 * over when RefreshCardObject rebuilds the card.
 */
using UnityEngine;

/// <summary>
/// Card Data 정보를 담을 object creator - Prototype
/// </summary>
public class SRCardObjectCreator : MonoBehaviour
{
	#region ENUM
	
	/// <summary>
	/// Picks which prefab CreateCardObject loads; each value pairs with one name constant below and
	/// one card component type.
	/// </summary>
	[System.Serializable]
	public enum ECARDOBJECT_TYPE : byte
	{
		EDEFAULT_TYPE = 0,
		ESLOT_TYPE,
		ESIMPLE_TYPE,
		ESIMPLESLOT_TYPE,
		EITEMSLOT_TYPE,
	}
	
	/// <summary>
	/// Decides how GetResizeValue turns m_width and m_height into a scale: each axis on its own, or
	/// both axes from one side, with the other side recomputed.
	/// </summary>
	[System.Serializable]
	public enum ECARDOBJECT_SIZE_ASPECT : byte
	{
		Free = 0,
		Based_On_Width,
		Based_On_Height,
	}
	
	#endregion

	#region CONST


	const string strCardObjectPath = "Prefab/UI/Common/SRCardObject/";
	const string strDefaultObjectName = "UICard";
	const string strSlotTypeObjectName = "UICard_Slot";
	const string strSimpleTypeObjectName = "UICard_Simple";
	const string strSimpleSlotTypeObjectName = "UICard_SimpleSlot";
	const string strItemSlotTypeObjectName = "UIItemCard_Slot";
	#endregion CONST
	
	#region PRIVATE_

	Transform m_trans;
	GameObject m_gameObj;
	#endregion PRIVATE_
	
	#region PROPERTY

	// Cache transform
	[HideInInspector]
	[SerializeField]
	public Transform trans_This
	{
		get
		{
			if( m_trans == null )
			{
				m_trans = transform;
			}
			
			return m_trans;
		}
		set
		{
			m_trans = value;
		}
	}

	//
	[HideInInspector]
	[SerializeField]
	public GameObject gameObj_This
	{
		get
		{
			if( m_gameObj == null )
			{
				m_gameObj = gameObject;
			}
			
			return m_gameObj;
		}
		
		set
		{
			m_gameObj = value;
		}
	}

	// Card
	[HideInInspector]
	[SerializeField]
	public SRCardObject m_CardObject { get; private set; }

	#endregion PROPERTY

	[SerializeField]
	[HideInInspector]
	private Transform m_TransCard;
	/// <summary>
	/// Target size in the card's pivot-widget units; with a ratio-keeping aspect,
	/// SetCardObjectScaling overwrites the dependent side.
	/// </summary>
	[SerializeField]
	public float m_width = 0F;		// 넓이
	[SerializeField]
	public float m_height = 0F;		// 높이
	/// <summary>
	/// Depth offset already added to every widget of the card, so SetDepth applies only the
	/// difference.
	/// </summary>
	[SerializeField]
	private int m_depth = 0;

	[SerializeField]
	public ECARDOBJECT_TYPE m_Type = ECARDOBJECT_TYPE.EDEFAULT_TYPE;		// 카드 타입
	[SerializeField]
	public ECARDOBJECT_SIZE_ASPECT m_AspectType = ECARDOBJECT_SIZE_ASPECT.Free;	// 크기 조절 타입

	/// <summary>
	/// Reaches the card's isShowCost only through ApplySetShowCost, which runs from SetShowCost and
	/// from a size-retaining create.
	/// </summary>
	[SerializeField]
	private bool m_showCost = true;

	public int m_Depth
	{
		get
		{
			return m_depth;
		}
	}

	public bool m_bShowCost
	{
		get
		{
			return m_showCost;
		}
	}

	void OnDestroy()
	{
		m_trans = null;
		m_CardObject = null;
	}
	
	public bool CheckObject()
	{
		return (m_TransCard != null) ? true : false;
	}
	
	/// <summary>
	/// With bRetainSize false the card takes the prefab's natural size and zero depth; with true it
	/// keeps the stored size, depth and cost setting, which is what RefreshCardObject relies on.
	/// </summary>
	public void CreateCardObject(bool bRetainSize)
	{
		string strPath = string.Empty;
		GameObject gObject;
		switch(m_Type)
		{
			case ECARDOBJECT_TYPE.EDEFAULT_TYPE:
			{
				strPath = string.Format("{0}{1}", strCardObjectPath, strDefaultObjectName);
				gObject = InstantiateObject(strPath, trans_This);
				m_CardObject = gObject.GetComponent<UI_Card>();
				break;
			}
			case ECARDOBJECT_TYPE.ESLOT_TYPE:
			{
				strPath = string.Format("{0}{1}", strCardObjectPath, strSlotTypeObjectName);
				gObject = InstantiateObject(strPath, trans_This);
				m_CardObject = gObject.GetComponent<UI_Card_Slot>();
				break;
			}
			case ECARDOBJECT_TYPE.ESIMPLE_TYPE:
			{
				strPath = string.Format("{0}{1}", strCardObjectPath, strSimpleTypeObjectName);
				gObject = InstantiateObject(strPath, trans_This);
				m_CardObject = gObject.GetComponent<UI_Card_Simple>();
				break;
			}
			case ECARDOBJECT_TYPE.ESIMPLESLOT_TYPE:
			{
				strPath = string.Format("{0}{1}", strCardObjectPath, strSimpleSlotTypeObjectName);
				gObject = InstantiateObject(strPath, trans_This);
				m_CardObject = gObject.GetComponent<UI_Card_SimpleSlot>();
				break;
			}
			case ECARDOBJECT_TYPE.EITEMSLOT_TYPE:
			{
				strPath = string.Format("{0}{1}", strCardObjectPath, strItemSlotTypeObjectName);
				gObject = InstantiateObject(strPath, trans_This);
				m_CardObject = gObject.GetComponent<UI_ItemCard_Slot>();
				break;
			}
			default:
			{
				Debug.LogError(string.Format( "SRCardObjectCreator error : Failed create object. m_Type:{0}", m_Type));
				return;
			}
		}
		
		// InitObject caches the card transform that SetCardScale uses, so it must run before the
		// scaling step at the end.
		m_CardObject.InitObject();
		m_TransCard = gObject.transform;

		if (!bRetainSize)
		{
			// 원본 크기 유지하지 않고 원본으로 초기화
			
			// 카드 오브젝트 원본 사이즈로 설정
			Vector3 vec_Card_Orgsize = m_CardObject.GetDimensions();
			// GetDimensions returns the pivot widget size, so with these values the later scaling
			// step yields 1 on both axes.
			m_width = vec_Card_Orgsize.x;
			m_height = vec_Card_Orgsize.y;
			
			// 초기화 시에만 depth 적용없이 처리
			m_depth = 0;
		}
		else
		{
			// 카드 오브젝트 깊이 세팅
			if (m_depth != 0)
			{
				// A fresh instance carries the prefab's own widget depths, so the stored offset
				// has to be added again.
				AddDepthAllChild(m_depth);
			}

			// 카드 오브젝트 코스트 노출 여부 세팅
			ApplySetShowCost();
		}

		

		// 카드 오브젝트 이미지 사이즈 설정
		SetCardObjectScaling();
	}
	
	public void RefreshCardObject()
	{
		if (CheckObject())
		{
			// Destroyed immediately, so the old card is gone before its replacement is created
			// under the same parent.
			DestroyImmediate(m_TransCard.gameObject);
			m_TransCard = null;
			CreateCardObject(true);
		}
		else
		{
			Debug.LogError("SRCardObjectCreator error : m_TransCard is null");
		}
	}
	
	/// <summary>
	/// Expects m_TransCard to be set; clearing both references makes CheckObject report false
	/// afterwards.
	/// </summary>
	public void DestroyCardObject()
	{
		DestroyImmediate(m_TransCard.gameObject);
		m_CardObject = null;
		m_TransCard = null;
	}

	/// <summary>
	/// Scales the card to m_width and m_height and, for ratio-keeping aspects, rewrites the
	/// dependent side. Example: a 200x300 card with Based_On_Width and m_width 100 gets scale 0.5,
	/// and m_height becomes 150.
	/// </summary>
	public void SetCardObjectScaling()
	{
		Vector3 vec_CardSize = m_CardObject.GetDimensions();
		Vector3 vec_Resize = GetResizeValue(m_AspectType, m_width, m_height, m_CardObject.GetDimensions());

		if (m_AspectType == ECARDOBJECT_SIZE_ASPECT.Based_On_Width)
		{
			m_height = vec_CardSize.y * vec_Resize.y;
		}
		else if (m_AspectType == ECARDOBJECT_SIZE_ASPECT.Based_On_Height)
		{
			m_width = vec_CardSize.x * vec_Resize.x;
		} 

		m_CardObject.SetCardScale(vec_Resize);
	}

	/// <summary>
	/// 카드 세팅
	/// </summary>
	/// <param name="cardDataType">카드 타입</param>
	/// <param name="iPID">카드 번호</param>
	/// <param name="iLevel">카드 레벨</param>
	/// <param name="byEnhance">강화 횟수</param>
	/// <param name="byEvolution">진화 단계</param>
	public void SetCardData(SRCardObject.ECARD_TYPE cardDataType, int iPID, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true)
	{
		// Reruns the card's InitObject before every data set and finds the card among the children
		// when none is stored.
		InitCardObject();

		m_CardObject.SetCardData(cardDataType, iPID, iLevel, byEnhance, byEvolution, bActiveColor);
	}

	public void SetCardData(byte bycardDataType, int iPID, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true)
	{
		// Casts the raw byte straight to the card type: 0 to 4 map to CHAR, SPELL, ITEM, COMMON
		// and EMPTY.
		SetCardData((SRCardObject.ECARD_TYPE)bycardDataType, iPID, iLevel, byEnhance, byEvolution, bActiveColor);
	}

	public void SetUnitCardData(Info_Char.Master_Char infoChar, int iLevel, byte byEnhance, byte byEvolution, bool bActiveColor = true)
	{
		InitCardObject();

		m_CardObject.SetUnitCardData(infoChar, iLevel, byEnhance, byEvolution, bActiveColor);
	}

	public void SetSpellCardData(Info_Spell.Master_Spell infoSpell, byte byEnhance, byte byEvolution, bool bActiveColor = true)
	{
		InitCardObject();

		m_CardObject.SetSpellCardData(infoSpell, byEnhance, byEvolution, bActiveColor);
	}

	public void SetDepth(int depth)
	{
		// Adds only the change from the current offset: at offset 5, SetDepth(12) adds 7 to each
		// widget and stores 12.
		AddDepthAllChild(depth - m_depth);
		m_depth = depth;
	}

	public void SetShowCost(bool bShow)
	{
		if (m_showCost == bShow)
			return;

		m_showCost = bShow;

		ApplySetShowCost();
	}

	public void SetActive(bool bActive)
	{
		gameObj_This.SetActive(bActive);
	}

	bool IsCardObjectValid()
	{
		if (m_CardObject == null)
		{
			// Searches inactive children too, so a card under a disabled hierarchy is still found.
			m_CardObject = trans_This.GetComponentInChildren<SRCardObject>(true);
		}

		return m_CardObject != null;
	}

	void InitCardObject()
	{
		if (IsCardObjectValid())
		{
			m_CardObject.InitObject();
		}
	}

	void AddDepthAllChild(int depth)
	{
		// Inactive widgets are included, so they keep the same depth order when activated.
		UIWidget[] arrWidget = m_CardObject.transform.GetComponentsInChildren<UIWidget>(true);
		foreach (UIWidget widget in arrWidget)
		{
			widget.depth += depth;
		}
	}

	void ApplySetShowCost()
	{
		if (IsCardObjectValid())
		{
			m_CardObject.isShowCost = m_showCost;
		}
	}

	#region Static_Method

	/// <summary>
	/// Loads the prefab through SR_Global.Resource_Load, clones it and parents the clone. Local
	/// position, rotation and scale are reset because assigning a parent keeps the world transform.
	/// </summary>
	static GameObject InstantiateObject(string strPath, Transform _parent)
	{
		GameObject gLoad = SR_Global.Resource_Load(strPath, true) as GameObject;
		GameObject objInstance = GameObject.Instantiate(gLoad) as GameObject;
		Transform transInstance = objInstance.transform;
		transInstance.parent = _parent;
		transInstance.localPosition = Vector3.zero;
		transInstance.localRotation = Quaternion.identity;
		transInstance.localScale = Vector3.one;

		return objInstance;
	}

	static Vector3 GetResizeValue(ECARDOBJECT_SIZE_ASPECT _type, float _width, float _height, Vector3 vec_cardSize)
	{
		// Vector3.one is kept only if no case matches; the two-argument Vector3 constructor below
		// leaves z at 0.
		Vector3 vec_Magnification = Vector3.one;

		switch (_type)
		{
			// Example: a 100x100 target on a 200x300 card gives (0.5, 0.333).
			case ECARDOBJECT_SIZE_ASPECT.Free:
				// 넓이와 높이 자유롭게 설정
				vec_Magnification = new Vector3(_width / vec_cardSize.x, _height / vec_cardSize.y);

				break;
			case ECARDOBJECT_SIZE_ASPECT.Based_On_Width:
				// 넓이와 높이의 비율을 유지하며 넓이 값 기준으로 조절
				float fWidthMagnification = _width / vec_cardSize.x;
				vec_Magnification = new Vector3(fWidthMagnification, fWidthMagnification);
				break;
			case ECARDOBJECT_SIZE_ASPECT.Based_On_Height:
				// 넓이와 높이의 비율을 유지하며 높이 값 기준으로 조절
				float fHeightMagnification = _height / vec_cardSize.y;
				vec_Magnification = new Vector3(fHeightMagnification, fHeightMagnification);
				break;
		}

		return vec_Magnification;
	}

	// 카드 오브젝트를 기본 사이즈로 생성하여 반환
	public static SRCardObject CreateCard_DefaultType(Vector3 vec_Size, Transform parent)
	{
		string strPath = string.Format("{0}{1}", strCardObjectPath, strDefaultObjectName);
		GameObject gObject = InstantiateObject(strPath, parent);
		SRCardObject sObject = gObject.GetComponent<SRCardObject>();
		// vec_Size.x and vec_Size.y are read as target width and height and scaled independently,
		// as in the Free aspect.
		Vector3 vec_resize = GetResizeValue(ECARDOBJECT_SIZE_ASPECT.Free, vec_Size.x, vec_Size.y, sObject.GetDimensions());
		sObject.SetCardScale(vec_resize);
		return sObject;
	}


	#endregion
}
