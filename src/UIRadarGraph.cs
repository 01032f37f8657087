using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a filled radar shape as a triangle fan around vec_Center, with each axis vertex scaled by
/// its value.
/// </summary>
public class UIRadarGraph : CachingMonoBehaviour
{
    [SerializeField] private MeshRenderer meshRenderer;
    [SerializeField] private MeshFilter trailMaterial;
    [SerializeField] private int iRenderQueue;

    /// <summary>
    /// Minimum radius fraction: the smallest value is still drawn at this fraction of the full axis
    /// length.
    /// </summary>
    [SerializeField] private float fDefault_per;    // 0 ~ 1

    /// <summary>
    /// One direction per axis at full length; its order must match the data list given to OnDraw.
    /// </summary>
    [SerializeField] private List<Vector3> lstVerices;

    [SerializeField] private Vector3 vec_Center;    // Radar 차트의 시작 Vector값

    #region [Mono]
    void Awake()
    {
        if (meshRenderer == null)
            meshRenderer = cachingGO.AddComponent<MeshRenderer>();

        if (trailMaterial == null)
            trailMaterial = cachingGO.AddComponent<MeshFilter>();

        // Accessing material creates an instance, so this render queue applies to this graph only.
        meshRenderer.material.renderQueue = iRenderQueue;
    }

    protected override void OnDestroy()
    {
        meshRenderer = null;
        trailMaterial = null;
        
        base.OnDestroy();
    }
    #endregion

    #region [Public Method]
    /// <summary>
    /// Radar 차트 그리기
    /// </summary>
    /// <param name="lstDataCount"> 차트 수 </param>
    public void OnDraw(List<int> lstDataCount)
    {
        // 필요한 Normals값이 언제나 변동되어 Mesh를 초기화 시켜줌
        Mesh newMesh = new Mesh();

        List<Vector3> lstPlusVerices = new List<Vector3>();

        // Example with fDefault_per 0.4 and data {10, 5}: scales are 0.4 + 1.0*0.6 = 1.0 and 0.4 +
        // 0.5*0.6 = 0.7.
        List<float> lstPercent = CalPercentage(ref lstDataCount);

        int i = 0;
        foreach (var item in lstVerices)
        {
            // Any extra axis vertices beyond the data count are dropped.
            if (lstPercent.Count <= i)
            {
                Debug.LogError("UIRadarGraph Error : Vertices list count is bigger then percent list.");
                break;
            }

            // 구해진 퍼센테이지만큼 Vector값 증가시킴
            lstPlusVerices.Add(item * lstPercent[i]);
            i++;
        }

        // Center Position 추가
        lstPlusVerices.Insert(0, vec_Center);

        // 그룹 세팅
        int[] triangleStep = CalTriangleStep(0, ref lstPlusVerices);

        newMesh.vertices = lstPlusVerices.ToArray();
        newMesh.triangles = triangleStep;
        newMesh.RecalculateNormals();

        trailMaterial.mesh = newMesh;
    }

    #endregion

    #region [Private Method]
    /// <summary>
    /// 비율 구하기
    /// 가장 큰수의 값을 fDefault_per = 1로 한다.
    /// </summary>
    private List<float> CalPercentage(ref List<int> lstDataCount)
    {
        List<float> lstReturn = new List<float>();

        int iMaxValue = 0;
        // 가장 큰 수 가져오기.
        foreach (var item in lstDataCount)
        {
            if (iMaxValue < item)
                iMaxValue = item;
        }

        // 나머지 값은 퍼센트로 치환
        // 가장 큰수는 fDefault_per로 결정한 수로 분할 되고
        // 그 나머지는 fDefault_per에 종속됨
        // 결정 : 한 축당 증가 할 수치를 값받아옴. 그중에서 fDefault_per 값을 제외한 나머지 수치를 분할 시킴
        foreach (var item in lstDataCount)
        {
            float fCanPer = 1 - fDefault_per;
            // If every value is 0 or less, iMaxValue stays 0 and the scale falls back to
            // fDefault_per.
            float fPercentage = iMaxValue > 0 ? (float)item / iMaxValue * fCanPer : 0f;

            lstReturn.Add(fDefault_per + fPercentage);
        }

        return lstReturn;
    }

    /// <summary>
    /// Triangle로 구성되어있는 Mesh내부의 삼각형 그룹 세팅함수
    /// happy : 빠르게 결정해버림
    /// bad : 현재는 중심이 무조건 중간에 있는 형태로 고정되어야함, 중심이 여러개라면? X
    /// fine : 추후 개선을 위해, lstResult만 넘겨주는 형식으로 만듦
    /// </summary>
    /// <param name="iCenterIndex">그려질 vertices 리스트에서 중앙에 오는것이 무엇인지 결정</param>
    private int[] CalTriangleStep(int iCenterIndex, ref List<Vector3> lstResult)
    {
        // 결과값
        List<int> lstReturn = new List<int>();

        // 실제 계산용
        List<Vector3> lstCalculate = new List<Vector3>(lstResult);

        // 마지막 녀석의 값 초기화
        int beforIndex = lstResult.Count - 1;
        int calIndex = 0;

        for (int i = 0; i < lstCalculate.Count; i++, calIndex++)
        {
            if (calIndex != iCenterIndex)
            {
                // 다음 녀석의 값 초기화
                int nextIndex = calIndex == lstCalculate.Count - 1 ? 1 : calIndex + 1;

                // A rim vertex sitting at the center, from a scale of zero, takes part in no
                // triangle.
                if (lstCalculate[i] == vec_Center)
                {
                    beforIndex = calIndex;
                    continue;
                }

                //************* for smooth effect **************//
                // 중간값을 요청했나?
                if (lstCalculate[beforIndex] == vec_Center
                    && lstCalculate[nextIndex] == vec_Center)
                {
                    // A spike with zero neighbours on both sides gets two narrow wedges toward the
                    // neighbouring axes instead of vanishing; GetVertices takes index minus 1
                    // because the list starts after the inserted center.
                    Vector3 addVertices = Vector3.Lerp(lstCalculate[calIndex], GetVertices(beforIndex - 1), 0.2f);
                    addVertices = Vector3.Lerp(addVertices, vec_Center, 0.5f);
                    Vector3 ex_addVertices = Vector3.Lerp(lstCalculate[calIndex], GetVertices(nextIndex - 1), 0.2f);
                    ex_addVertices = Vector3.Lerp(ex_addVertices, vec_Center, 0.5f);

                    // Extra vertices are appended to the caller's list, which is why it is passed
                    // by ref and then used as the mesh vertices.
                    lstResult.Add(addVertices);
                    lstResult.Add(ex_addVertices);

                    int newIndex1 = lstResult.Count - 2;
                    int newIndex2 = lstResult.Count - 1;

                    lstReturn.Add(0); // 기준점
                    lstReturn.Add(newIndex1);
                    lstReturn.Add(calIndex);

                    lstReturn.Add(0); // 기준점
                    lstReturn.Add(newIndex2);
                    lstReturn.Add(calIndex);

                    beforIndex = calIndex;

                    continue;
                }
                //**************************************************//

                
                if (lstCalculate[nextIndex] != vec_Center)
                {
                    lstReturn.Add(0); // 기준점
                    lstReturn.Add(calIndex);
                    lstReturn.Add(nextIndex);
                }
                
                beforIndex = calIndex;
            }
        }

        return lstReturn.ToArray();
    }

    /// <summary>
    /// 리스트에서 vertices가져옴
    /// </summary>
    /// <param name="iIndex">가져오고싶은 Vertices의 Start값 -1 부터, 0 ~ </param>
    /// <returns>Vertices의 벡터</returns>
    private Vector3 GetVertices(int iIndex)
    {
        if (iIndex < 0 || lstVerices.Count <= iIndex)
            return Vector3.zero;
        
        return lstVerices[iIndex];
    }
    #endregion
}
