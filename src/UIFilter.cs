#region Header
/* ************************************************
 
 * 설    명 : [가챠확률] 정렬 필터 
  
 ************************************************* */
#endregion Header
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A simple pop-up list menu type of selection control.
/// To use this class you also want to attach a panel to the parent. Everything inside the panel will work as a drop-down menu.
/// You also want a widget or even a sprite to be used as the background for the drop-down menu. The background widget must have
/// box collider on it in order for it to work. You can specify a z-depth to be added to the drop-down list, and the sprite to be
/// used for the individual menu options.
/// </summary>

public class UIFilter : MonoBehaviour
{
    /// <summary>
    /// Filter 컨트롤
    /// editor에서 가지고 있어야함.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public UIFilter this_Filter = null;
    [HideInInspector][SerializeField] Transform trans_This = null;
    /// <summary>
    /// Filter 설정 Data
    /// </summary>
    [System.Serializable]
    public struct FilterData
    {
        public int      iKey;               // Key 값
        public string   strName;            // 표시할 이름
        public string   strStringData;      // string table에서 사용할 key
    }

    #region [Filter UI Object]
    /// <summary>
    /// Filter Label
    /// </summary>
    [SerializeField]
    public UILabel      Label_FilterName = null;

    /// <summary>
    /// Filter 배경 이미지
    /// </summary>
    [SerializeField]
    public UISprite     Sprite_Background = null;

    /// <summary>
    /// Filter collider
    /// </summary>
    [SerializeField]
    public BoxCollider  box_Filter = null;

    // list with options that will be populated at start
    public GameObject   mFilterList;

    // value associated with the above options
    public List<EventDelegate> onChange = new List<EventDelegate>();

    // list with options that will be populated at start
    public List<FilterData> items = new List<FilterData>();

    // sprite that will be used to fill the drop-down list items
    public string       FilterItemSprite;

    // Current filter key
    public int          iLastSelectKey = -1;

    /// <summary>
    /// 필터 아틀라스
    /// </summary>
    public UIAtlas      atlas = null;

	/// <summary>
	/// Drop down list item의 라벨
	/// </summary>
    [SerializeField]
    [HideInInspector]
    List<UILabel>    lstFilterItemLabel = new List<UILabel>();
    #endregion

    #region [Component]
    /// <summary>
    /// 초기화
    /// </summary>
    void Awake()
    {
        // Caches the transform once so the dynamically built list can be parented without repeated
        // lookups.
        trans_This = transform;
        this_Filter = this;

	    // Names are translated only when a string table object exists in the scene; otherwise the
	    // inspector text stays as typed.
	    if( FindObjectOfType< Info_String >() != null )
	    {
			for( Int32 i = 0; i < items.Count; ++i )
			{
				FilterData temp = items[i];
				// Here strName itself is treated as the lookup key, whereas OnEnable and
				// OnSelectItem look up strStringData instead.
				temp.strName = MonoSingleton<Info_Manager>.instance.String.GetString( temp.strName );
				// FilterData is a struct, so the modified copy must be written back into the list
				// or the change is lost.
				items[i] = temp;
			}
		}
    }

    /// <summary>
    /// 소멸
    /// </summary>
    void OnDestroy()
    {
        Util.ListDeleteAll(onChange);
        Util.ListDeleteAll(items);

        this_Filter = null;

        // Delete Widgets
        UILabel[] itemArr = lstFilterItemLabel.ToArray();
        for ( int i = 0; i < itemArr.Length; ++i )
        {
            if ( itemArr[i] == null )
                continue;
            
            itemArr[i] = null;
        }
        Util.ListDeleteAll(lstFilterItemLabel);

        // Delete Objects
		trans_This = null;

        Label_FilterName = null;
        Sprite_Background = null;
		box_Filter = null;

        mFilterList = null;
        atlas = null;
    }

	/// <summary>
	/// 활성화
	/// </summary>
	void OnEnable()
	{
		// Iterates over the created labels rather than items, so this does nothing until the
		// drop-down has been built once; it assumes items has at least as many entries as labels.
		for( Int32 i = 0; i < lstFilterItemLabel.Count; ++i )
		{
			FilterData temp = items[i];
			// Re-reads the localised text on every enable so labels follow a language change made
			// while the filter was hidden.
			temp.strName = MonoSingleton<Info_Manager>.instance.String.GetString( temp.strStringData );
			items[i] = temp;
			lstFilterItemLabel[i].text = temp.strName;
		}
	}
    #endregion

	#region [Public Func]
    /// <summary>
    /// 필터 초기 선택적용
    /// </summary>
    public void InitFilter(int idxSelFilter = 0)
    {
        // Clamps the index into range; with an empty items list the upper bound is -1 and items[0]
        // below throws.
        idxSelFilter = Mathf.Clamp(idxSelFilter, 0, items.Count-1);
        OnSelectItem(items[idxSelFilter].iKey);
    }
	#endregion

    #region [Private Method]
    /// <summary>
    /// Drop down list items들이 생성되지 않았다면 params로 주어진 값으로 생성한다.
    /// </summary>
    private bool CheckFilterItemLabel()
    {
        // Returns true only when the list was built on this call, letting OnClick skip the toggle
        // on the first click.
        var bIsCreate = false;

        // 비활성화이면, 그리지 않음
        if (enabled && NGUITools.GetActive(gameObject) && mFilterList == null && items.Count > 0)
        {
            // label 리스트를 표시하는 배경 panel.
            mFilterList = new GameObject("Filter_List");
            mFilterList.layer = gameObject.layer;

            var myListTransform = mFilterList.transform;
            myListTransform.parent = trans_This;
            // Places the list just under the background sprite, overlapping it by 5 units.
            myListTransform.localPosition = new Vector3(
                0f, -(Sprite_Background.height - 5f));  // 첫번째 아이템이 배경 sprite아n에 가려지지 않도록
			
			myListTransform.localRotation = Quaternion.identity;
            myListTransform.localScale = Vector3.one;
			
            
            Vector3 v3FilterItemPos = Vector3.zero;
            int iColIdx = 1;

			for( int i = 0; i < this.items.Count; ++i )
            {
                // After nine entries the layout wraps into a second column starting again at the
                // top; every item from the tenth on goes into that one column.
                if ( i == 9 )
                {
                    v3FilterItemPos.y = 0;
                    iColIdx++;
                }

                // Panel 생성
                UnityEngine.GameObject goFilter = new GameObject(string.Format("Filter_{0}", i));
                goFilter.layer = trans_This.gameObject.layer;

                Transform tFilterTF = goFilter.transform;
                tFilterTF.parent = myListTransform;
                tFilterTF.localPosition = v3FilterItemPos;
                tFilterTF.localRotation = Quaternion.identity;
                tFilterTF.localScale = Vector3.one;

                // Text label
                GameObject labelObj = new GameObject("Label_Text");
                labelObj.layer = trans_This.gameObject.layer;

                Transform labelTransform = labelObj.transform;
                labelTransform.parent = tFilterTF;
                labelTransform.localPosition = Vector3.zero;
                labelTransform.localRotation = Quaternion.identity;
                labelTransform.localScale = Vector3.one;

                UILabel label = labelObj.AddComponent<UILabel>();
                // Each item label copies font, size, style and bounds from the header label so the
                // list matches it.
                label.ambigiousFont = this.Label_FilterName.ambigiousFont;
                label.overflowMethod = this.Label_FilterName.overflowMethod;
                label.fontSize = this.Label_FilterName.fontSize;
                label.fontStyle = this.Label_FilterName.fontStyle;
                label.SetDimensions((int)this.Label_FilterName.localSize.x, (int)this.Label_FilterName.localSize.y);
				if( FindObjectOfType< Info_String >() == null )
				{
					label.text						= this.items[i].strName;
				}
				else
				{
					label.text						= MonoSingleton<Info_Manager>.instance.String.GetString( this.items[i].strStringData );
				}
                label.depth						= this.Label_FilterName.depth;
                    
                // Panel 배경 이미지

                UISprite sp     = goFilter.AddComponent<UISprite>();
                // Items are 10 units shorter than the background, and that height is also the step
                // between rows.
                sp.SetDimensions(Sprite_Background.width, Sprite_Background.height - 10);
                
                sp.atlas        = atlas;
                sp.type         = UIBasicSprite.Type.Sliced;
                
                sp.spriteName               = FilterItemSprite;
                sp.autoResizeBoxCollider    = true;
                sp.depth                    = Sprite_Background.depth;
                //////////////////////////////////////////////

                // Panel 에 collider 추가
                BoxCollider fCollider = goFilter.AddComponent<BoxCollider>();
                // The collider is sized once from the sprite here; autoResizeBoxCollider keeps it
                // in step afterwards.
                fCollider.size = new Vector3(sp.width, sp.height);

                // Filter Item
                if (iColIdx > 1)
                {
                    // Second-column items are shifted right by one background width.
                    int iOffset = Sprite_Background.width;
                    tFilterTF.localPosition = new Vector3(iOffset, tFilterTF.localPosition.y);
                }
                else
                {
                    tFilterTF.localPosition = new Vector3(0f, tFilterTF.localPosition.y);
                }
                //////////////////////////////////////////////

                v3FilterItemPos.y -= sp.height;

                {
                    var listener                = goFilter.AddComponent<UIEventListener>();
                    // Selection happens on press so onChange fires at once, and the list closes on
                    // click after release.
                    listener.onPress            = OnItemPress;
                    listener.onClick            = OnItemClick;

                    // Item 눌렀을 때 반응하는 이펙트
                    var effectScale             = goFilter.AddComponent<UIButtonScale>();
                    effectScale.tweenTarget     = goFilter.transform;
                    effectScale.hover           = new Vector3(1.1f, 1.1f, 1.1f);
                    effectScale.pressed         = Vector3.one;
                }

                // Label order matches items order, and OnEnable and OnSelectItem rely on that
                // index match.
                this.lstFilterItemLabel.Add(label);
                
            }
            
            bIsCreate = true;
        }

        return bIsCreate;
    }

    /// <summary>
    /// Filter 버튼 눌렀을 때, Filter Item을 보이게
    /// </summary>
    private void OnClick()
    {
        // The first click only builds the list, which is left open; later clicks toggle it.
        if (CheckFilterItemLabel() == false)
            SetOnOff(!mFilterList.activeSelf);
    }

    /// <summary>
    /// Filter Item에서 마우스 처리
    /// </summary>
    private void OnItemPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            // Recovers the item index from the GameObject name set when the list was built.
            int idx = Convert.ToInt32(go.name.Replace("Filter_", string.Empty));
            int iSelectKey = items[idx].iKey;

            // A key of -1 marks an item that cannot be chosen, so it fires no change event.
            if (iSelectKey != -1)
            {
                OnSelectItem(iSelectKey);

                if (EventDelegate.IsValid(onChange))
                    EventDelegate.Execute(onChange);
            }

            
        }	
    }

    /// <summary>
    /// Filter Item에서 마우스 클릭 -> 더이상 필터 리스트 못보게
    /// </summary>
    private void OnItemClick(GameObject go)
    {
        SetOnOff(false);
    }

    /// <summary>
    /// Filter List on/off 처리
    /// </summary>
    public void SetOnOff(bool _bOpen)
    {
        if (mFilterList != null)
            mFilterList.SetActive(_bOpen);
    }

    /// <summary>
    /// Filter가 선택됐을 때, 요청받았으면 List 닫음
    /// </summary>
    private void OnSelect(bool isSelected) 
    { 
        // Closes the list when the filter loses NGUI selection, for example on a click elsewhere.
        if (!isSelected)
            SetOnOff(false);
    }

    /// <summary>
    /// 선택한 Filter 적용
    /// </summary>
    private void OnSelectItem(int iSelectKey)
    {
        iLastSelectKey = iSelectKey;

        for( Int32 i = 0; i < items.Count; ++i )
        {
	        FilterData temp = items[i];
	        // Refreshes every display name from the string table before relabelling.
	        temp.strName = MonoSingleton<Info_Manager>.instance.String.GetString(items[i].strStringData);
	        items[i] = temp;
        }

        // If no item has this key, Find returns a default struct and the header gets a null name.
        Label_FilterName.text = items.Find(item => item.iKey == iSelectKey).strName;

        int iStartIndex = 0;
        int iListIndex = items.FindIndex(item => item.iKey == iSelectKey);

        // Relabels the first entry and skips it in the loop below, except when the selected key is
        // at index 0.
        if (iListIndex != 0)
        {
            if (lstFilterItemLabel.Count == 0)
            {
                // Builds the list hidden so that lstFilterItemLabel[0] exists before it is written
                // to.
                CheckFilterItemLabel();
                SetOnOff(false);
            }

            if (lstFilterItemLabel.Count > 0)
                lstFilterItemLabel[0].text = items[0].strName;

            ++iStartIndex;
        }
        else
        {
            iStartIndex = 0;
        }

        for (int i = iStartIndex; i < lstFilterItemLabel.Count; ++i)
        {
            // The selected item's own label is not rewritten in this pass.
            if (items[i].iKey != iSelectKey)
                lstFilterItemLabel[i].text = items[i].strName;
        }
    }
    #endregion

}
