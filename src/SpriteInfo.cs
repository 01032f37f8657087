/*
 * Holds per-character data authored in the editor: scale factors, radii, picking and damage
 * circles, bone references for bounds, animation event clips and a motion table. Most getters
 * multiply a stored value by initScale, which AdjustInitScale compounds, so every scale adjustment
 * applied earlier affects later results. The circle getters also multiply by the caller's
 * charScale. Boundary queries go through the nested CALC_LOCAL_BOUNDARY_INFO struct, which
 * measures bone world positions relative to this component's cached transform and treats x and y
 * as a 2D plane.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpriteInfo : CachingMonoBehaviour
{
    /// <summary>
    /// 고정 스프라이트 여부. 구조물
    /// </summary>
    [HideInInspector]
    public bool isFixedInTheGround;

    /// <summary>
    /// 지독 높낮이 고려여부
    /// </summary>
    [HideInInspector]
    public bool useGroundCull;

    /// <summary>
    /// 스프라이트 높이 차이 오프셋
    /// </summary>
    [HideInInspector, SerializeField]
    float fGroundCullOffsetY;


    /// <summary>
    /// 컬러이더 컴포넌트 스크립트가 사용하는 정보
    /// </summary>
    [HideInInspector]
    public CALC_LOCAL_BOUNDARY_INFO localBoundaryInfo;
    [System.Serializable]
    public struct CALC_LOCAL_BOUNDARY_INFO
    {
        public BONE_AND_NAME_PAIR head;
        public BONE_AND_NAME_PAIR center;
        public BONE_AND_NAME_PAIR footL;
        public BONE_AND_NAME_PAIR footR;
        public float marginTop;
        public float marginBottom;

        public float CalcSimpleLocalCenterX(Transform trRoot)
        {
            float simpleCenterX = 0f;
            if (center.node != null)
            {
                simpleCenterX = center.node.position.x - trRoot.position.x;
            }
            return simpleCenterX;
        }

        /// <summary>
        /// Widens a running box (bottom, min x, max x) with one bone's position relative to
        /// basePos; a null transform leaves the box untouched.
        /// </summary>
        void calcLocalBottom(Transform tr, ref Vector2 basePos, ref float bottomY, ref float minX, ref float maxX)
        {
            if (tr != null)
            {
                Vector2 local = tr.position;
                local -= basePos;
                if (local.y < bottomY) bottomY = local.y;
                if (local.x < minX) minX = local.x;
                if (local.x > maxX) maxX = local.x;
            }
        }

        private float calcLocalBottomY(Vector2 basePos, float scale, out float minX, out float maxX)
        {
            // Sentinels let the first foot found set all three values; if neither foot exists,
            // minX and maxX keep their sentinels while bottomY falls back to 0.
            minX = float.MaxValue;
            maxX = float.MinValue;
            float bottomY = float.MaxValue;
            if (footL.node != null)
            {
                calcLocalBottom(footL.node, ref basePos, ref bottomY, ref minX, ref maxX);
            }
            if (footR.node != null)
            {
                calcLocalBottom(footR.node, ref basePos, ref bottomY, ref minX, ref maxX);
            }
            if (bottomY == float.MaxValue)
            {
                bottomY = 0f;
            }

            if (marginBottom != 0f)
            {
                // The margin is scaled like the bone offsets: marginBottom 10 at scale 1.5 lowers
                // a bottom of -20 to -35.
                bottomY -= marginBottom * scale;
            }

            return bottomY;
        }
        public float CalcLocalSimpleBottomY(Transform trRoot, float scale)
        {
            float dummyMin, dummyMax;
            Vector2 basePos = trRoot.position;
            return calcLocalBottomY(basePos, scale, out dummyMin, out dummyMax);
        }

        public void CalcLocal(Transform trRoot, float scale ,out float topX, out float topY, out float centerX, out float centerY, out float bottomY)
        {
            Vector2 basePos = trRoot.position;
            float minX, maxX;
            bottomY = calcLocalBottomY(basePos, scale,out minX, out maxX);

            if (head.node != null)
            {
                Vector2 local = head.node.position;
                topX = local.x - basePos.x;
                topY = local.y - basePos.y;

                if (marginTop != 0f)
                {
                    topY += marginTop * scale;
                }

                // If the head ends up below the feet, the head's height also becomes the bottom.
                if (topY < bottomY) bottomY = topY;
                if (topX < minX) minX = topX;
                if (topX > maxX) maxX = topX;
            }
            else
            {
                // Without a head bone the top stays at the root's height (0), and only the center
                // bone can raise it.
                topX = topY = 0f;
            }

            if (center.node != null)
            {
                Vector2 center = this.center.node.position;
                centerX = center.x - basePos.x;
                centerY = center.y - basePos.y;
                // The center bone can raise the top or lower the bottom, so the box covers head,
                // feet and center together.
                if (centerY > topY) topY = centerY;
                if (centerY < bottomY) bottomY = centerY;
                if (centerX < minX) minX = centerX;
                if (centerX > maxX) maxX = centerX;
            }

            // centerX and centerY are overwritten with the box midpoints, not the center bone's
            // position. For example, minX -10 and maxX 30 give 10, and bottom -5 with top 95 gives
            // 45. A box with no width, or one still holding only its sentinels, gives 0.
            centerX = minX < maxX ? minX + (maxX - minX) * 0.5f : 0f;
            centerY = topY > bottomY ? bottomY + (topY - bottomY) * 0.5f : 0f;
        }
    }

    [SerializeField, HideInInspector]
    float spriteRadius = 60f;
    [SerializeField, HideInInspector]
    float colliderRadius = 40f;
    [SerializeField, HideInInspector]
    float initScale = 1f;
    [SerializeField, HideInInspector]
    float adjustScaleOnUI = 1f;

    [SerializeField, HideInInspector]
    float hudFixedPosY = 190f;


    #region picking, damage check info

    [System.Serializable]
    public struct BONE_AND_NAME_PAIR
    {
        [ReadOnlyString("name")]
        public string name;
        public Transform node;
    }

    [System.Serializable]
    public class CIRCLE_INFO
    {
        public BONE_AND_NAME_PAIR center;
        public Vector3 centerOffset;
        public float radius;

        /// <summary>
        /// Writes a world-space circle into rcAdjust2D. The offset is rotated by the bone, scaled
        /// by charScale, and its x is mirrored when dirX isn't positive. For example, offset
        /// (10,5,0) with charScale 2, an unrotated bone and dirX -1 moves the center by (-20,10).
        /// With no bone set it returns false and leaves rcAdjust2D unchanged.
        /// </summary>
        public bool CalcToRTC(ref RealtimeCircle2D rcAdjust2D, float charScale, float dirX)
        {
            if (center.node == null) return false;

            rcAdjust2D.center = center.node.position;

            if (centerOffset != Vector3.zero)
            {
                Vector3 offset = center.node.rotation * (centerOffset * charScale);
                rcAdjust2D.center.x += dirX > 0 ? offset.x : -offset.x;
                rcAdjust2D.center.y += offset.y;
            }

            rcAdjust2D.radius = radius * charScale;
            return true;
        }
    }

	/// <summary>
	/// 피킹 원안에 캐릭터 몸 중심점이 있으면 피킹된다(CM_SC_CHECK_BASE.CheckLocalBasePosBelongsToInPickingCircle 참조)
	/// 대부분의 캐릭터는 중심점을 발치에 가져온다.
	/// 하지만 사람 캐릭들은 몸중심 그대로 둬야지 스킬 범위 판정에 적합하다. 
	/// 스킬이 몸중심 기준으로 찍히는데 발치로 중심점 가져오면 판정 폭이 넓어지는 효과..
	/// 그래도 피킹되는건 발치랑 비슷한 위치가 가장 적합하다.
	/// 따라서 캐릭터 자체의 중심점과는 별개로 특정 본 위치를 게임중에 중심점으로 이용하도록 한다. 여기서 가져온다.
	/// 지정 안하면 캐릭터 자체의 중심점으로 이용한다.
	/// </summary>
	[HideInInspector]
	public List<CIRCLE_INFO> pickingCircles;
    [HideInInspector, SerializeField]
    float bottomPickingCircleRadius;
    [SerializeField, HideInInspector]
    float bottomPickingCircleOffsetY;
    /// <summary>
    /// A bottom picking circle is in use only when its radius is positive; zero or a negative
    /// radius turns it off.
    /// </summary>
    public bool useBottomPickingCircle { get { return bottomPickingCircleRadius > 0f; } }


	/// <summary>
	/// 피격 판정(안쓰는곳도 있다.)
	/// </summary>
	[HideInInspector]
	public List<CIRCLE_INFO> damageCircles;
    [SerializeField, HideInInspector]
    float bottomDamageCircleRadius;
    [HideInInspector, SerializeField]
    float bottomDamageCircleOffsetY;
    public bool useBottomDamageCircle { get { return bottomDamageCircleRadius > 0f; } }
    #endregion

    [HideInInspector]
    public float adjustDirScaleX = -1f;
    [HideInInspector]
    public float adjustDirRotY = 180f;

    [HideInInspector]
    public SpriteAniEventClip[] aniEventClips;
    [System.Serializable]
    public class MOTION_DATA
    {
        public SpriteAniName.E_TYPE motionType;
        public List<string> aniNameList;

        /// <summary>
        /// A null clip still yields an entry for the motion type, with an empty name list.
        /// </summary>
        public MOTION_DATA(SpriteAniName.E_TYPE eType, AnimationClip ac)
        {
            motionType = eType;
            aniNameList = new List<string>();
            if (ac != null) aniNameList.Add(ac.name);
        }
    }
    [HideInInspector]
    public List<MOTION_DATA> motionTable;


    public float GetSpriteRadius()
    {
        // For example, spriteRadius 60 with initScale 1.5 gives 90.
        return spriteRadius * initScale;
    }

    public float GetColliderRadius()
    {
        return colliderRadius * initScale;
    }

    #region 지독용 높낮이 고려

    public float GetGroundCullOffsetY()
    {
        return fGroundCullOffsetY * initScale;
    }

	#endregion
	

	public float GetHudFixedPosY()
    {
        return hudFixedPosY * initScale;
    }

    /// <summary>
    /// This multiplies rather than sets, so calls with 2 and then 0.5 leave initScale where it
    /// started; every scaled getter reflects the running product.
    /// </summary>
    public void AdjustInitScale(float spriteScale)
    {
        this.initScale *= spriteScale;
    }

    public float GetInitScale()
    {
        return initScale;
    }

    public float GetAdjustScaleOnUI()
    {
        return adjustScaleOnUI;
    }
    

    public float GetBottomPickingCircleRadius(float charScale)
    {
        // The value is scaled twice, by initScale and by the character's current scale: 20 × 1.5 ×
        // 2 = 60.
        return bottomPickingCircleRadius * initScale * charScale;
    }

    public float GetBottomPickingCircleOffsetY(float charScale)
    {
        return bottomPickingCircleOffsetY * initScale * charScale;
    }

    public float GetBottomDamageCircleRadius(float charScale)
    {
        return bottomDamageCircleRadius * initScale * charScale;
    }

    public float GetBottomDamageCircleOffsetY(float charScale)
    {
        return bottomDamageCircleOffsetY * initScale * charScale;
    }

    /// <summary>
    /// 입력된 트랜스폼에서 들어온 scale이 제대로 적용된 상태라면 그것을 이용해 로컬 기준으로 계산한다.
    /// z축이 위아래 개념인 2d 평면으로 계산에 포함한다.
    /// </summary>
    public float CalcLocalSimpleCenterX()
    {
        // The measurement is against this component's cached transform, so the result is an offset
        // from the model root rather than a world coordinate.
        return localBoundaryInfo.CalcSimpleLocalCenterX(cachingTR);
    }

    public float CalcLocalSimpleBottomY(float scale)
    {
        return localBoundaryInfo.CalcLocalSimpleBottomY(cachingTR, scale);
    }


    /// <summary>
    /// 입력된 트랜스폼에서 들어온 scale이 제대로 적용된 상태라면 그것을 이용해 로컬 기준으로 계산한다.
    /// z축이 위아래 개념인 2d 평면으로 계산에 포함한다.
    /// </summary>
    public void CalcLocalBoundaryInfo(float charScale, out float topX, out float topY, out float centerX, out float centerY, out float bottomY)
    {
        // Margins are scaled by charScale × initScale, while bone offsets already include
        // transform scale because they come from world positions.
        localBoundaryInfo.CalcLocal(cachingTR, charScale * initScale, out topX, out topY, out centerX, out centerY, out bottomY);
    }

    public Dictionary<string, SpriteAniEventClip> GetSpriteAniEventDic()
    {
        // Returns null, not an empty dictionary, when there are no event clips. Keys are clipName,
        // which must be unique because Dictionary.Add throws on a repeated key.
        Dictionary<string, SpriteAniEventClip> dicSAEC = null;
        if (aniEventClips != null && aniEventClips.Length > 0)
        {
            dicSAEC = new Dictionary<string, SpriteAniEventClip>();
            System.Collections.IEnumerator ie = aniEventClips.GetEnumerator();
            while (ie.MoveNext())
            {
                SpriteAniEventClip saec = ie.Current as SpriteAniEventClip;
                dicSAEC.Add(saec.clipName, saec);
            }
        }

        return dicSAEC;
    }
}
