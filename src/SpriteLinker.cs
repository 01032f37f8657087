/*
 * Ties a lightweight object to a character prefab loaded by name and to material or texture
 * substitutions. The prefab property loads lazily through SpriteDataPackMgr on first access and
 * caches the result. ReplaceMaterials walks the given renderers and swaps each material whose name
 * matches a link entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 여러 파일의 하나의 끈을 연결
/// </summary>
public class SpriteLinker : MonoBehaviour
{
    [HideInInspector]
    public string prefabName;

    GameObject _prefab;
    public GameObject prefab 
    {
        get
        {
            // Loading happens once; a failed load leaves _prefab null, so the next access tries
            // again.
            if (_prefab == null && 
                prefabName.Length > 0)
            {
                _prefab = SpriteDataPackMgr.LoadCharSpritePrefab(prefabName);
            }
            return _prefab;
        }
    }

    [HideInInspector]
    public List<LinkInfo> linkInfos;

    [Serializable]
    public class LinkInfo
    {
        [ReadOnlyString("name")]
        public string name = string.Empty;

        [ReadOnlyObject("mtrl")]
        public Material mtrl;

        [ReadOnlyObject("tex")]
        public Texture2D tex;
    }

    [HideInInspector]
    public List<SpriteInfo.MOTION_DATA> motionTable;
		
    public void ReplaceMaterials(Renderer[] renderers)
    {
        if (linkInfos == null || linkInfos.Count == 0)
        {
            return;
        }

        // material 이름을 키로, linkInfo를 벨류로
        Dictionary<string, LinkInfo> dicLink = new Dictionary<string, LinkInfo>();
        {
            using (List<LinkInfo>.Enumerator e = linkInfos.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    LinkInfo link = e.Current;
                    // When two entries share a name, the first one wins.
                    if (!dicLink.ContainsKey(link.name))
                    {
                        dicLink.Add(link.name, link);
                    }
                }
            }
        }


        System.Collections.IEnumerator ie = renderers.GetEnumerator();
        while (ie.MoveNext())
        {
            Renderer renderer = ie.Current as Renderer;
            // Renderer.materials returns instanced copies whose names carry the " (Instance)"
            // suffix, so "Body (Instance)" is looked up as "Body". The array is assigned back
            // afterwards so the edits take effect.
            Material[] mtrls = renderer.materials;
            if (mtrls != null)
            {
                for (int i = 0, iend = mtrls.Length; i < iend; ++i)
                {
                    string mtrlName = mtrls[i].name;
                    int idx = mtrlName.LastIndexOf(" (Instance)");
                    if (idx >= 0) mtrlName = mtrlName.Substring(0, idx);

                    LinkInfo link;
                    if (dicLink.TryGetValue(mtrlName, out link))
                    {
                        if (link.mtrl != null)
                        {
                            // A linked material replaces the slot with a fresh copy; the texture
                            // is applied to the existing instance only when no material is linked.
                            mtrls[i] = Instantiate(link.mtrl) as Material;
                        }
                        else if (link.tex != null)
                        {
                            mtrls[i].mainTexture = link.tex;
                        }
                    }
                }            
            }
            renderer.materials = mtrls;
        }
    }



}
