using UnityEngine;
using System.Collections.Generic;										// List<> 이거 써야 사용할 수 있음. 귀찬게 한다. ㅋ 

/// <summary>
/// Plays an effect hierarchy, works out its longest running time and fires EndEvent once that time
/// has passed.
/// </summary>
public class NcEffectEventCatcher : CachingMonoBehaviour
{
	[HideInInspector]
	public bool		bActive;
	
	public UIWidget wd_PivotObject;
	
	[SerializeField]
	[HideInInspector]
	private	float	fDurationTime = 0.0f;
	
	private	bool	bOncePlay = false;
	public	List<EventDelegate>	EndEvent	= new List<EventDelegate>();				// 이펙트가 끝나는 시기 이벤트
	
	public List<int>	lstRenderQ 			= new List<int>();							// AttachPrefab 의 RenderQ 의 List
	
	[HideInInspector]
	[SerializeField]
	public List<NcAttachPrefab>	lstNcAttachPrefab	= new List<NcAttachPrefab>();	// AttachPrefab ( 조정해서 하는 방식으로 변경 NCAttachPrefab.cs를 참조해서 변경하자 )
	
	[SerializeField]
	[HideInInspector]
	public List<GameObject>	lstEffectObject		= new List<GameObject>();			// CURVE 이펙트에서 효과를 볼 I관해서 가져옴 
	
	protected override void OnDestroy()
	{
		// Removes the listed end events, attach prefabs and effect objects, then drops the
		// references so nothing is touched after destroy.
		Util.ListDeleteAll( EndEvent);
		Util.ListDeleteAll( lstNcAttachPrefab );
		Util.ListDeleteAll( lstEffectObject );
		lstRenderQ.Clear();
		
		EndEvent = null;
		wd_PivotObject = null;
		lstRenderQ = null;
        lstNcAttachPrefab = null;
        lstEffectObject = null;
        base.OnDestroy();
    }

    // 하위에 있는 자식오브젝트를 재귀함수로 뒤져서 NcSpriteAnimation 가져옴 
    List<NcSpriteAnimation> FindAnimationRecursively(Transform trans, List<NcSpriteAnimation> lstani)
    {
        int iChildNum = trans.childCount;
        // The result starts as a copy of the list passed in, and every child call adds its whole
        // list again, so the same animations can show up more than once. This only gives a max
        // duration or a repeated reset, so the repeats have no effect on the outcome.
        List<NcSpriteAnimation> tempList = new List<NcSpriteAnimation>(lstani);

        // GetComponents overwrites lstani, so the caller's list ends up holding only this node's
        // components.
        trans.GetComponents<NcSpriteAnimation>(lstani);
        tempList.AddRange(lstani);

        for (int i = 0; i < iChildNum; ++i)
        {
            tempList.AddRange(FindAnimationRecursively(trans.GetChild(i), tempList));
        }

        return tempList;
    }

    // 하위에 있는 자식오브젝트를 재귀함수로 뒤져서 NcCurveAnimation 가져옴
    List<NcCurveAnimation> FindAnimationRecursively(Transform trans, List<NcCurveAnimation> lstani)
    {
        int iChildNum = trans.childCount;
        List<NcCurveAnimation> tempList = new List<NcCurveAnimation>(lstani);

        trans.GetComponents<NcCurveAnimation>(lstani);
        tempList.AddRange(lstani);

        for (int i = 0; i < iChildNum; ++i)
        {
            tempList.AddRange(FindAnimationRecursively(trans.GetChild(i), tempList));
        }

        return tempList;
    }

    // declspec
    // 이펙트의 시작부터 끝나는 시간을 측정
    public void CatchDuration()
    {
		List<NcSpriteAnimation> lstSpriteAni 	= new List<NcSpriteAnimation>();
		List<NcCurveAnimation>	lstCurveAni 	= new List<NcCurveAnimation>();
		
		for(int i = 0 ; i < lstEffectObject.Count; ++i)
		{
			Transform tr 	= lstEffectObject[i].transform;
			List<NcSpriteAnimation>	templstSpriteAni 	= new List<NcSpriteAnimation>();
			List<NcCurveAnimation>	templstCurveAni 	= new List<NcCurveAnimation>();

			templstSpriteAni = FindAnimationRecursively(tr, templstSpriteAni);
			templstCurveAni = FindAnimationRecursively(tr, templstCurveAni);
			
            lstSpriteAni.AddRange(templstSpriteAni);
            lstCurveAni.AddRange(templstCurveAni);
        }


        for (int i = 0; i < lstSpriteAni.Count; ++i)
        {
            float fValue = lstSpriteAni[i].GetDurationTime();				// SpriteAnimation 이펙트 시작부터 끝나는 시간 가져옴

            fValue += lstSpriteAni[i].m_fDelayTime;							// 거기에 딜레이 타임도 추가
            if (fValue > fDurationTime)												// 기존에 측정한 Duration Time 보다 크면
            {
                fDurationTime = fValue;											// 크면 이걸로 바뀜
            }
        }

        for (int i = 0; i < lstCurveAni.Count; ++i)
        {
            float fValue = lstCurveAni[i].m_fDurationTime;					// CurveAnimation 이펙트 시작부터 끝나는 시간 가져옴

            fValue += lstCurveAni[i].m_fDelayTime;							// 거기에 딜레이 타임도 추가
            if (fValue > fDurationTime)												// 기존에 측정한 Duration Time 보다 크면
            {
                fDurationTime = fValue;											// 크면 이걸로 바뀜
            }
        }
    }

    //	declspec
    // 유니티가 시작될때 실행되는 곳.
    private void Awake()
    {
        SetActive(bActive);
    }

    // declspec
    // 이펙트 재생하는 곳
    public void PlayEffect()
    {
        // Render queues are set before the object is turned on, so the attached prefabs draw in
        // the right order on the first frame.
        SetAttachPrefabRenderQ();

        SetActive(true);
        if (bOncePlay == true)
        {
            ResetEffect();
        }

        // Any end event still pending from an earlier play is cancelled, so a replay fires
        // EndEvent once, on the new timing.
        if (IsInvoking() == true)
        {
            CancelInvoke();
        }

        CheckEvent();
        bOncePlay = true;
    }

    // declspec
    // 이펙트 OFF 하는 곳
    public void OffEffect()
    {
        SetActive(false);
    }

    public bool CheckEffectState()
    {
        return activeSelf;
    }

    //	declspec
    // 이펙트 리셋하는 곳
    public void ResetEffect()
    {
        Transform tr = cachingTR;
        List<NcSpriteAnimation> lstSpriteAni = new List<NcSpriteAnimation>();
        List<NcCurveAnimation> lstCurveAni = new List<NcCurveAnimation>();

        lstSpriteAni = FindAnimationRecursively(tr, lstSpriteAni);
        lstCurveAni = FindAnimationRecursively(tr, lstCurveAni);


        for (int i = 0; i < lstSpriteAni.Count; ++i)
        {
            lstSpriteAni[i].ResetAnimation();
        }

        for (int i = 0; i < lstCurveAni.Count; ++i)
        {
            lstCurveAni[i].ResetAnimation();
        }
    }
    // declspec
    // 어태치 프리팹에 RenderQ 를 설정하는 곳, 이펙트 시작할때 SetAttachRenderQ 해줌
    void SetAttachPrefabRenderQ()
    {
        // lstRenderQ is read by the same index, so it needs at least as many entries as
        // lstNcAttachPrefab.
        for (int i = 0; i < lstNcAttachPrefab.Count; ++i)
        {
            if (lstNcAttachPrefab[i].m_AttachPrefab != null)
            {
                SetRenderQ(lstNcAttachPrefab[i].m_AttachPrefab, lstRenderQ[i]);
            }
        }
    }

    /// <summary>
    /// Queue = pivot widget's draw-call queue (or its UITexture's) + offset; with no pivot or draw
    /// call the base is 0. For example, 3000 + 2 gives 3002.
    /// </summary>
    public int SetRenderQ(GameObject _Prefab, int _iValue)
    {
        int iParentQeu = 0;                                                        // RenderQ 초기값 셋팅

        if (wd_PivotObject != null)                                                 // 부모 컴포넌트 이름 있으면   
        {
            if (wd_PivotObject.drawCall != null)                                    // UISprite 의 drawCall 이있으면
            {
                iParentQeu = wd_PivotObject.drawCall.renderQueue;
            }
            else																	// UISprite 의 drawCall 이 없다면
            {
                UITexture tu = wd_PivotObject.gameObject.GetComponent<UITexture>();	// UITexture 컴포넌트를 가져옴

                if (tu != null && tu.drawCall != null)							// UITexture 의 drawCall 이 존재 한다면
                {
                    iParentQeu = tu.drawCall.renderQueue;
                }
            }
        }

        iParentQeu = iParentQeu + _iValue;

        Util.SetGameObjectMarterialRenderQ(_Prefab, iParentQeu);                   // 프리팹의 RenderQ 를 설정한다.

        return iParentQeu;
    }

    void CheckEvent()										// 이벤트 체킹 ( DurationTime 지나면 이벤트 시작함. OnEvent 실행 )
    {
        // A measured duration of 0 makes it measure again on every play, and if it is still 0 the
        // event fires on the next invoke.
        if (fDurationTime == 0.0f)								// 만약 이펙트 최대 지연시간을 못 찾았다면 다시 찾는다.
        {
            CatchDuration();
        }

        Invoke("OnEvent", fDurationTime);
    }

    // declspec
    private	void	OnEvent()								// 이벤트 시작하는 곳
    {
        if (EventDelegate.IsValid(EndEvent) == true)
        {
            EventDelegate.Execute(EndEvent);
        }
    }

    public float GetDuration()
    {
        return fDurationTime;
    }
	
}
