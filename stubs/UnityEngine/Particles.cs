// Stand-in for the Unity engine (UnityEngine): particle systems keep what is set on them; no particle is ever emitted.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
			public Vector3 velocity;
		}

		bool m_Playing;

		public float startSize = 1f;
		public float startSpeed = 5f;
		public bool loop = true;
		public int maxParticles = 1000;
		public ParticleSystemSimulationSpace simulationSpace;

		public int particleCount
		{
			get { return 0; }
		}

		// Nothing is emitted, so only a looping system stays playing.
		public bool isPlaying
		{
			get { return m_Playing && loop; }
		}

		public void Play()
		{
			m_Playing = true;
		}

		public void Pause()
		{
			m_Playing = false;
		}

		public void Simulate(float t, bool withChildren, bool restart)
		{
		}

		public int GetParticles(Particle[] particles)
		{
			return 0;
		}

		public void SetParticles(Particle[] particles, int size)
		{
		}
	}

	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;
		public Vector3 worldVelocity;
		public Vector3 localVelocity;
		public Vector3 rndVelocity;
	}
}
