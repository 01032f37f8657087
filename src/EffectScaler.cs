/*
 * Scales a visual effect to match the size of its owner. When set up, it multiplies the root's
 * local scale by fEffectScale. It then walks the whole hierarchy and registers StartEffectScaler
 * with every NcAttachPrefab it finds. Whenever one of those components invokes that delegate with
 * a transform, the subtree under it is visited. The visit rescales particle sizes, velocities and
 * trail widths, can mirror the x velocity, and can switch the effect on through SkillManager.
 */
using UnityEngine;

public class EffectScaler : MonoBehaviour
{
	/// <summary>
	/// Multiplier applied to the transform scale, legacy emitter sizes and velocities,
	/// ParticleSystem start size and trail widths.
	/// </summary>
	public		float		fEffectScale = 1.0f;
	public		bool		bChangeBattleCryLayer = false;

	/// <summary>
	/// Used only when bApplyScaledAlways is false, so the transform is scaled on the first setup
	/// call alone.
	/// </summary>
	private		bool		bApplyScaledOnce = false;
	/// <summary>
	/// When true, the x component of every scaled velocity is also multiplied by fFlipValue.
	/// </summary>
	private		bool		bParticleDirection = true;
	private		float		fFlipValue = 1.0f;

	public		bool		bApplyScaledAlways = true;

	private void Init_EffectScaler()
	{
		AdjustTransform();
		SetDelegateNodeAttachPrefab(transform);
	}

	/// <summary>
	/// Stores direction and flip before setup, because the delegates registered there read these
	/// fields later, whenever StartEffectScaler runs.
	/// </summary>
	public void Init_EffectScaler(bool bDirection, float flipValue)
	{
		bParticleDirection = bDirection;
		fFlipValue        = flipValue;

		Init_EffectScaler();
	}

	private void AdjustTransform()
	{
		Vector3 vParticleScale = transform.localScale;
		// With bApplyScaledAlways each call compounds: scale 1 and fEffectScale 2 gives 2, and a
		// second call gives 4.
		if( bApplyScaledAlways )
		{
			vParticleScale = transform.localScale * fEffectScale;
		}
		else
		{
			if( bApplyScaledOnce == false )
			{
				vParticleScale        = transform.localScale * fEffectScale;
				bApplyScaledOnce      = true;
			}
		}

		// Skips the write when the result matches the current scale, for example when fEffectScale
		// is 1 or the once-only scale has already been applied.
		if( Mathf.Approximately( (vParticleScale - transform.localScale).magnitude, 0.0f) == false)
		{
			transform.localScale = vParticleScale;
		}
	}

	/// <summary>
	/// Depth-first walk that hooks StartEffectScaler into every NcAttachPrefab on this node and all
	/// of its descendants.
	/// </summary>
	private void SetDelegateNodeAttachPrefab(Transform trans)
	{
		int iChildCount = trans.childCount;
		for( int iLoop = 0; iLoop<iChildCount; ++iLoop )
		{
			SetDelegateNodeAttachPrefab(trans.GetChild(iLoop));
		}

		var nodes = trans.GetComponents<NcAttachPrefab>();
		if( nodes != null )
		{
			var iter = nodes.GetEnumerator();
			while( iter.MoveNext() )
			{
				var enumurator = (iter.Current as NcAttachPrefab);
				enumurator.deleEffectScalerNCAttachPrefab_EffectScalerOnly = StartEffectScaler;
			}
		}
	}

	private void StartEffectScaler(Transform trans) 
	{
		// Children are handled before their parent, so every node in the subtree passed in by the
		// invoking component gets adjusted.
		int iChildCount = trans.childCount;
		for( int iLoop = 0; iLoop<iChildCount; ++iLoop )
		{
			StartEffectScaler(trans.GetChild(iLoop));
		}
    
		AdjustParticle(trans);
		AdjustTrailRenderer(trans);

        // Optionally switches each visited object on through SkillManager as well.
        if (bChangeBattleCryLayer)
            SkillManager.instance.Set_EffectActive(trans.gameObject, true);
	}

	private void AdjustParticle(Transform trans)
	{   
		NcParticleSystem ncParticle = trans.GetComponent<NcParticleSystem>();
		if (ncParticle != null)
		{
			if (ncParticle.IsShuriken())
			{
				// Shuriken systems are not rescaled here; only the component's position scaling is
				// turned off.
				ncParticle.m_bApplyScaleToPosition = false;
			}
			else
			{
				// Legacy
				ParticleEmitter particleEmitter = trans.GetComponent<ParticleEmitter>();
				if (particleEmitter != null)
				{
					// Example with fEffectScale 1.5 and fFlipValue -1: worldVelocity (2,1,0)
					// becomes (3,1.5,0), then (-3,1.5,0) once the x flip is applied.
					particleEmitter.minSize *= fEffectScale;
					particleEmitter.maxSize *= fEffectScale;
					particleEmitter.worldVelocity *= fEffectScale;
					particleEmitter.localVelocity *= fEffectScale;
					particleEmitter.rndVelocity *= fEffectScale;

					if (bParticleDirection)
					{
						Vector3 vTemp;

						vTemp = particleEmitter.worldVelocity;
						vTemp.x *= fFlipValue;
						particleEmitter.worldVelocity = vTemp;

						vTemp = particleEmitter.localVelocity;
						vTemp.x *= fFlipValue;
						particleEmitter.localVelocity = vTemp;

						vTemp = particleEmitter.rndVelocity;
						vTemp.x *= fFlipValue;
						particleEmitter.rndVelocity = vTemp;
					}
				}

				ParticleSystem particleSystem = trans.GetComponent<ParticleSystem>();
				if (particleSystem != null)
				{
					particleSystem.startSize *= fEffectScale;

					// One extra slot is allocated beyond the live particle count, and the loop
					// uses only the count GetParticles returns.
					ParticleSystem.Particle[] aParticleArray = new ParticleSystem.Particle[particleSystem.particleCount + 1];
					int iTotal = particleSystem.GetParticles(aParticleArray);
					for (int iLoop = 0; iLoop < iTotal; ++iLoop)
					{
						aParticleArray[iLoop].velocity *= fEffectScale;

						if (bParticleDirection)
						{
							Vector3 vTemp;
							vTemp = aParticleArray[iLoop].velocity;
							vTemp.x *= fFlipValue;
							aParticleArray[iLoop].velocity = vTemp;
						}
					}
				}
			}
		}
	}

	private void AdjustTrailRenderer(Transform trans)
	{
		TrailRenderer trailRenderer = trans.GetComponent<TrailRenderer>();
		if( trailRenderer != null )
		{
			// Both ends of the trail are scaled by the same factor.
			trailRenderer.startWidth *= fEffectScale;
			trailRenderer.endWidth *= fEffectScale;
		}
	}
}
