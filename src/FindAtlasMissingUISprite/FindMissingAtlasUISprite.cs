/*
 * Finds UISprite components under registered prefab objects whose sprite name is set but either
 * have no atlas or have an atlas that lacks that sprite, then reassigns each one to the first
 * registered atlas that contains the name. Callers register atlases and objects first, then call
 * FindMissingAtlasObject, then FillUISpriteAtlas. The found-sprite list is built by the find step
 * and read by the fill step and the count getter, so the fill step needs a prior find.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FindAtlasMissingUISprite
{
    public class FindMissingAtlasUISprite
    {
        private List<UIAtlas> lstatlas;

        private List<Object> lstprefab;

        public List<Object> lstChangedprefab;

        private List<UISprite> lstFindedSprite;

        /// <summary>
        /// Number of sprites that received an atlas during the most recent FillUISpriteAtlas call.
        /// </summary>
        private int iLastFillResultCount = 0;

        public List<UIAtlas> lstCheckAtlasList
        {
            get
            {
                if (lstatlas == null)
                {
                    lstatlas = new List<UIAtlas>();
                }
                return lstatlas;
            }
        }

        public List<Object> lstFindPrefabList
        {
            get
            {
                if (lstprefab == null)
                {
                    lstprefab = new List<Object>();
                }
                return lstprefab;
            }
        }

        public void AddCheckAtlas(UIAtlas atlas)
        {
            // Duplicate registrations are ignored, so an atlas is searched at most once per
            // lookup.
            if (!lstCheckAtlasList.Contains(atlas))
            {
                lstCheckAtlasList.Add(atlas);
            }
        }

        public void RemoveCheckAtlas(UIAtlas atlas)
        {
            if (lstCheckAtlasList.Contains(atlas))
            {
                lstCheckAtlasList.Remove(atlas);
            }
        }

        public void AddTransform(Object trans)
        {
            if (!lstFindPrefabList.Contains(trans))
            {
                lstFindPrefabList.Add(trans);
            }
        }

        public void RemoveTransform(Object trans)
        {
            if (lstFindPrefabList.Contains(trans))
            {
                lstFindPrefabList.Remove(trans);
            }
        }

        public void RemoveAllTransform()
        {
            // The getter creates the list on demand and never returns null, so this check always
            // passes.
            if (lstFindPrefabList != null)
            {
                lstFindPrefabList.Clear();
                lstFindPrefabList.Clear();
            }
        }

        public void FindMissingAtlasObject()
        {
            // Snapshot of the registered objects, exposed publicly, so later registration changes
            // do not affect this scan.
            lstChangedprefab = new List<Object>(lstFindPrefabList);
            lstFindedSprite = new List<UISprite>();
            // The foreach casts each stored Object to Transform, so every registered entry must be
            // a Transform or the cast throws.
            foreach (Transform trans in lstChangedprefab)
            {
                List<UISprite> list = new List<UISprite>();
                // Passing true includes inactive children, so disabled parts of a prefab are
                // scanned as well.
                trans.GetComponentsInChildren<UISprite>(true, list);
                // First category: a named sprite with no atlas at all; sprites with a null or
                // empty name are skipped in both queries.
                lstFindedSprite.AddRange(list.FindAll((UISprite item) => item.atlas == null && item.spriteName != null && item.spriteName.Length > 0));
                // Second category: an atlas is set but GetSprite finds no entry for the name; an
                // item's atlas is either null or not, so no sprite lands in both queries.
                lstFindedSprite.AddRange(list.FindAll((UISprite item) => item.atlas != null && item.spriteName != null && item.spriteName.Length > 0 && item.atlas.GetSprite(item.spriteName) == null));
            }
        }

        public void FillUISpriteAtlas()
        {
            int num = 0;
            foreach (UISprite item in lstFindedSprite)
            {
                string spriteName = item.spriteName;
                // Sprites whose name is in no registered atlas are left unchanged and not counted.
                UIAtlas uIAtlas = FindSpriteNameInAtlas(spriteName);
                if (uIAtlas != null)
                {
                    item.atlas = uIAtlas;
                    num++;
                }
            }
            // Example: 10 sprites found and 7 matched gives 7 here, while
            // GetMissingAtlasObjectCount still returns 10 because the found list is not pruned.
            iLastFillResultCount = num;
        }

        public int GetMissingAtlasObjectCount()
        {
            // Returns 0 before the first FindMissingAtlasObject call.
            if (lstFindedSprite == null)
            {
                return 0;
            }
            return lstFindedSprite.Count;
        }

        public int GetLastFillResultCount()
        {
            return iLastFillResultCount;
        }

        private UIAtlas FindSpriteNameInAtlas(string strName)
        {
            // List order decides the winner: if several atlases contain the name, the earliest
            // registered one is used; returns null when none match.
            UIAtlas uIAtlas = lstCheckAtlasList.Find((UIAtlas item) => item.GetSprite(strName) != null);
            return uIAtlas;
        }
    }
}
