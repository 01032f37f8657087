/*
 * Shows acquired cards one at a time in a popup. Callers pass a reward data pack, a list of
 * character infos or single reward entries, which fill the queue that DequeueGetCard drains. Each
 * dequeue skips entries that are not cards, looks up the character, sets the evolution marker, the
 * text or name label and a background for the card's attribute, then hides the content while a
 * card animation plays. An animation event calls CardAnimationEnd, which shows the content and the
 * preview character. A close request while entries remain shows the next card, and only an empty
 * queue really closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_GetCard_Popup : PopupBase {

    #region 구조체
    //==============================================================================
    // 카드 정보
    //==============================================================================
    [System.Serializable]
    struct CardData {

        [SerializeField] GameObject root;

        public UILabel Label_Text;
        public UILabel Label_Name;
        public GameObject Evolution;
        public GameObject CharPos;

        public void SetActive(bool bActive) {
            root.SetActive(bActive);
        }

        /// <summary>
        /// Only clears references; no object is destroyed here.
        /// </summary>
        public void Release() {
            root = null;
            Label_Text = null;
            Label_Name = null;
            Evolution = null;
            CharPos = null;
        }
    }
    #endregion

    #region 변수
    /// <summary>
    /// Sort order handed to SetCharImmediately when the preview character is shown.
    /// </summary>
    [SerializeField] int _charSortOrder = 0;                    // 캐릭터 SortOrder
    [SerializeField] GameObject _rootTitle;                     // 상단 타이틀
    [SerializeField] GameObject Button_EventClose;              // 닫기 버튼
    [SerializeField] CardData _card;                            // 카드
    [SerializeField] Transform tr_BackgroundParent;             // 배경 루트

    [SerializeField] GameObject gCardAnimation;                 // 카드 애니메이션

    /// <summary>
    /// Either created lazily by EnqueueGetCard or assigned from a data pack through PeekCardQueue,
    /// whose out value replaces whatever queue was held before.
    /// </summary>
    Queue<RewardItemData> _queCardItem = null;                  // 획득 카드 Queue
    /// <summary>
    /// Set in DequeueGetCard and read later by CardAnimationEnd, so it must describe the card on
    /// screen until its animation ends.
    /// </summary>
    int _iCardPID = 0;                                          // 카드 PID
    CharUI _previewChar = null;                                 // 미리보기 캐릭터 UI

    CardBackground _BG_Object = null;                           // BG 오브젝트
    #endregion

    #region 유니티 콜백
    void Awake() {
        // The animation starts hidden and is only switched on when a card is dequeued, because
        // turning it on is what starts the sequence that ends in CardAnimationEnd.
        gCardAnimation.SetActive(false);
        _BG_Object = new CardBackground(tr_BackgroundParent);
        SetActive(false);
    }

    protected override void OnDestroy() {
        _rootTitle = null;
        Button_EventClose = null;

        _card.Release();

        gCardAnimation = null;

        if(_queCardItem != null) {
            _queCardItem.Clear();
            _queCardItem = null;
        }

        _previewChar = null;

        // Backgrounds are released before base.OnDestroy; the null check covers destruction before
        // Awake has created the cache.
        if(_BG_Object != null) {
            _BG_Object.Dispose();
        }
        _BG_Object = null;

        base.OnDestroy();
    }
    #endregion

    #region 팝업 제어
    public override void ClosePopup() {
        // While entries remain, closing acts as "next card" and returns early. Example: a queue of
        // three cards shows the first on open, two close presses show the second and third, and
        // the third press closes. If the remaining entries are not cards, DequeueGetCard empties
        // the queue and calls back here with a count of zero, which closes normally.
        if(_queCardItem.Count > 0) {
            DequeueGetCard();
            return;
        }

        if(_previewChar != null) {
            _previewChar.Remove();
            _previewChar = null;
        }
        // Backgrounds are only hidden and stay cached for the next opening.
        _BG_Object.CloseBackground();

        // Pairs with PauseShowMessage in StartDequeueGetCard, so notices stay paused for as long
        // as cards are being shown.
        Notice_CS.ResumeShowMessage();
        base.ClosePopup();
    }
    #endregion

    #region 카드 획득

    // 여러개의 카드 획득
    public void OpenGetCardPopup_List(List<PlayerMyCharInfo> lst) {
        // DataPack 생성
        StartDequeueGetCard(RewardItemDataPack.Create(lst));
    }

    // 카드 하나만 획득
    public void OpenGetCardPopup(RewardItemDataPack dataPack) {
        StartDequeueGetCard(dataPack);
    }

    /// <summary>
    /// 카드 획득 UI 추가
    /// </summary>
    public void EnqueueGetCard(RewardItemData data)	{
		if(_queCardItem == null)		_queCardItem = new Queue<RewardItemData>();

        _queCardItem.Enqueue(data);

        // If the popup is already showing, the entry just waits in the queue and appears after a
        // later close; otherwise display starts right away.
        if(!activeSelf)            StartDequeueGetCard();
	}

    /// <summary>
    /// 씬 체인지시 획득 UI 추가를 위해 Queue 연결
    /// </summary>
    private void StartDequeueGetCard(RewardItemDataPack dataPack) {
        // A null or empty pack is ignored and leaves the popup as it was.
        if(dataPack == null || dataPack.IsCardQueEmpty)     return;

        // The pack's queue replaces the current one, so entries still waiting in the previous
        // queue are no longer shown.
        dataPack.PeekCardQueue(out _queCardItem);

        StartDequeueGetCard();
    }

    /// <summary>
    /// Registers on the popup call stack, pauses notices and activates the popup before the first
    /// dequeue; ClosePopup undoes the pause and the close once the queue runs empty.
    /// </summary>
    private void StartDequeueGetCard() {
        // 이동전 처리
        MonoSingleton<UI_PopupManager>.instance.PushCallStack(this);
        Notice_CS.PauseShowMessage();
        // Active
        SetActive(true);

        DequeueGetCard();
    }

	/// <summary>
	/// 획득 카드갯수만큼 차례로 표시
	/// </summary>
	private void DequeueGetCard()	{
        // Starting from null forces at least one dequeue; entries that are not cards are dropped,
        // and an empty queue closes the popup instead of showing anything.
        RewardItemData itemData = null;

        // 카드에 해당하는 아이템 처리까지 확인
        while(itemData == null || !itemData.IsCard) {
            if(_queCardItem.Count == 0) {
                ClosePopup();
                return;
            }

            itemData = _queCardItem.Dequeue();
        }

        // Per-card values are reset here because the fields are reused for every card.
        _iCardPID = 0;
		byte byEvolution = 0;
        bool bGetCardFromItem = false;
        Def.E_ATTRIBUTE eAtt = Def.E_ATTRIBUTE.LIGHT;

		Info_Char.Master_Char master_Char = null;
        // Here iPID is a summon stone PID that is mapped to its character; evolution stays 0, so
        // the marker is hidden and the text label shows a quantity instead of the name.
        if(itemData.bGetCardFromItem) {
            master_Char = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(itemData.iPID);
            _iCardPID = master_Char.PID;
            bGetCardFromItem = true;
        }
        else {
            // Here iPID is the character PID itself, and the evolution level comes from the reward
            // entry.
            MonoSingleton<Info_Manager>.instance.Char.TryGetCharData(itemData.iPID, out master_Char);
            _iCardPID = itemData.iPID;
            byEvolution = itemData.byEvolution;
        }
        // BG Type
        eAtt = master_Char.CardType.AttrType;
        // 진화
        if(byEvolution > 0) {
            IconUtil.SetCardEvolution(_card.Evolution, byEvolution);
            _card.Evolution.SetActive(true);
        }
        else {
            _card.Evolution.SetActive(false);
        }

        if(bGetCardFromItem) {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            text.Append(MonoSingleton<Info_Manager>.instance.String.GetString("Popup16"));

            string strRed = string.Empty;
            // 강화 초과 증가치, "(" + "초과증가치" + "개" + ")" 획득
            if(itemData.iDeltaQty > itemData.iRealDeltaQty) {
                // A delivered quantity above the real applied quantity is drawn in red through an
                // NGUI color tag. Example: iDeltaQty 5 and iRealDeltaQty 3 produce
                // "([FF0000]5[FFFFFF]" plus the "Popup15" string and ")", so only the number is
                // red.
                strRed = "[FF0000]";
            }
            text.AppendFormat("({0}{1}[FFFFFF]{2})", strRed, itemData.iDeltaQty, MonoSingleton<Info_Manager>.instance.String.GetString("Popup15"));

            _card.Label_Text.text = text.ToString();
            _card.Label_Name.SetActive(false);
            _card.Label_Text.SetActive(true);
        }
        else {
            _card.Label_Name.SetActive(true);
            _card.Label_Text.SetActive(false);
            // 차원명
            MonoSingleton<Info_Manager>.instance.String.SetLabel(_card.Label_Name, MonoSingleton<Info_Manager>.instance.Char.GetCharName(_iCardPID));
        }

        // 캐릭터 표시
        if(_previewChar == null) {
            // One preview is created and reused for every card; it stays hidden until
            // CardAnimationEnd sets the new character.
            _previewChar = CharUI.Create(_card.CharPos);
        }
        _previewChar.SetActive(false);

        // 컨텐츠 비활성화
        Button_EventClose.SetActive(false);
        _rootTitle.SetActive(false);
        _card.SetActive(false);

        // 애니메이션 활성화(애니메이션 이벤트를 통해 CardAnimationEnd()를 호출시킴)
        gCardAnimation.SetActive(true);
        // Picks the background by the character's attribute from master data.
        _BG_Object.OpenBackground(eAtt);
	}

    /// <summary>
    /// 카드 애니메이션 끝
    /// </summary>
    public void CardAnimationEnd() {
        // Reverses the hiding done in DequeueGetCard and then shows the preview for _iCardPID.
        Button_EventClose.SetActive(true);
        _rootTitle.SetActive(true);
        _card.SetActive(true);
        // 애니메이션 비활성화
        gCardAnimation.SetActive(false);

        if(_previewChar != null) {

            _previewChar.SetActive(true);
            _previewChar.SetCharImmediately(_iCardPID, true, _charSortOrder, SpriteAniName.E_TYPE.Social_Idle);
            _previewChar.PlayStart();
        }
    }


    #endregion

    #region CallBack
    // 카드 진화
    public void Recv_Rpy_Card_Evolution(PlayerMyCharInfo sCardInfo) {
        StartDequeueGetCard(RewardItemDataPack.Create(sCardInfo));
    }

    // 포션 받기
    public void Recv_Rpy_Items_Take(RewardItemDataPack dataPack) {
        StartDequeueGetCard(dataPack);
    }
    #endregion

    /// <summary>
    /// Caches one background object per attribute under a shared parent, creating each on first
    /// use.
    /// </summary>
    public class CardBackground
    {
        Transform root;
        Dictionary<Def.E_ATTRIBUTE, GameObject> dicBackground;

        public CardBackground(Transform parent) {
            root = parent;
            dicBackground = new Dictionary<Def.E_ATTRIBUTE, GameObject>();
        }

        public void Dispose() {
            root = null;
            Util.DicDeleteAll(ref dicBackground);
        }


        void CreateBackground(Def.E_ATTRIBUTE att) {
            // The prefab path ends in the attribute's byte value, so each attribute value needs
            // its own prefab.
            string path = string.Format("Prefab/UI/Lobby/Popup/UI_getChar_BG_{0}", (byte)att);
            GameObject prefab = SR_Global.Resource_Load(path) as GameObject;

            GameObject go = Object.Instantiate(prefab) as GameObject;
            Transform tr = go.transform;
            // Local scale and position are set after parenting so the background sits at the
            // root's origin at unit scale.
            tr.parent = root;
            tr.localScale = Vector3.one;
            tr.localPosition = Vector3.zero;

            // Add throws on a duplicate key; OpenBackground only calls CreateBackground after
            // ContainsKey is false.
            dicBackground.Add(att, go);
        }

        /// <summary>
        /// Creates the background if it is missing, then leaves only the one for att active and
        /// hides every other cached one.
        /// </summary>
        public void OpenBackground(Def.E_ATTRIBUTE att) {
            if(dicBackground.ContainsKey(att) == false) {
                CreateBackground(att);
            }

            var it = dicBackground.GetEnumerator();
            while(it.MoveNext()) {
                it.Current.Value.SetActive(it.Current.Key == att);
            }
        }

        /// <summary>
        /// Hides every cached background but keeps it for reuse.
        /// </summary>
        public void CloseBackground() {
            var it = dicBackground.GetEnumerator();
            while(it.MoveNext()) {
                if(it.Current.Value.activeSelf)                 it.Current.Value.SetActive(false);
            }
        }
    }
}
