/*
 * Keeps, in static fields, the settings of whichever MapStageInfo was enabled most recently: BGM,
 * shadow intensity and the allowed area. The area's y range bounds every position, and its x range
 * is the stage width. CalcCharMovableArea then narrows x to a one-screen round window that begins
 * at the round's start x. The Adjust methods clamp positions to the round box or the stage box.
 * Until a stage reports in, the box is x 0 to 0 and y -120 to 140.
 */
using UnityEngine;

/// <summary> 
/// MapStageInfo (Enabled MapStageInfo only)를 관리
/// (즉, 전체 stage 중에 현재 stage에 해당하는 특성들만 가져와서 처리)
/// 그래서, MapStageInfo가 활성화 될때 Notify하도록 처리 되어 있음
/// MapStageInfo를 활성화 시키는 부분은 System_Map.ChangeStage()
/// </summary>
public static class MapStageInfoMgr
{
    private static Info_Sound.E_BGM_BATTLE s_stageBGM = Info_Sound.E_BGM_BATTLE.Ingame01;

    private static Vector2 s_stageMovableMin = new Vector2(0f, -120f);	// 입장 가능 영역
    private static Vector2 s_stageMovableMax = new Vector2(0f, 140f);
    private static float s_roundMovableMinX = 0f;
    private static float s_roundMovableMaxX = 0f;

    private static float s_shadowIntensity = 0.5f;

    public static Info_Sound.E_BGM_BATTLE StageBGM { get { return s_stageBGM; } }
    public static float MinPosY { get { return s_stageMovableMin.y; } }
    public static float MaxPosY { get { return s_stageMovableMax.y; } }
    public static float StageMinX { get { return s_stageMovableMin.x; } }
    public static float StageMaxX { get { return s_stageMovableMax.x; } }
    public static float RoundMinX { get { return s_roundMovableMinX; } }
    public static float RoundMaxX { get { return s_roundMovableMaxX; } }

    public static float shadowIntensity { get { return s_shadowIntensity; } }

    public static void NotifyMapStageInfoEnabled(MapStageInfo msi)
    {
        s_stageBGM = msi.stageBGM;
        s_stageMovableMin = msi.areaCalcedMin;
        s_stageMovableMax = msi.areaCalcedMax;
        // reset, here or CalcCharMovableArea()
        s_roundMovableMinX = s_stageMovableMin.x;
        s_roundMovableMaxX = s_stageMovableMax.x;

        s_shadowIntensity = msi.shadowIntensity;
    }

    /// <summary> MapStageInfo에 등록하지 않고, 캐릭터 이동 가능 영역을 계산해줌 </summary>
    public static void CalcCharMovableArea()
    {
        CalcCharMovableArea((float)StageManager.instance.Get_CurrRoundStartPosX());
    }
    /// <summary> MapStageInfo에 등록하지 않고, 캐릭터 이동 가능 영역을 계산해줌 </summary>
    public static void CalcCharMovableArea(float currRoundStartPosX)
    {
        float screenWidth = CameraEffector.GetScreenWidth();
        s_roundMovableMinX = currRoundStartPosX;
        s_roundMovableMaxX = s_roundMovableMinX + screenWidth;
        // Equal stage x bounds, such as the 0 to 0 default, are left untouched. Otherwise the
        // stage range grows to contain the round window; for example, stage 0 to 1000 with start
        // 900 and width 320 gives round 900 to 1220 and a stage max of 1220.
        if (s_stageMovableMin.x != s_stageMovableMax.x)
        {
            if (s_roundMovableMinX < s_stageMovableMin.x)
                s_stageMovableMin.x = s_roundMovableMinX;
            if (s_roundMovableMaxX > s_stageMovableMax.x)
                s_stageMovableMax.x = s_roundMovableMaxX;
        }
    }

    public static float AdjustPosX(float posX, float image_width)
    {
        // image_width insets both edges; for example, a round of 100 to 420 with width 20 clamps x
        // to 120 to 400.
        return Mathf.Clamp(posX, s_roundMovableMinX + image_width, s_roundMovableMaxX - image_width);
    }

    public static float AdjustPosY(float posY)
    {
        return Mathf.Clamp(posY, s_stageMovableMin.y, s_stageMovableMax.y);
    }

    public static void AdjustRoundPosXY(ref Vector3 pos, float image_width)
    {
        pos.x = AdjustPosX(pos.x, image_width);
        pos.y = AdjustPosY(pos.y);
    }
    /// <summary>
    /// Uses the stage x range instead of the round window, with the same image_width inset.
    /// </summary>
    public static void AdjustStagePosXY(ref Vector3 pos, float image_width)
    {
        pos.x = Mathf.Clamp(pos.x, s_stageMovableMin.x + image_width, s_stageMovableMax.x - image_width);
        pos.y = AdjustPosY(pos.y);
    }
}
