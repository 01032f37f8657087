/*
 * Drives a 3D effect's lifetime. It plays a named clip, then ends the effect when that clip stops
 * or an optional timer expires, running a one-shot callback first. While it lives it can follow a
 * skill target, taking positions from EffectManager plus per-skill offsets mirrored by the
 * target's facing.
 */
using UnityEngine;

public class Effect3D_Destroy : MonoBehaviour 
{
	public string			strAniClipName;
	public float			fDestroyTime	= 0f;
	public bool				bDestroy;



	public deleCallBackFunction deleCallBack;
	private Animation		m_Ani			= null;

	public bool bCastEffectUpdateEffect		= false;
	public bool bHitEffectUpdateEffect		= false;
	[System.NonSerialized]
	public Char_Skill_Object	Target		= null;
	[System.NonSerialized]
	public Info_Skill.Master_Skill skillInfo = null;


	/// <summary>
	/// Holds the facing sign cached by SetFlipStart; it stays 1 until that is called.
	/// </summary>
	private float charFlip = 1f;


	void Awake()
	{
		m_Ani = GetComponent<Animation>();
	}

	// Use this for initialization
	void Start () 
	{
		if( m_Ani != null && m_Ani.GetClip ( strAniClipName ) != null )
			m_Ani.Play( strAniClipName );
	}

	public void Init()
	{
		if( fDestroyTime > 0f )
		{
			// The string name must match Destroy_Effect, because Invoke resolves it by name.
			this.Invoke( "Destroy_Effect", fDestroyTime );
		}
	}

	public void SetFlipStart()
	{
		charFlip = (Target != null) ? Target.GetChar().GetFlipDirection() : 1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( m_Ani != null )
		{
			// If the clip name is set but the Animation lacks that clip, IsPlaying is false and
			// the effect ends on its first Update.
			if( strAniClipName != null && strAniClipName != string.Empty && !m_Ani.IsPlaying( strAniClipName ) )
			{
				DelegateCallBackProcess();
				DestroyEnd();
			}
		}
		if( Target != null && skillInfo != null )
		{
			// Cast following takes precedence over hit following. The x offset is mirrored: with
			// charFlip -1 and an offset x of 0.5, the effect sits at pos.x - 0.5.
			if( bCastEffectUpdateEffect )
			{
				Vector3 pos = EffectManager.CalculatePos( Target, skillInfo.eCastEffectPos );

				pos = new Vector3( pos.x + skillInfo.vCastEffectPos.x * charFlip, pos.y + skillInfo.vCastEffectPos.y, pos.z + skillInfo.vCastEffectPos.z );
				
				transform.position = pos;
			}
			else if( bHitEffectUpdateEffect )
			{
				Vector3 pos = EffectManager.CalculatePos( Target, skillInfo.eHitEffectPos );
				
				pos = new Vector3( pos.x + skillInfo.vHitEffectPos.x * charFlip, pos.y + skillInfo.vHitEffectPos.y , pos.z + skillInfo.vHitEffectPos.z );

				transform.position = pos;
			}
		}
	}
	
	void Destroy_Effect()
	{
		DelegateCallBackProcess();
		
		DestroyEnd();
	}

	void DelegateCallBackProcess()
	{
		if( deleCallBack != null )
		{
			deleCallBack();
			// Cleared after the call, so the callback fires once even if both the timer and the
			// clip end trigger.
			deleCallBack = null;
		}
	}

	/// <summary>
	/// With bDestroy set, the effect is removed from EffectManager tracking and destroyed;
	/// otherwise SkillManager switches it off so it can be used again.
	/// </summary>
	void DestroyEnd()
	{
		if( bDestroy )
		{
			EffectManager.instance.RemoveEffectCheck( gameObject, skillInfo );
			Destroy( gameObject );
		}
		else
		{
			SkillManager.instance.Set_EffectActive ( gameObject, false, true, null );
		}
	}
}
