/*
 * Plays a sequence of reward HUD popups under this transform, one every fWaitTime seconds.
 * SetItemHUD stores either a list of key/value pairs or a list of SItem entries, records which
 * kind it is, and starts PlayItemHUD. Each step initializes the child HUD at index iCount, reusing
 * an existing child or instantiating the loaded prefab. After the last entry, it polls until the
 * last used child turns inactive, then clears the list, resets iCount and calls the end callback.
 * StopPlayer ends playback at once and hides every child.
 */
using UnityEngine;
using System.Collections;
using BrivaFen;
using System.Collections.Generic;

public class UI_RewardItem_Player : MonoBehaviour
{
    /// <summary>
    /// Chooses which of the two lists PlayItemHUD reads.
    /// </summary>
    private enum EPLAYINFO_TYPE:byte
    {
        STRUCT = 0,
        PAIR,
        END
    }
    private Transform trans_This;

    public Vector3 vec_EndPosition;
    public float fDuration_Alpha;
    public float fDuration_Position;
    public float fWaitTime;

    public int iDepth;

    /// <summary>
    /// Key and Value are passed to UI_RewardItem_HUD.Init in the positions that iPID and iQty take
    /// for SItem entries.
    /// </summary>
    private List<KeyValuePair<int,int>> lstHUDItemInfo = new List<KeyValuePair<int, int>>();
    private List<SItem> lstHUDItemInfo_Struct = new List<SItem>();
    /// <summary>
    /// Called only when a sequence runs to its end, not from StopPlayer.
    /// </summary>
    private EndEvent del_EndEvent = null;

    private GameObject gRewardItem_HUD;
    /// <summary>
    /// Next entry to show, which is also the index of the child HUD it uses; children from earlier
    /// plays stay and are reused.
    /// </summary>
    private int iCount = 0;
    private EPLAYINFO_TYPE eNowType;

    private bool bOnPlay = false;
    void Awake()
    {
        trans_This = transform;
        // Loaded once and instantiated only when there are fewer children than entries.
        gRewardItem_HUD = SR_Global.Resource_Load("Prefab/UI/Lobby/ETC/UIRewardItem_HUD") as GameObject;
    }
    void OnDestroy()
    {
        trans_This = null;
        Util.ListDeleteAll(lstHUDItemInfo);
        Util.ListDeleteAll(lstHUDItemInfo_Struct);
        gRewardItem_HUD = null;
    }
    public void SetItemHUD( List<KeyValuePair<int,int>> _lstItemInfo, EndEvent _endEvent = null)
    {
        if(_lstItemInfo == null || _lstItemInfo.Count == 0)
            return;

        // The caller's list itself is kept, so the Clear at the end of playback empties that list.
        lstHUDItemInfo = _lstItemInfo;
        eNowType = EPLAYINFO_TYPE.PAIR;

        bOnPlay = true;
        del_EndEvent = _endEvent;
        StartCoroutine(PlayItemHUD());
    }
    public void SetItemHUD( List<SItem> _lstItemInfo, EndEvent _endEvent = null)
    {
        if(_lstItemInfo == null || _lstItemInfo.Count == 0)
            return;

        lstHUDItemInfo_Struct = _lstItemInfo;
        eNowType = EPLAYINFO_TYPE.STRUCT;

        bOnPlay = true;
        del_EndEvent = _endEvent;
        StartCoroutine(PlayItemHUD());
    }

    private IEnumerator PlayItemHUD()
    {
        while(bOnPlay)
        {
            switch(eNowType)
            {
            case EPLAYINFO_TYPE.PAIR:
                if(iCount >= lstHUDItemInfo.Count)
                {
                    // Example: with 3 entries, iCount is 3, so child 2, the last one initialized,
                    // is checked, and the sequence ends once it has hidden itself.
                    if(lstHUDItemInfo.Count == 0 || trans_This.GetChild(iCount-1).gameObject.activeSelf == false)
                    {
                        lstHUDItemInfo.Clear();
                        iCount = 0;

                        StopCoroutine(this.PlayItemHUD());
                        // Clearing bOnPlay ends the loop after the wait below.
                        bOnPlay = false;

                        if(del_EndEvent != null)
                        {
                            del_EndEvent();
                        }
                    }
                }
                else
                {
                    if(trans_This.childCount > iCount)      // update hud
                    {
                        UI_RewardItem_HUD script_ItemHUD =  trans_This.GetChild(iCount).GetComponent<UI_RewardItem_HUD>();
                        script_ItemHUD.Init(lstHUDItemInfo[iCount].Key, lstHUDItemInfo[iCount].Value, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    else
                    {
                        GameObject gItemHUD =  Instantiate(gRewardItem_HUD) as GameObject;
                        UI_RewardItem_HUD script_ItemHUD = gItemHUD.GetComponent<UI_RewardItem_HUD>();

                        // After reparenting, local position and scale are reset so the popup
                        // starts at this object's origin at unit scale.
                        gItemHUD.transform.parent = trans_This;
                        gItemHUD.transform.localPosition = Vector3.zero;
                        gItemHUD.transform.localScale = Vector3.one;

                        script_ItemHUD.Init(lstHUDItemInfo[iCount].Key, lstHUDItemInfo[iCount].Value, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    // One entry per tick; with fWaitTime 0.3 and 4 items, they start at 0, 0.3,
                    // 0.6 and 0.9 s.
                    iCount++;
                }
                break;
            // Same flow as PAIR, using iPID and iQty.
            case EPLAYINFO_TYPE.STRUCT:
                if(iCount >= lstHUDItemInfo_Struct.Count)
                {
                    if(lstHUDItemInfo_Struct.Count == 0 || trans_This.GetChild(iCount-1).gameObject.activeSelf == false)
                    {
                        lstHUDItemInfo_Struct.Clear();
                        iCount = 0;

                        StopCoroutine(this.PlayItemHUD());
                        bOnPlay = false;

                        if(del_EndEvent != null)
                        {
                            del_EndEvent();
                        }
                    }
                }
                else
                {
                    if(trans_This.childCount > iCount)      // update hud
                    {
                        UI_RewardItem_HUD script_ItemHUD =  trans_This.GetChild(iCount).GetComponent<UI_RewardItem_HUD>();
                        script_ItemHUD.Init(lstHUDItemInfo_Struct[iCount].iPID, lstHUDItemInfo_Struct[iCount].iQty, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    else
                    {
                        GameObject gItemHUD =  Instantiate(gRewardItem_HUD) as GameObject;
                        UI_RewardItem_HUD script_ItemHUD = gItemHUD.GetComponent<UI_RewardItem_HUD>();

                        gItemHUD.transform.parent = trans_This;
                        gItemHUD.transform.localPosition = Vector3.zero;
                        gItemHUD.transform.localScale = Vector3.one;

                        script_ItemHUD.Init(lstHUDItemInfo_Struct[iCount].iPID, lstHUDItemInfo_Struct[iCount].iQty, fDuration_Position, fDuration_Alpha, vec_EndPosition, iDepth);
                    }
                    iCount++;
                }
                break;
            }
            // This delay also paces the polling for the last HUD to finish.
            yield return new WaitForSeconds(fWaitTime);
        }
    }

    public void StopPlayer()
    {
        // Ends PlayItemHUD mid-sequence without calling the end callback.
        StopAllCoroutines();
        bOnPlay = false;

        lstHUDItemInfo_Struct.Clear();
        lstHUDItemInfo.Clear();
        iCount = 0;

        for(int i = 0; i < trans_This.childCount; i++)
        {
            // Each child HUD is ended and deactivated, ready to be reused by index on the next
            // play.
            trans_This.GetChild(i).GetComponent<UI_RewardItem_HUD>().EndHUD();
            trans_This.GetChild(i).gameObject.SetActive(false);
        }
    }

    public delegate void EndEvent();

}
