/*
 * Attaches extra prefabs, such as effects, to named bones of a character. Each SpritePart
 * component lists PART_DATA entries. InitParts gathers SpritePart components from the linker's and
 * the info's GameObjects, creates one PART_INFO per part type and instantiates that component's
 * entries under the bone root. PART_INFO then keeps the instances and their renderers for
 * sorting-order and particle-scale changes. Linker parts are processed first, so for each part
 * type the first component found wins and later ones of the same type are skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 이펙트 붙이기
/// 무기 붙이기 등
/// </summary>
public class SpritePart : MonoBehaviour
{

    public E_PART_TYPE partType;

    public enum E_PART_TYPE
    {
        EFFECT,
    }

    public List<PART_DATA> partData;

    [System.Serializable]
    public class PART_DATA
    {
        public GameObject prefab;
        public string attatchName;

        public Vector3 pos = Vector3.zero;
        public Vector3 rot = Vector3.zero;
        public float scale = 1.0f;

        public GameObject InstCreate(Transform trBoneRoot)
        {
            // Returns null without instantiating when the prefab or bone name is missing, or when
            // no bone of that name exists under trBoneRoot.
            if (prefab == null || attatchName == null || attatchName.Length == 0)
            {
                return null;
            }

            Transform trAttach = Util.FindTransformRecursively(trBoneRoot, attatchName);
            if (trAttach == null)
            {
                return null;
            }

            // Scales below 0.1 are raised to 0.1 and written back to the field, so the stored data
            // changes too.
            if (scale < 0.1f) scale = 0.1f;


            GameObject goInst = GameObject.Instantiate(prefab) as GameObject;
            Transform trInst = goInst.transform;
            // The parent is set first so that pos, rot and scale are applied relative to the bone.
            trInst.parent = trAttach;
            trInst.localPosition = pos;
            trInst.localRotation = Quaternion.Euler(rot.x, rot.y, rot.z);
            trInst.localScale = new Vector3(scale, scale, scale);

            return goInst;
        }
    }


    public class PART_INFO
    {
        //인스턴스을 보관
        public List<PART_INST> instlist;

        public PART_INFO()
        {
            instlist = new List<PART_INST>();
        }

        public void Add(GameObject goInst)
        {
            PART_INST pi = new PART_INST(goInst);
            instlist.Add(pi);
        }

        public void SetRenderSortingOrder(int nSortOrder)
        {
            if (instlist == null) return;

            using (List<SpritePart.PART_INFO.PART_INST>.Enumerator e = instlist.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    PART_INST piInst = e.Current;
                    piInst.SetRenderSortingOrder(nSortOrder);
                }
            }
        }

        public void AdjustPartsParticleSystemScale(float scale)
        {
            if (instlist == null) return;

            using (List<SpritePart.PART_INFO.PART_INST>.Enumerator e = instlist.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    PART_INST piInst = e.Current;
                    piInst.AdjustPartsParticleSystemScale(scale);
                }
            }
        }


        /// clean up
        public void CleanUp()
        {
            if (instlist == null) return;

            using (List<PART_INFO.PART_INST>.Enumerator e = instlist.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    PART_INST piInst = e.Current;
                    piInst.CleanUp();
                }
            }
            instlist.Clear();
            // After CleanUp the list is null, so later sorting or scaling calls on this PART_INFO
            // return at once.
            instlist = null;
        }

        // part_inst
        public class PART_INST
        {
            public GameObject goInst;
            public Renderer[] renderers;

            public PART_INST(GameObject go)
            {
                goInst = go;
                // Renderers are captured once here, so children added later aren't reached by
                // sorting or scaling.
                renderers = goInst.GetComponentsInChildren<Renderer>();
            }

            /// 렌더정 sorting order 변경
            public void SetRenderSortingOrder(int nSortOrder)
            {
                if (renderers == null) return;

                System.Collections.IEnumerator e = renderers.GetEnumerator();
                while (e.MoveNext())
                {
                    Renderer r = e.Current as Renderer;
                    r.sortingOrder = nSortOrder;
                }
            }

            public void AdjustPartsParticleSystemScale(float scale)
            {
                if (renderers == null) return;

                System.Collections.IEnumerator e = renderers.GetEnumerator();
                while (e.MoveNext())
                {
                    Renderer r = e.Current as Renderer;
                    // Only renderers that sit on a ParticleSystem are scaled. Start size and start
                    // speed are both multiplied, so 0.5 and 3 at scale 2 become 1 and 6, and
                    // repeated calls compound.
                    ParticleSystem ps = r.GetComponent<ParticleSystem>();
                    if (ps != null)
                    {
                        ps.startSize = ps.startSize * scale;
                        ps.startSpeed = ps.startSpeed * scale;
                    }
                }
            }





            /// clean up
            public void CleanUp()
            {
                // Only references are dropped; the instantiated GameObject is not destroyed here.
                goInst = null;
                renderers = null;
            }
        }
    }

    public static void InitParts(SpriteInfo info3D, 
                                 SpriteLinker linker3D,
                                 Transform trRootBone, 
                                 out Dictionary<SpritePart.E_PART_TYPE, SpritePart.PART_INFO> out_dicInst)
    {
        // The dictionary stays null when neither component is given or neither carries any
        // SpritePart, so callers must handle a null result.
        out_dicInst = null;

        if (info3D == null && linker3D == null)
        {
            return;
        }

        SpritePart[] infoParts = null;
        SpritePart[] linkerParts = null;

        if (info3D != null)
        {
            infoParts = info3D.gameObject.GetComponents<SpritePart>();
        }
        if (linker3D != null)
        {
            linkerParts = linker3D.gameObject.GetComponents<SpritePart>();
        }

        if ((infoParts == null || infoParts.Length == 0)
        &&
            (linkerParts == null || linkerParts.Length == 0))
        {
            return;
        }


        out_dicInst = new Dictionary<E_PART_TYPE, PART_INFO>();

        // Order matters: linker parts register their types first, so an info part of the same type
        // is ignored.
        InitParts(linkerParts, trRootBone, out_dicInst);
        InitParts(infoParts, trRootBone, out_dicInst);
    }

    static void InitParts(SpritePart[] partsInfo, Transform trRootBone, Dictionary<E_PART_TYPE, PART_INFO> out_dicInst)
    {
        if (partsInfo != null && partsInfo.Length > 0)
        {
            System.Collections.IEnumerator e = partsInfo.GetEnumerator();
            while (e.MoveNext())
            {
                SpritePart sp = e.Current as SpritePart;

                // Only the first SpritePart of each type instantiates anything, and its instances
                // go into the PART_INFO just added.
                if (!out_dicInst.ContainsKey(sp.partType))
                {
                    PART_INFO pi = new PART_INFO();
                    out_dicInst.Add(sp.partType, pi);

                    sp.InstCreate(trRootBone, ref pi);
                }
            }
        }
    }

    public void InstCreate(Transform trBoneRoot, ref PART_INFO infoPart)
    {
        // Entries that fail to create are skipped, so infoPart can end up with fewer instances
        // than partData entries, or with none.
        if (partData == null || partData.Count == 0)
        {
            return;
        }

        using (List<PART_DATA>.Enumerator f = partData.GetEnumerator())
        {
            while (f.MoveNext())
            {
                PART_DATA se = f.Current;
                GameObject goInst = se.InstCreate(trBoneRoot);
                if (goInst != null)
                {
                    infoPart.Add(goInst);
                }
            }
        }
    }
}
