using UnityEngine;
using System.Text;
using System;

/// <summary>
/// 애니메이션 랜덤 재생 스크립트
/// NOTE : UI Type일 경우는 AutoDestroy 기능 없음.
///		   UI Type일 경우는 Animator의 애니메이션의 타입이 Loop로 되어 있어야 함.
/// </summary>
public class RandomAnimation : MonoBehaviour
{	
	/// <summary>
	/// When true, AnimationEnded does not destroy the object.
	/// </summary>
	public bool UIType = false;
	public bool UseTimeLag = false;
	private Animator m_Anim;
	private int m_AnimCount = 0;

	void Awake()
	{
		m_Anim = GetComponent<Animator>();

		if( m_Anim == null )
		{
			Debug.LogError("Animator is not found!! Please Check Animator Component.");
			return;
		}

		// anicount is read once in Awake, so changes to the parameter later on are not picked up.
		m_AnimCount = m_Anim.GetInteger("anicount");
	}

	void OnEnable()
	{
		if( m_Anim == null ) return;

		try
		{
			// 애니메이션 랜덤 기능
			UnityEngine.Random.seed = DateTime.Now.Millisecond;
			// The upper bound is exclusive, so index runs from 0 to anicount minus 1. If the count
			// is 0, the clips lookup throws and the catch logs it.
			int index = UnityEngine.Random.Range(0, m_AnimCount);
			UnityEngine.Random.seed += 100;

			// 애니메이션 재생 후 Destroy 처리
			AnimationEvent ae = new AnimationEvent();
			// This override controller is used only to read the clip list. Clip order must match
			// the anistate_N state numbering.
			AnimatorOverrideController aoc = new AnimatorOverrideController();
			aoc.runtimeAnimatorController = m_Anim.runtimeAnimatorController;
			AnimationClip anim = aoc.clips[index].originalClip;

			// AddEvent changes the shared clip, so each enable adds one more end event to it.
			if( anim.wrapMode == WrapMode.Loop )
			{
				ae.time = anim.length;
				ae.functionName = "AnimationEnded";
				ae.messageOptions = SendMessageOptions.DontRequireReceiver;
				anim.AddEvent(ae);
			}
			else if( UseTimeLag == true )
			{
				m_Anim.speed = UnityEngine.Random.Range(0.7f, 1.0f);
			}
		
			// 애니메이션 재생
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("anistate_{0}", index);
			// Rebind resets the animator so that Play starts the chosen state from the beginning.
			m_Anim.Rebind();
			m_Anim.Play(sb.ToString());
		}
		catch(Exception e)
		{
			Debug.LogError(e);
		}
	}

	/// <summary>
	/// Receives the AnimationEvent added in OnEnable.
	/// </summary>
	void AnimationEnded()
	{
		if( UIType == false )
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		m_Anim = null;
	}
}
