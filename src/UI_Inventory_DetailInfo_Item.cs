/*
 * One section of the item detail popup: it titles itself for its EINFO_TYPE, instantiates one icon
 * per related entry (combinable items, characters able to equip the item, stages that drop it) in
 * a two-column grid, then grows its box collider over the rows. The parent popup reads LocalPosY
 * and SizeY right after to place the next section, so SetObjectSize must finish inside
 * SetDetailInfoObject. InitObject has to be called first because it caches the transform and the
 * column X positions used by the layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Inventory_DetailInfo_Item : MonoBehaviour {
    public enum EINFO_TYPE : byte
    {
        COMBINABLE = 0, // 조합 가능 아이템
        EQUIP_ENABLE_CHAR,  // 장착 가능 캐릭터
        ACQUIRE_STAGE,  // 획득처
        END,
    }

    /// <summary>
    /// A character PID with its enhance level, used to draw an equippable-character icon.
    /// </summary>
    public struct SEquip_Card
    {
        public int iPID;
        public byte byEnhance;
    }

    private Transform trans_This;

    [SerializeField]
    private BoxCollider collider_Obeject;

    [SerializeField]
    private UILabel Label_Title;

    /// <summary>
    /// Height of one icon row in local units, also the collider growth per row.
    /// </summary>
    private const int HeightUnit = 100;
    private const float c_iconStartPosY    = -70f;

    /// <summary>
    /// Column X positions, -185 for left and 185 for right, filled in InitObject.
    /// </summary>
    float[] _iconPosX = new float[2];

    /// <summary>
    /// Read by the parent popup together with SizeY to place the next section.
    /// </summary>
    public float LocalPosY
    {
        get { return trans_This.localPosition.y; }
    }

    public float SizeY
    {
        get { return collider_Obeject.size.y; }
    }

    public void InitObject()
    {
        trans_This = transform;
        _iconPosX[0] = -185f;
        _iconPosX[1] = 185f;
    }

    void OnDestroy()
    {
        trans_This = null;
        collider_Obeject = null;
        Label_Title = null;
        _iconPosX = null;
    }

    /// <summary>
    /// 상세 정보창 셋팅(조합 가능 아이템, 장착 가능 캐릭터, 획득처)
    /// </summary>
    /// <param name="type">타입 </param>
    /// <param name="mainItemInfo">아이템</param>
    /// <param name="prefabIcon">아이콘 prefab</param>
    public void SetDetailInfoObject(EINFO_TYPE type, Info_Item.Master_Item mainItemInfo, GameObject prefabIcon)
    {
        // Ends as the index of the last row filled; it stays 0 for an empty list, so even an empty
        // section still grows by one row.
        int lineCnt = 0;
        switch (type)
        {
            case EINFO_TYPE.COMBINABLE:
                {
                    List<int> iCombinableList = MonoSingleton<Info_Manager>.instance.Item.GetCombinableList(mainItemInfo.PID);
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory10");

                    int iConbinableCnt = iCombinableList.Count;
                    for (int i = 0; i < iConbinableCnt; i++ )
                    {
                        GameObject findIcon = Instantiate(prefabIcon) as GameObject;
                        UI_Inventory_DetailInfo_Icon DetailInfoIcon = findIcon.GetComponent<UI_Inventory_DetailInfo_Icon>();
                        Info_Item.Master_Item findItem = MonoSingleton<Info_Manager>.instance.Item.FindItem(iCombinableList[i]);

                        // Even indexes go to the left column and odd to the right, two per row.
                        // Example: i = 5 gives the right column, row 2, y = -70 - 200 = -270.
                        int iLeftSideIdx = i&0x00000001;
                        lineCnt = i >> 1;
						DetailInfoIcon.SetIconInfo(findItem, new Vector3() {x=_iconPosX[iLeftSideIdx], y=c_iconStartPosY - lineCnt * HeightUnit}, trans_This, false);
                    }
                }
                break;

            case EINFO_TYPE.EQUIP_ENABLE_CHAR:
                {
                    List<SEquip_Card> iEquipableCharList = MonoSingleton<Info_Manager>.instance.Char.GetEquipEnableCharList(mainItemInfo.PID);
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory11");

                    int iConbinableCharCnt = iEquipableCharList.Count;
                    for (int i = 0; i < iConbinableCharCnt; i++)
                    {
                        GameObject findIcon = Instantiate(prefabIcon) as GameObject;
                        UI_Inventory_DetailInfo_Icon DetailInfoIcon = findIcon.GetComponent<UI_Inventory_DetailInfo_Icon>();

                        int iLeftSideIdx = i&0x00000001;
                        lineCnt = i >> 1;
						DetailInfoIcon.SetIconInfo(iEquipableCharList[i], new Vector3() {x=_iconPosX[iLeftSideIdx], y=c_iconStartPosY - lineCnt * HeightUnit}, trans_This);
                    }
                }
                break;
            case EINFO_TYPE.ACQUIRE_STAGE:
                {
                    List<int> acquireStageList = GetAcquireStageList(mainItemInfo);
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Inventory12");

                    // Summon stones are searched in CAMPAIGN_HEROIC and everything else in
                    // CAMPAIGN_NORMAL, the same rule GetAcquireStageList uses, so each stage is
                    // looked up in the mode its list came from.
                    Info_Map.EGAME_MODE_TYPE gameMode = (mainItemInfo.ItemType == Info_Item.EITEM_TYPE.SUMMON_STONE ? Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC : Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
                    int iAcquireStageListCnt = acquireStageList.Count;
                    for (int i = 0; i < iAcquireStageListCnt; i++)
                    {
                        Transform findIcon = Instantiate(prefabIcon).transform;
                        UI_Inventory_DetailInfo_Icon DetailInfoIcon = findIcon.GetComponent<UI_Inventory_DetailInfo_Icon>();

						int iLeftSideIdx = i&0x00000001;
						lineCnt = i >> 1;
						DetailInfoIcon.SetIconInfo(mainItemInfo.PID, acquireStageList[i], gameMode, new Vector3() {x=_iconPosX[iLeftSideIdx], y=c_iconStartPosY - lineCnt * HeightUnit}, trans_This);
                    }
                }
                break;
            default:
                // Any type outside the three handled ones logs an error and still resizes the
                // collider by one row.
                Debug.LogError("this type is fail : " + type);
                break;
        }

        SetObjectSize(lineCnt);
    }

    /// <summary>
    /// Adds (cntLine + 1) * 100 to the collider height and shifts its center down by half that,
    /// keeping the top edge fixed. Example: cntLine 2 adds 300 and moves the center down 150.
    /// </summary>
    private void SetObjectSize(int cntLine)
    {
        Vector3 objSize = collider_Obeject.size;
        Vector3 objCenter = collider_Obeject.center;
        float changeVal = (cntLine + 1) * HeightUnit;
        objSize.y += changeVal;
        objCenter.y -= changeVal * 0.5f;
        collider_Obeject.size = objSize;
        collider_Obeject.center = objCenter;
    }

    /// <summary>
    /// Returns the stage PIDs where the reward data lists this item, searched in the game mode
    /// chosen by item type.
    /// </summary>
    private List<int> GetAcquireStageList(Info_Item.Master_Item mainItemInfo)
    {
        Info_Map.EGAME_MODE_TYPE FindGameMode = (mainItemInfo.ItemType == Info_Item.EITEM_TYPE.SUMMON_STONE ? Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC : Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL);
        return MonoSingleton<Info_Manager>.instance.Reward.FindStagePlace(FindGameMode, mainItemInfo.PID);
    }
}
