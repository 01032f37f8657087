/*
 * Represents one chapter page of the adventure map, owning a serialized, ordered list of stage
 * icon objects. The manager creates it from a prefab, calls InitObjects once, then Refresh
 * whenever the chapter is shown; refreshing pairs the chapter's stage data with the icons in list
 * order. FindStateObject lets the manager locate the icon for a stage PID to attach the arrow or
 * update a single icon.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// 모험 패널에 Chapter 단위를 표현함.
/// Stage 단위의 버튼들을 관리함.
/// Prefab으로 배치.
/// 
/// prefab으로 만들어 관리, UIPanel(Stage_Pages) 하위에 작성.
/// </summary>
public class UI_ChapterObject : CachingMonoBehaviour
{
    /// <summary>
    /// Order matters: icons are numbered and matched to stage data by position in this list.
    /// </summary>
    [SerializeField] List<UI_StageObject> _lstStage = new List<UI_StageObject>();

    int _iChapterIndex = -1;

    protected override void OnDestroy()
    {
        if (_lstStage != null)
        {
            _lstStage.Clear();
            _lstStage = null;
        }

        base.OnDestroy();
    }

    public void InitObjects(int idxChapter, GameObject prefabStageIcon)
    {
        // Must run before Refresh, which reads this index to look up chapter data.
        _iChapterIndex = idxChapter;

        if (_lstStage != null)
        {
            // Stage numbers are one-based in list order: the first icon gets 1.
            int i = 1;
            foreach (var stage in _lstStage)
            {
                stage.InitObjects(i++, prefabStageIcon);
            }
        }
    }

    public void Refresh(Info_Map.EGAME_MODE_TYPE gameMode, AsyncTextureLink asyncTexLink)
    {
        SetChapterData(gameMode, asyncTexLink);
    }

    /// <summary>
    /// 생성된 Chapter에 Stage별 아이콘 지정
    /// </summary>
    /// <param name="gameMode">Game mode</param>
    public void SetChapterData(Info_Map.EGAME_MODE_TYPE gameMode, AsyncTextureLink asyncTexLink)
    {
        switch (gameMode)
        {
            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
                initStageData(gameMode, asyncTexLink);
                break;

            case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                // Heroic mode only proceeds when stage data exists for this chapter; any other
                // mode besides normal leaves icons unchanged.
                var lstStage = MonoSingleton<Info_Manager>.instance.Map.GetChapterStage(gameMode, _iChapterIndex);
                if (lstStage == null)
                    return;

                initStageData(gameMode, asyncTexLink);

                break;
            default:
                break;
        }

    }

    void initStageData(Info_Map.EGAME_MODE_TYPE gameMode, AsyncTextureLink asyncTexLink)
    {
        Info_Map.Master_Chapter data;
        if (MonoSingleton<Info_Manager>.instance.Map.TryGetChapterData(gameMode, _iChapterIndex, out data))
        {
            // Icons receive the one-based chapter number, e.g. index 0 becomes chapter 1.
            int realChapterIndex = _iChapterIndex + 1;
            var iter_info = data.lstStage.GetEnumerator();
            var iter_stage = _lstStage.GetEnumerator();
            // Stops at the shorter sequence; surplus icons keep their previous content.
            while (iter_info.MoveNext() && iter_stage.MoveNext())
            {
                iter_stage.Current.SetStageIcon(gameMode, realChapterIndex, iter_info.Current.iPID, iter_info.Current.bIsHiddenStage, asyncTexLink);
            }
        }
    }



    public UI_StageObject FindStateObject(int stagePID)
    {
        UI_StageObject stageObject = null;
        if (_lstStage != null)
        {
            // Returns the first icon with a matching PID, or null when none matches.
            int idxStage = _lstStage.FindIndex((item) => item.GetStagePID() == stagePID);
            if (idxStage != -1)
            {
                stageObject = _lstStage[idxStage];
            }
        }

        return stageObject;
    }
}
