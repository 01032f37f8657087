using UnityEngine;
using System.Collections;

/// <summary>
/// Scroll Line Item 을 보여주는 영역 clipping 되고 Panel 의 Child 로 활용된다.
/// </summary>
public class UIScrollRoot : CachingMonoBehaviour
{
	float _springStrength = 13f;


	public static UIScrollRoot Create(UIScrollPanel uiPanel, float springStrength)
	{
		GameObject go			= NGUITools.AddChild(uiPanel.cachedGameObject);
		go.name					= "ScrollRoot";

		UIScrollRoot uiRoot		= go.AddComponent<UIScrollRoot>();
		uiRoot.Init(springStrength);

		return uiRoot;
	}
	void Init(float springStrength)
	{
		_springStrength = springStrength;
	}



	public void ResetLocalPosition()
	{
		StopAllCoroutines();
		cachingTR.localPosition = Vector3.zero;
	}

	/// <summary>
	/// 자연스러운 튀는 효과를 주기 위해 현재 위치에 delta에 따른 적절한 위치로 옮기고, 기준 위치로 스프링 보간으로 옮기기 위해 코루틴을 호출한다.
	/// </summary>
	/// <param name="delta">기존 방향과 동일한 방향이어햐 한다.</param>
	public void StartSpringScroll(UIScrollLineCalculator calculator, float delta)
	{
		// 현재 위치로 부터 성분 스크롤 처리
		Transform tr				= cachingTR; 
		Vector2 posLine				= tr.localPosition;

		float oldMeanValueOfPosLine	= calculator.GetMeanValueFromVector2(ref posLine);

		calculator.LinePos_AddOffset(ref posLine, delta);
		tr.localPosition			= posLine;

		// 기준 위치에 있던 경우에만 복원 코루틴을 시작한다
		if(oldMeanValueOfPosLine == 0f)
		{
			StartCoroutine(Co_RestoreFromSpringScroll());
		}
	}

	IEnumerator Co_RestoreFromSpringScroll()
	{
		Vector3	target		= Vector3.zero;
		Transform trThis	= cachingTR;
		bool bSpringScrollEnd = false;

		do
		{
			// Unscaled time keeps the bounce running while the game's time scale is paused.
			Vector3 after = NGUIMath.SpringLerp(trThis.localPosition, target, _springStrength, Time.unscaledDeltaTime);

			// 끝나지 않았다면 after 적용... 끝나면 target 에 정합
			if((after - target).sqrMagnitude < 0.01f)
			{
				after				= target;
				bSpringScrollEnd	= true;
			}

			trThis.localPosition	= after;

			if(bSpringScrollEnd)
			{
				yield break;
			}

			yield return null;
		}
		while(true);
	}

} // UIScrollRoot
