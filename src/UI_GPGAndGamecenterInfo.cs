#region Header
/* ************************************************
  
 * 설    명 : [Common] 쿵야퀵메뉴 내 GPG & 게임센터 
  
 ************************************************* */
#endregion Header

using UnityEngine;
using DG.Tweening;

/// <summary>
/// Side button that slides the quick menu open or shut and opens the platform achievement and
/// leaderboard screens.
/// </summary>
public class UI_GPGAndGameCenterInfo : UI_Button
{
    private const string OnImageName = "bg_sideButton_enabled";
    private const string OffImageName = "bg_sideButton_disabled";
    /// <summary>
    /// True while the menu is open; OnOpenClose reads it to choose between closing and opening.
    /// </summary>
    bool bButtonState;
    public GameObject googlePlayGameIcon;
    public GameObject gameCenterIcon;
    public Transform quickMenuTr;
    public GameObject googlePlayGameList;
    public GameObject backgroundGO;

    UISprite bg;

    Vector3 beginPos  = Vector3.zero;
    Vector3 endPos    = Vector3.zero;

    /// <summary>
    /// The open position is 126 units left of where the quick menu starts; both positions are fixed
    /// here, so later moves of the menu are not picked up.
    /// </summary>
    public void Awake()
    {
        bg = transform.FindChild("Button_OpenClose/bg").GetComponent<UISprite>();
        
        beginPos  = quickMenuTr.localPosition;
        endPos    = beginPos;
        endPos.x  -= 126.0f;

        googlePlayGameList.SetActive(false);
        backgroundGO.SetActive(false);

        googlePlayGameIcon.SetActive(true);
    }
    
    /// <summary>
    /// Slides the menu past the open spot by 10, back 10 beyond it, then settles in 0.4 seconds in
    /// total.
    /// </summary>
    public void OnOpen()
    {
        bButtonState = true;
        googlePlayGameList.SetActive(true);
        backgroundGO.SetActive(true);
        bg.spriteName = OnImageName;

        DG.Tweening.Sequence sq = DG.Tweening.DOTween.Sequence();
        sq.Append(quickMenuTr.DOLocalMoveX(endPos.x - 10.0f, 0.1f)); // 튕겨나가며
        sq.Append(quickMenuTr.DOLocalMoveX(endPos.x + 10.0f, 0.1f)); //
        sq.Append(quickMenuTr.DOLocalMove(endPos, 0.2f));            // 위치 셋팅
    }

    /// <summary>
    /// The background hides at once, but the list stays until the 0.3-second return tween ends,
    /// when QuickMenuListOff hides it.
    /// </summary>
    public void OnClose()
    {
        bButtonState = false;
        backgroundGO.SetActive(false);
        bg.spriteName = OffImageName;


        DG.Tweening.Sequence sq = DG.Tweening.DOTween.Sequence();
        sq.Append(quickMenuTr.DOLocalMoveX(quickMenuTr.localPosition.x - 15.0f, 0.1f));
        sq.Append(quickMenuTr.DOLocalMove(beginPos, 0.2f));

        Invoke("QuickMenuListOff", 0.3f);
    }

    void QuickMenuListOff()
    {
        googlePlayGameList.SetActive(false);
    }

    /// <summary>
    /// Opening happens only when the account or login check passes; closing has no check.
    /// </summary>
    public void OnOpenClose()
    {
        if (bButtonState == true)
        {
            OnClose();
        }
        else
        {
            if (MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.LoginOrAccountAccessCheck())
            {
                OnOpen();
            }
        }
    }

    /// <summary>
    /// Reports an in-app activity through the analytics manager, then shows the platform
    /// achievements screen.
    /// </summary>
    public void OnAchievement()
    {
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PluginLeaderBoard);
        MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.ShowAchievementsUI();
    }
    
    /// <summary>
    /// Reports the same activity key, then shows the platform leaderboard.
    /// </summary>
    public void OnLeaderBoard()
    {
        MonoSingleton<IGAW_Manager>.instance.adbrixBase.InAppActivity(MonoSingleton<IGAW_Manager>.instance.igaworksKey.inAppActivityKeys.PluginLeaderBoard);
        MonoSingleton<GPGAndGameCenterManager>.instance.SPBase.ShowLeaderboardUI();
    }
    
}
