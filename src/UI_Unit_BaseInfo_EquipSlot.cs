/*
 * Drives one equipment slot in a unit's base-info panel. SetItem loads an item's icon, frame and
 * enhance marker, then ItemSlotData.SetStateObject picks a shader, label and sprites for the
 * slot's equip state. A second serialized struct, EfxAbsorbData, holds a copy of the slot's
 * textures that tweens from the slot toward a target. Init must run first so the tween endpoints
 * and staggered delay are set; SetReadyAbsorbEfx then copies the textures and PlayAbsorbEfx starts
 * the tween. The Unity event OnAbsorbEfxPlayDone hides the copy and reports back to the owning
 * UI_Unit_BaseInfo, which also receives clicks with the slot index, item PID and state.
 */
using UnityEngine;

public class UI_Unit_BaseInfo_EquipSlot : CachingMonoBehaviour
{
	/// <summary>
	/// Widget references for the visible slot, wired in the Inspector; Init hides the PID label and
	/// Clear drops the references on destroy.
	/// </summary>
	[System.Serializable]
	public struct ItemSlotData
	{
		public UITexture Tex_Item;
		public UITexture Tex_Frame;
		public GameObject goEnhance;

		public GameObject goState;
		public UISprite	Sprite_State;
		public UISprite	Sprite_StateImage;
		public UILabel	Label_State;

		public UILabel	Dev_Label_PID;

		public GameObject efxPutOn;

		public void Init()
		{
			// Item PID Devlop Text
			Dev_Label_PID.cachedGameObject.SetActive(false);
		}
		public void Clear()
		{
			Tex_Item = null;
			Tex_Frame = null;
			goEnhance = null;
			goState = null;
			Sprite_State = null;
			Label_State = null;
			Dev_Label_PID = null;
			efxPutOn = null;
		}
		/// <summary>
		/// SetStateObject passes null here for EQUIP_ON and the gray shader for every other state.
		/// </summary>
		public void SetShader(Shader shader)
		{
			Tex_Item.shader = shader;
			Tex_Frame.shader = shader;
		}
		public void SetStateActive(bool bActive)
		{
			goState.SetActive(bActive);
		}
		public void SetStateLabelData(Color colorLabel, string strLabelPID)
		{
			Label_State.color = colorLabel;
			// The text comes from the string table by key; the key is not shown directly.
			Info_Manager.instance.String.SetLabel(Label_State, strLabelPID);
		}
		public void SetStateSpriteData(Color32 colorState, string spriteState, string spriteCrossName)
		{
			Sprite_StateImage.color = colorState;
			Sprite_StateImage.spriteName = spriteState;

			Sprite_State.spriteName = spriteCrossName;
		}

		/// <summary>
		/// EQUIP_ON hides the state overlay and passes a null shader. Both ENABLE states gray the
		/// icon and show a green label. Both BUT_LEVEL states gray it with a red label and the
		/// "none" state image. NOT_HAVE and any other value, UNKNOWN included, gray it and dim it
		/// with a translucent dark tint and an empty label.
		/// </summary>
		public void SetStateObject(PlayerSlotArtifactInfo.EEQUIP_STATE equipState, int _iIndex, Shader _grayShader)
		{
			switch (equipState)
			{
				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON:
					{
						SetShader(null);
						SetStateActive(false);
					}
					break;
				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE:
					{
						SetShader(_grayShader);
						SetStateActive(true);
						SetStateLabelData(Color.green, "Unit13");
						SetStateSpriteData(Color.white, "piece_common_sloteffect_01", "piece_common_equipmentslotable_03");
					}
					break;
				case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE:
					{
						SetShader(_grayShader);
						SetStateActive(true);
						SetStateLabelData(Color.green, "Unit14");
						SetStateSpriteData(Color.white, "piece_common_sloteffect_01", "piece_common_equipmentslotable_03");
					}
					break;
				case PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ENABLE_BUT_LEVEL:
					{
						SetShader(_grayShader);
						SetStateActive(true);
						SetStateLabelData(Color.red, "Unit15");
						SetStateSpriteData(Color.white, "none", "piece_common_equipmentslotable_01");
					}
					break;
				case PlayerSlotArtifactInfo.EEQUIP_STATE.FUSE_ENABLE_BUT_LEVEL:
					{
						SetShader(_grayShader);
						SetStateActive(true);
						SetStateLabelData(Color.red, "Unit15");
						SetStateSpriteData(Color.white, "none", "piece_common_equipmentslotable_01");
					}
					break;
				case PlayerSlotArtifactInfo.EEQUIP_STATE.NOT_HAVE:
				default:
					{
						SetShader(_grayShader);
						// Color32 channels run 0–255, so an alpha of 160 is roughly 63% opacity
						// over the grayed icon.
						SetStateSpriteData(new Color32(15, 11, 11, 160), "Alpha", "none");
						SetStateLabelData(Color.white, string.Empty);
						SetStateActive(true);
					}
					break;
			}
		}

		public void PlayPutOnEffect()
		{
			efxPutOn.SetActive(true);
		}

		public void HidePutOnEffect()
		{
			efxPutOn.SetActive(false);
		}
	}

	/// <summary>
	/// Flying copy of the slot's item used by the absorb animation; its fields are private and set
	/// only in the Inspector.
	/// </summary>
	[System.Serializable]
	public struct EfxAbsorbData
	{
		[SerializeField]
		private GameObject goEfxAbsorb;
		[SerializeField]
		private Transform efxAbsorbTarget;
		[SerializeField]
		private UITexture Tex_Item;
		[SerializeField]
		private UITexture Tex_Frame;
		[SerializeField]
		private TweenPosition tw_Position;
		[SerializeField]
		private TweenScale tw_Scale;

		public void Init(int i, Transform trSlot)
		{
			// The delay grows by 0.1 s per slot index, so slot 3 starts 0.3 s after slot 0 and the
			// slots fly one after another.
			float fDelay = (float)i * 0.1f;

			tw_Scale.delay = fDelay;
			tw_Position.delay = fDelay;

			// World space is required because both endpoints are read from world positions, and
			// the slot and target can sit under different parents.
			tw_Position.worldSpace = true;
			tw_Position.from = trSlot.position;
			tw_Position.to = efxAbsorbTarget.position;

			// The copy is hidden and rewound so it is ready to play forward from the slot.
			SetHide();
		}

		public void Clear()
		{
			tw_Position = null;
			tw_Scale = null;
			Tex_Item = null;
			Tex_Frame = null;
			goEfxAbsorb = null;
		}

		/// <summary>
		/// Shares the slot's current textures with the copy, so it must come after SetItem to show
		/// the loaded icon.
		/// </summary>
		public void SetReady(ref ItemSlotData itemSlot)
		{
			Tex_Frame.mainTexture = itemSlot.Tex_Frame.mainTexture;
			Tex_Item.mainTexture = itemSlot.Tex_Item.mainTexture;
		}

		public void Play()
		{
			goEfxAbsorb.SetActive(true);
			tw_Position.PlayForward();
			tw_Scale.PlayForward();
		}

		/// <summary>
		/// Both tweens are rewound so the next Play starts from the slot again.
		/// </summary>
		public void SetHide()
		{
			goEfxAbsorb.SetActive(false);
			tw_Position.ResetToBeginning();
			tw_Scale.ResetToBeginning();
		}
	}

	[SerializeField]
	private ItemSlotData _itemSlot;
	[SerializeField]
	private EfxAbsorbData _efxAbsorb;

	private UI_Unit_BaseInfo 				_uiUnitBaseInfo;
	private int 							_idxSlot;
	/// <summary>
	/// Values of 0 or less mean an empty slot; SetItem checks for &gt; 0.
	/// </summary>
	private int 							_iItemPID = 0;
	/// <summary>
	/// Stays UNKNOWN until the first SetItem call.
	/// </summary>
	private PlayerSlotArtifactInfo.EEQUIP_STATE	_eEquipState = PlayerSlotArtifactInfo.EEQUIP_STATE.UNKNOWN;

	void Awake()
	{
		_itemSlot.Init();
	}

	protected override void OnDestroy()
	{
		_itemSlot.Clear();
		_efxAbsorb.Clear();

		base.OnDestroy();
	}

	/// <summary>
	/// The list calls this once per slot after creating it. The absorb tween's start point is
	/// captured from the slot's current position, so moving the slot later leaves the tween
	/// starting at the old spot.
	/// </summary>
	public void Init(UI_Unit_BaseInfo uiBaseInfo, int i)
	{
		_uiUnitBaseInfo = uiBaseInfo;
		_idxSlot = i;
		_efxAbsorb.Init(_idxSlot, this.cachingTR);
	}

	public void SetItem(int itemPID, PlayerSlotArtifactInfo.EEQUIP_STATE equipState, int enhancePoints, Shader grayShder)
	{
		_iItemPID = itemPID;
		_eEquipState = equipState;

		// A positive PID loads the icon and enhance marker. Otherwise the textures are cleared and
		// the marker is hidden. Both paths apply the state look. The absorb copy is hidden at the
		// end so an earlier animation does not stay on screen.
		if (_iItemPID > 0)
		{
			// Load Item Icon
			IconUtil.SetItemIcon(_itemSlot.Tex_Item, _itemSlot.Tex_Frame, _iItemPID);
			IconUtil.SetItemEnhance(_itemSlot.goEnhance, enhancePoints, _iItemPID, -5);

			_itemSlot.SetStateObject(equipState, _idxSlot, grayShder);
		}
		else
		{
			_itemSlot.Tex_Item.mainTexture = null;
			_itemSlot.Tex_Frame.mainTexture = null;

			_itemSlot.goEnhance.SetActive(false);

			_itemSlot.SetStateObject(equipState, _idxSlot, grayShder);
		}
		HideAbsorbEfx();
	}

	public bool CheckEquipOn()
	{
		return _eEquipState == PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON;
	}

	public void PlayPutOnEffect()
	{
		_itemSlot.PlayPutOnEffect();
	}

	public void HidePutOnEffect()
	{
		_itemSlot.HidePutOnEffect();
	}

	public void SetReadyAbsorbEfx()
	{
		_efxAbsorb.SetReady(ref _itemSlot);
	}

	public void PlayAbsorbEfx()
	{
		_efxAbsorb.Play();
	}

	public void HideAbsorbEfx()
	{
		_efxAbsorb.SetHide();
	}

	public PlayerSlotArtifactInfo.EEQUIP_STATE GetEquipStage()
	{
		return _eEquipState;
	}

	/// <summary>
	/// Returns true only when item data exists for the PID, its rarity is UNIQUE or higher, and the
	/// slot is EQUIP_ON. An unknown PID gives false.
	/// </summary>
	public bool IsEquipItemEnhance()
	{
		Info_Item.Master_Item itemData = null;
		if (Info_Manager.instance.Item.TryGetItem(_iItemPID, out itemData) && itemData.ItemRarityType >= Info_Item.ERARITY_TYPE.UNIQUE && (int)_eEquipState == (int)PlayerSlotArtifactInfo.EEQUIP_STATE.EQUIP_ON)
		{
			return true;
		}
		return false;
	}

	// Called Event In Unity
	public void OnAbsorbEfxPlayDone()
	{
		// The copy is hidden before the owner is told, so the ITEM_ABSORB effect plays after the
		// flying item is gone.
		_efxAbsorb.SetHide();

		_uiUnitBaseInfo.PlayEffect(UI_Unit_BaseInfo.EUNIT_PANEL_EFFECT.ITEM_ABSORB, _idxSlot);
	}

	public void OnClickEquipSlot()
	{
		// Passes the index, PID and state as stored by the last SetItem call.
		_uiUnitBaseInfo.OnClickEquipSlot(_idxSlot, _iItemPID, _eEquipState);
	}
}
