using UnityEngine;

public class UI_ArenaRank : CachingMonoBehaviour
{
    #region Image

    /// <summary>
    /// Sprite names are built as this prefix, then a piece part, then a colour part, for example
    /// COMMON_IMG_NAME + IMG_V + IMG_GOLD for a gold V.
    /// </summary>
    private readonly string COMMON_IMG_NAME = "piece_arena_number_";
    private readonly string IMG_I = "i_";
    private readonly string IMG_V = "v_";
    private readonly string IMG_X = "x_";
    private readonly string IMG_UNRANK = "unrank";
    private readonly string IMG_BRONZE = "bronze";
    private readonly string IMG_SILVER = "silver";
    private readonly string IMG_GOLD = "gold";
    private readonly string IMG_WHITE = "white";

    /// <summary>
    /// Horizontal spacing values set in Init as the atlas sprite width times the matching public
    /// ratio; SetRank offsets pieces by these values plus IMG_GAP.
    /// </summary>
    private float IMG_I_WIDTH_RATIO; // 튜닝 비율
    private float IMG_V_WIDTH_RATIO; // 튜닝 비율
    private float IMG_X_WIDTH_RATIO; // 튜닝 비율

    #endregion

    #region Variable
    /// <summary>
    /// The three ratios are read only in Init, so changing them after the first SetRank does not
    /// change spacing; IMG_SCALE is reapplied on every SetRank.
    /// </summary>
    public float I_RATIO = 0.4f;
    public float V_RATIO = 0.18f;
    public float X_RATIO = 0.18f;
    public float IMG_GAP = 0.1f;
    public float IMG_SCALE = 1.0f;
    #endregion
	
	#region Var

    /// <summary>
    /// Needs at least three entries, because tiers 3 and 8 place _Sprite_Rank_I[2] and Reset
    /// touches every entry.
    /// </summary>
    [SerializeField]
    private UISprite[] _Sprite_Rank_I = null;

    [SerializeField]
    private UISprite _Sprite_Rank_V = null;

    [SerializeField]
    private UISprite _Sprite_Rank_X = null;
    #endregion
    
    #region Fun
    public bool initialized { get { return bInit; } }
    int _WidgetDepth;

    public byte TestRank;

    bool bInit = false;
    /// <summary>
    /// Spacing example: an atlas sprite 20 wide with I_RATIO 0.4 gives IMG_I_WIDTH_RATIO 8. The
    /// base depth comes from the UISprite found by FindInParents; if none is found, the error is
    /// logged and _WidgetDepth stays 0.
    /// </summary>
    public void Init()
    {
        bInit = true;

        IMG_I_WIDTH_RATIO = _Sprite_Rank_I[0].GetAtlasSprite().width * I_RATIO;
        IMG_V_WIDTH_RATIO = _Sprite_Rank_V.GetAtlasSprite().width * V_RATIO;
        IMG_X_WIDTH_RATIO = _Sprite_Rank_X.GetAtlasSprite().width * X_RATIO;

        UISprite sprite = NGUITools.FindInParents<UISprite>(cachingGO);
        if (sprite != null)
        {
            _WidgetDepth = sprite.depth;
        }
        else
        {
            Debug.LogError("Widget Parents Not Found! Check Please");
        }
    }

    protected override void OnDestroy()
    {
        for( int i = 0; i < _Sprite_Rank_I.Length; ++i )
            _Sprite_Rank_I[ i ] = null;

        _Sprite_Rank_V = null;
        _Sprite_Rank_X = null;

        base.OnDestroy();
    }

    void Reset()
    {
        int depth = _WidgetDepth;
        for (int i = 0; i < _Sprite_Rank_I.Length; i++)
        {
            _Sprite_Rank_I[i].cachedTransform.localPosition = Vector3.zero;
            _Sprite_Rank_I[i].depth = ++depth;
            _Sprite_Rank_I[i].cachedGameObject.SetActive(false);
        }

        _Sprite_Rank_V.cachedTransform.localPosition = Vector3.zero;
        _Sprite_Rank_V.depth = ++depth;
        _Sprite_Rank_V.cachedGameObject.SetActive(false);

        _Sprite_Rank_X.cachedTransform.localPosition = Vector3.zero;
        _Sprite_Rank_X.depth = ++depth;
        _Sprite_Rank_X.cachedGameObject.SetActive(false);


    }

    void SetImageScale()
    {
        cachingTR.localScale = Vector3.one * IMG_SCALE;

    }

    /// <summary>
    /// Chooses the colour from the raw rank, not from the tier level: ranks 1–4 and 17–19 are gold,
    /// 5–16 white, 20–22 silver and 23–25 bronze, while 0 and anything above 25 use the unranked
    /// set.
    /// </summary>
    void SetGradeImageColor(byte rank)
    {
        switch (rank)
        {
            // rank 1,2,3,4,17,18,19
            case 1:
            case 2:
            case 3:
            case 4:
            case 17:
            case 18:
            case 19:
                ChangeImage(IMG_GOLD); break;
            // rank 5~16
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
                ChangeImage(IMG_WHITE); break;
            // rank 20,21,22
            case 20:
            case 21:
            case 22:
                ChangeImage(IMG_SILVER); break;
            // rank 23,24,25
            case 23:
            case 24:
            case 25:
                ChangeImage(IMG_BRONZE); break;
            default:
                ChangeImage(IMG_UNRANK); break;
        }
    }

    /// <summary>
    /// Renames all pieces, including hidden ones, so every piece shown later has the same colour.
    /// </summary>
    void ChangeImage(string imgrank)
    {
        for (int i = 0; i < _Sprite_Rank_I.Length; i++)
        {
            _Sprite_Rank_I[i].spriteName = COMMON_IMG_NAME + IMG_I + imgrank;
        }

        _Sprite_Rank_V.spriteName = COMMON_IMG_NAME + IMG_V + imgrank;
        _Sprite_Rank_X.spriteName = COMMON_IMG_NAME + IMG_X + imgrank;

           
    }

    /// <summary>
    /// Pieces become visible only here, so a piece that is never placed stays hidden after Reset.
    /// </summary>
    void SetPosition(UISprite sprite, Vector3 resultPos)
    {
        sprite.cachedTransform.localPosition = resultPos;
        sprite.cachedGameObject.SetActive(true);
    }

    /// <summary>
    /// The scale is stored in IMG_SCALE, so later calls to SetRank(rank) keep using it.
    /// </summary>
    public void SetRank(byte rank, float scale)
    {
        IMG_SCALE = scale;
        SetRank(rank);
    }

    /// <summary>
    /// Rank N reads reward entry N-1 and returns its TearLevel.
    /// </summary>
    public byte GetRankLevel(byte rank)
    {
        // rank is 1-based; a rank of 0 is unranked and has no tier level.
        if (rank == 0)
            return 0;
        return MonoSingleton<Info_Manager>.instance.Reward.ListArenaRewardData[rank-1].TearLevel;
    }

    /// <summary>
    /// Init must run before Reset, because Reset builds the depths from _WidgetDepth.
    /// </summary>
    public void SetRank(byte rank)
    {
        if(!initialized)
            Init();

        Reset();
        SetImageScale();
        SetGradeImageColor(rank);

        switch (GetRankLevel(rank))
        {
            case 1:
                  SetPosition(_Sprite_Rank_I[0], Vector3.zero);
                break;
            case 2:
                Vector3 pos = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos = new Vector3(pos.x - IMG_I_WIDTH_RATIO - IMG_GAP, pos.y, pos.z);
                SetPosition(_Sprite_Rank_I[0], resultPos);
                

                Vector3 pos2 = _Sprite_Rank_I[1].cachedTransform.localPosition;
                Vector3 resultPos2 = new Vector3(pos2.x + IMG_I_WIDTH_RATIO + IMG_GAP, pos2.y, pos2.z);
                SetPosition(_Sprite_Rank_I[1], resultPos2);
                break;
            case 3:
                Vector3 pos3 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos3 = new Vector3(pos3.x - IMG_I_WIDTH_RATIO * 2 - IMG_GAP, pos3.y, pos3.z);
                SetPosition(_Sprite_Rank_I[0], resultPos3);

                SetPosition(_Sprite_Rank_I[1], Vector3.zero);

                Vector3 pos4 = _Sprite_Rank_I[2].cachedTransform.localPosition;
                Vector3 resultPos4 = new Vector3(pos4.x + IMG_I_WIDTH_RATIO * 2 + IMG_GAP, pos4.y, pos4.z);
                SetPosition(_Sprite_Rank_I[2], resultPos4);
                break;
            case 4:
                Vector3 pos5 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos5 = new Vector3(pos5.x - IMG_I_WIDTH_RATIO - IMG_GAP, pos5.y, pos5.z);
                SetPosition(_Sprite_Rank_I[0], resultPos5);
                Vector3 pos6 = _Sprite_Rank_V.cachedTransform.localPosition;
                Vector3 resultPos6 = new Vector3(pos6.x + IMG_V_WIDTH_RATIO + IMG_GAP, pos6.y, pos6.z);
                SetPosition(_Sprite_Rank_V, resultPos6);
                break;
            case 5:
                  SetPosition(_Sprite_Rank_V, Vector3.zero);
                break;
            case 6:
                Vector3 pos7 = _Sprite_Rank_V.cachedTransform.localPosition;
                Vector3 resultPos7 = new Vector3(pos7.x - IMG_V_WIDTH_RATIO - IMG_GAP, pos7.y, pos7.z);
                SetPosition(_Sprite_Rank_V, resultPos7);

                Vector3 pos8 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos8 = new Vector3(pos8.x + IMG_I_WIDTH_RATIO + IMG_GAP, pos8.y, pos8.z);
                SetPosition(_Sprite_Rank_I[0], resultPos8);
                break;
            case 7:
                Vector3 pos9 = _Sprite_Rank_V.cachedTransform.localPosition;
                Vector3 resultPos9 = new Vector3(pos9.x - IMG_V_WIDTH_RATIO - IMG_GAP, pos9.y, pos9.z);
                SetPosition(_Sprite_Rank_V, resultPos9);

                Vector3 pos10 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos10 = new Vector3(pos10.x + IMG_I_WIDTH_RATIO + IMG_GAP, pos10.y, pos10.z);
                SetPosition(_Sprite_Rank_I[0], resultPos10);

                Vector3 pos11 = _Sprite_Rank_I[1].cachedTransform.localPosition;
                Vector3 resultPos11 = new Vector3(pos11.x + IMG_I_WIDTH_RATIO * 2 + IMG_GAP, pos11.y , pos11.z);
                SetPosition(_Sprite_Rank_I[1], resultPos11);
                break;
            case 8:
                Vector3 pos12 = _Sprite_Rank_V.cachedTransform.localPosition;
                Vector3 resultPos12 = new Vector3(pos12.x - IMG_V_WIDTH_RATIO - IMG_GAP, pos12.y, pos12.z);
                SetPosition(_Sprite_Rank_V, resultPos12);
                
                Vector3 pos13 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos13 = new Vector3(pos13.x + IMG_I_WIDTH_RATIO + IMG_GAP, pos13.y, pos13.z);
                SetPosition(_Sprite_Rank_I[0], resultPos13);
                
                Vector3 pos14 = _Sprite_Rank_I[1].cachedTransform.localPosition;
                Vector3 resultPos14 = new Vector3(pos14.x + IMG_I_WIDTH_RATIO * 2 + IMG_GAP, pos14.y, pos14.z);
                SetPosition(_Sprite_Rank_I[1], resultPos14);

                Vector3 pos15 = _Sprite_Rank_I[2].cachedTransform.localPosition;
                Vector3 resultPos15 = new Vector3(pos15.x + IMG_I_WIDTH_RATIO * 3 + IMG_GAP, pos15.y, pos15.z);
                SetPosition(_Sprite_Rank_I[2], resultPos15);
                break;
            case 9:
                Vector3 pos16 = _Sprite_Rank_I[0].cachedTransform.localPosition;
                Vector3 resultPos16 = new Vector3(pos16.x - IMG_I_WIDTH_RATIO - IMG_GAP, pos16.y, pos16.z);
                SetPosition(_Sprite_Rank_I[0], resultPos16);
                Vector3 pos17 = _Sprite_Rank_X.cachedTransform.localPosition;
                Vector3 resultPos17 = new Vector3(pos17.x + IMG_X_WIDTH_RATIO + IMG_GAP, pos17.y, pos17.z);
                SetPosition(_Sprite_Rank_X, resultPos17);
                break;
            case 10:
                  SetPosition(_Sprite_Rank_X, Vector3.zero);
                break;
        }
    }
    #endregion
}
