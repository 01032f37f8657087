using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Base class for Map Stage (not control Effect object)
/// </summary>
public class MapStage : CachingMonoBehaviour
{
    [SerializeField][HideInInspector]
    protected tk2dSpriteCollectionData _collectionData;
    [HideInInspector][SerializeField]
    private int _sortingOrder;
    [Serializable]
    public class StageSpriteSet
    {
        [SerializeField]
        private List<tk2dSprite> lstSprite = new List<tk2dSprite>(); // must have same children count as background/triggered_effect
        
        public void Release()
        {
            if (lstSprite != null)
            {
                lstSprite.Clear();
                lstSprite = null;
            }
        }

        /// <summary>
        /// Only the first min(sprite count, id count) sprites change. Extra sprites keep their old
        /// frame, and extra ids are ignored. Every changed sprite also takes the given color.
        /// </summary>
        public void ChangeSprite(List<int> lstSpriteID, ref Color spriteColor)
        {
            int totalCount = lstSprite.Count;
            int lstCount = lstSpriteID.Count;
            int iSpriteCount = Mathf.Min(totalCount, lstCount);
            for (int i = 0; i < iSpriteCount; ++i)
            {
                //iterate only as many sprites as there are children
                //switch them to the current set
                tk2dSprite spr = lstSprite[i];
                // Each id must exist in the sprite's current tk2d collection.
                spr.SetSprite(lstSpriteID[i]);
                spr.color = spriteColor;
            }
        }
    }

    [SerializeField][HideInInspector]
    private Vector2 _spriteScale = new Vector2(2f, 2f);	// 배율.
    [SerializeField][HideInInspector]
		 protected List<StageSpriteSet> _lstSpriteSet = new List<StageSpriteSet>();	// must have same children count as background/triggered_effect
	
    /// <summary>
    /// Releases every set and drops the references before the base teardown. After this, neither
    /// the sets nor the collection can be used.
    /// </summary>
    protected override void OnDestroy()
    {
        _collectionData = null;
        if (_lstSpriteSet != null)
        {
            // Each set must be non-null here, or Release throws.
            var enumerator = _lstSpriteSet.GetEnumerator();
            while (enumerator.MoveNext())
                enumerator.Current.Release();

            _lstSpriteSet.Clear();
            _lstSpriteSet = null;
        }

		base.OnDestroy ();
    }
}
