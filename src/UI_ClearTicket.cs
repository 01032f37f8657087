/*
 * One result slot in the clear-ticket list, showing the battle label, exp, gold and reward icons.
 * When the rewards take more than one line, Init stretches the background, collider and effect
 * root to fit them and stores the final height. UI_ClearTicketList reads that height through
 * SlotHeight and SetPosition to stack the slots.
 */
using UnityEngine;

using BrivaFen;

public class UI_ClearTicket : CachingMonoBehaviour
{
	[SerializeField]
	private BoxCollider _boxCollider;

	[SerializeField]
	private UISprite Sprite_Background;

	[SerializeField]
	private UILabel Label_BattleNum;

	[SerializeField]
	private UILabel Label_Gold;

	[SerializeField]
	private UILabel Label_Exp;

	[SerializeField]
	private GameObject Label_NoReward;

	[SerializeField]
	private FlexibleList2D _uiRewardList;

	[SerializeField]
	private Transform _efxRoot;

	private float _slotHeight;	//슬롯의 길이

	[SerializeField]
	private float _expandHieghtPerLine = 120f;

	public float SlotHeight { get { return _slotHeight; } }

	private Info_Item.Item_ClearTicketResult _resultClearTicketRef;

	protected override void OnDestroy()
	{
		_boxCollider = null;

		Sprite_Background = null;

		Label_BattleNum = null;
		Label_Exp = null;
		Label_Gold = null;

		Label_NoReward = null;

		_uiRewardList = null;

		_efxRoot = null;

		_resultClearTicketRef = null;

		base.OnDestroy();
	}

	public void Init(int index, int indexMax, int exp, int gold, Info_Item.Item_ClearTicketResult resultClearTicket)
	{
		SetActive(true);

		// The last slot gets a separate label key and shows zero exp and gold. Every other slot
		// shows the per-stage share.
		if (index == indexMax)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_BattleNum, "Adventure11");
			Label_Exp.text = "0";
			Label_Gold.text = "0";
		}
		else
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_BattleNum, string.Format("Adventure12+{0}", index));
			Label_Exp.text = exp.ToString();
			Util.SetLabelTextAsSortOfMoney(Label_Gold, gold);
		}

		int cntReward = resultClearTicket.lstReward.Count;

		if(cntReward > 0)
		{
			Label_NoReward.SetActive(false);

			// Stored before Create because onCreateItemIcon reads lstReward by index while the
			// list builds.
			_resultClearTicketRef = resultClearTicket;

			//연출용 보상아이템 생성.
			_uiRewardList.Create(cntReward, onCreateItemIcon);

			//슬롯의 높이 처리
			Transform trBG = Sprite_Background.cachedTransform;
			int iBGHeight = Sprite_Background.height;

			int lineCount = _uiRewardList.LineCount;

			float hAdjust = 0f;
			float posBgAdj = 0f;
			float scaleEfx = 1f;

			if(lineCount > 1)
			{
				// For example, 3 lines at 120 each gives hAdjust 240 and posBgAdj 120. The
				// background, collider centre and effect are each moved down 120.
				hAdjust = _expandHieghtPerLine * (lineCount - 1);
				posBgAdj = hAdjust * 0.5f;
				// The effect is scaled by the same ratio the background grows. A 200-high
				// background with 240 added gives a scale of 2.2.
				scaleEfx += hAdjust / iBGHeight;
			}

			//콜라이더의 길이 조정
			Vector3 colCenter = _boxCollider.center;
			Vector3 colSize = _boxCollider.size;
			colCenter.y -= posBgAdj;
			colSize.y += hAdjust;
			this._boxCollider.center = colCenter;
			this._boxCollider.size = colSize;

			//슬롯의 길이를 저장
			this._slotHeight = colSize.y;

			//Background 사이즈/위치 조정
			Vector3 posNewBG = trBG.localPosition;
			posNewBG.y -= posBgAdj;

			trBG.localPosition = posNewBG;
			Sprite_Background.height = iBGHeight + (int)hAdjust;

			//이펙트 위치/길이
			Vector3 posEfx = this._efxRoot.localPosition;
			Vector3 scaleEfxChanged = this._efxRoot.localScale;

			posEfx.y -= posBgAdj;
			scaleEfxChanged.y = scaleEfx;

			this._efxRoot.localPosition = posEfx;
			this._efxRoot.localScale = scaleEfxChanged;
		}
		else
		{
			Label_NoReward.SetActive(true);
			_uiRewardList.SetActive(false);

			// With no rewards, nothing is resized and the unchanged collider height is used.
			this._slotHeight = _boxCollider.size.y;
		}
	}
	public void onCreateItemIcon(int i, GameObject goItem)
	{
		var fliItem = goItem.GetComponent<UI_ClearTicketItemIcon>();
		// Icon i shows reward i. The list calls this once per index from 0 to cntReward - 1.
		fliItem.Init(_resultClearTicketRef.lstReward[i]);
	}

	public void SetPosition(ref float y)
	{
		// Places the slot at the given y, with x and z set to 0.
		cachingTR.localPosition = new Vector3(0f, y, 0f);

		//다음 포지션의 y-값을 더하기 전에 슬롯의 높이만큼 더해준다.
		y -= this._slotHeight;
	}
}
