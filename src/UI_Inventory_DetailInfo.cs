/*
 * Detail popup that stacks one section per EINFO_TYPE (combinable items, equippable characters,
 * acquisition stages) for a chosen item inside a scroll panel. SetDetailInfo instantiates a fresh
 * section from the inactive template for each type and places each below the previous one from
 * that section's position and collider height. CloseThisPopup destroys every child of the scroll
 * panel and resets its offset, so each opening rebuilds sections from scratch. InitObject must run
 * first, since it hides the template and loads the icon prefab handed to each section.
 */
using UnityEngine;
using BrivaFen;

public class UI_Inventory_DetailInfo : UI_Inventory_PopBase
{
    /// <summary>
    /// One section per info type; END makes this 3.
    /// </summary>
    const int c_DetailInfoCount = (int)UI_Inventory_DetailInfo_Item.EINFO_TYPE.END;
    [SerializeField]
    private GameObject    goRoot;
    [SerializeField]
    private UIPanel InfoScroll;
    [SerializeField]
    private UIScrollView scrolView;

    [SerializeField]
    private GameObject _prefabDetailInfo;
    private GameObject _prefabDetailInfo_Icon;


    protected override void OnDestroy()
    {
        InfoScroll = null;
        _prefabDetailInfo = null;
        _prefabDetailInfo_Icon = null;
        scrolView = null;
        base.OnDestroy();
    }
    public override void InitObject()
    {
        // Hides the template so only the clones built in SetDetailInfo appear.
        _prefabDetailInfo.SetActive(false);
        _prefabDetailInfo_Icon = SR_Global.Resource_Load("Prefab/UI/Lobby/UIIventory_DetailInfo_Icon", true) as GameObject;
        base.InitObject();
    }
    public void SetDetailInfo(Info_Item.HaveItemInfo itemInfo)
    {
        SetActive(true);
        scrolView.ResetPosition();
        Transform trans_InfoScroll = InfoScroll.cachedTransform;
        UI_Inventory_DetailInfo_Item lastDescInfo = null;
        for (int startSetIdx = 0; startSetIdx < c_DetailInfoCount; startSetIdx++)
        {
            GameObject Prefab_DetailInfo = Instantiate(_prefabDetailInfo) as GameObject;
            Prefab_DetailInfo.SetActive(true);
            Transform trans_Prefab_DetailInfo = Prefab_DetailInfo.transform;
            UI_Inventory_DetailInfo_Item uiDetailInfo = Prefab_DetailInfo.GetComponent<UI_Inventory_DetailInfo_Item>();
            uiDetailInfo.InitObject();
            uiDetailInfo.SetDetailInfoObject(
                (UI_Inventory_DetailInfo_Item.EINFO_TYPE)startSetIdx,
                itemInfo.masterRef,
                _prefabDetailInfo_Icon);

            trans_Prefab_DetailInfo.parent = trans_InfoScroll;
            trans_Prefab_DetailInfo.localScale = Vector3.one;
            if (lastDescInfo == null)
            {
                // The first section starts at y 200 in the scroll panel.
                trans_Prefab_DetailInfo.localPosition = new Vector3(0, 200);
            }
            else
            {
                // SizeY is read after SetDetailInfoObject grew the collider, so the gap reflects
                // that section's icon rows. Example: previous at y 200 with height 300 places this
                // one at y -100.
                int lastPosY = (int)lastDescInfo.LocalPosY - (int)lastDescInfo.SizeY;
                trans_Prefab_DetailInfo.localPosition = new Vector3(0, lastPosY);
            }
            lastDescInfo = uiDetailInfo;
        }
    }

    public override void SetActive(bool bActive)
    {
        goRoot.SetActive(bActive);
        base.SetActive(bActive);
    }

    void DeleteDetailInfoObject()
    {
        Transform trans_InfoScroll = InfoScroll.cachedTransform;
        int childCntInScroll = trans_InfoScroll.childCount;
        for (int DetailInfoIdx = childCntInScroll - 1; DetailInfoIdx >= 0; DetailInfoIdx--)
        {
            Destroy(trans_InfoScroll.GetChild(DetailInfoIdx).gameObject);
        }
        // Restores the scroll panel's position and clip offset of (0, -15) so the next opening
        // starts from the same view.
        trans_InfoScroll.localPosition = new Vector3(0, 0, 0);
        InfoScroll.clipOffset = new Vector2(0, -15);
    }

    public void CloseThisPopup()
    {
        DeleteDetailInfoObject();
        SetActive(false);
    }
}
