// Stand-in for the FXMaker effect kit (Nc* components): they keep their settings, time their animations and spawn their attached prefab.
using UnityEngine;

// Called with the transform of the object an NcAttachPrefab spawned.
public delegate void DelegateEffectScalerAttachPrefab(Transform trans);

public class NcEffectBehaviour : MonoBehaviour
{
	public enum AnimationState
	{
		ANISTATE_NONE,
		ANISTATE_PLAY
	}

	public virtual AnimationState GetAnimationState()
	{
		return AnimationState.ANISTATE_NONE;
	}
}

// An effect animation that runs for its delay plus its duration from the time it is (re)started.
public class NcEffectAniBehaviour : NcEffectBehaviour
{
	public float m_fDelayTime;
	protected float m_fStartTime;

	protected virtual void OnEnable()
	{
		ResetAnimation();
	}

	public virtual void ResetAnimation()
	{
		m_fStartTime = Time.time;
	}

	public virtual float GetDurationTime()
	{
		return 0f;
	}

	public virtual bool IsEndAnimation()
	{
		return Time.time >= m_fStartTime + m_fDelayTime + GetDurationTime();
	}

	public override AnimationState GetAnimationState()
	{
		return IsEndAnimation() ? AnimationState.ANISTATE_NONE : AnimationState.ANISTATE_PLAY;
	}
}

public class NcSpriteAnimation : NcEffectAniBehaviour
{
	public int m_nFrameCount;
	public float m_fFps = 20f;

	public override float GetDurationTime()
	{
		return m_fFps > 0f ? m_nFrameCount / m_fFps : 0f;
	}
}

public class NcCurveAnimation : NcEffectAniBehaviour
{
	public float m_fDurationTime;

	public override float GetDurationTime()
	{
		return m_fDurationTime;
	}
}

public class NcUvAnimation : NcEffectAniBehaviour
{
	public bool m_bRepeat;

	public override bool IsEndAnimation()
	{
		return !m_bRepeat && base.IsEndAnimation();
	}
}

public class NcParticleSystem : NcEffectBehaviour
{
	public bool m_bApplyScaleToPosition = true;

	public bool IsShuriken()
	{
		return GetComponent<ParticleSystem>() != null;
	}
}

// Spawns m_AttachPrefab under itself on the frame after ResetPrefab (or its first frame) and hands the new object to its delegates.
public class NcAttachPrefab : NcEffectBehaviour
{
	public GameObject m_AttachPrefab;
	public int m_iRendererSortOrder;
	public DelegateEffectScalerAttachPrefab deleEffectScalerNCAttachPrefab_EffectScalerOnly;
	public DelegateEffectScalerAttachPrefab deleEffectScalerNCAttachPrefab_Other;

	GameObject m_CreatedObject;
	bool m_bPending = true;

	public void ResetPrefab()
	{
		if (m_CreatedObject != null)
		{
			Destroy(m_CreatedObject);
			m_CreatedObject = null;
		}
		m_bPending = true;
	}

	void Update()
	{
		if (!m_bPending)
		{
			return;
		}
		m_bPending = false;
		if (m_AttachPrefab == null)
		{
			return;
		}
		m_CreatedObject = (GameObject)Instantiate(m_AttachPrefab, transform);
		Transform created = m_CreatedObject.transform;
		if (deleEffectScalerNCAttachPrefab_EffectScalerOnly != null)
		{
			deleEffectScalerNCAttachPrefab_EffectScalerOnly(created);
		}
		if (deleEffectScalerNCAttachPrefab_Other != null)
		{
			deleEffectScalerNCAttachPrefab_Other(created);
		}
	}
}
