// Stand-in for the Unity engine (UnityEngine): audio sources, clips and the listener keep what is set on them and play nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		bool m_Playing;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		public int priority = 128;

		// Nothing is heard, so a sound "plays" only while it loops; a one-shot is over at once.
		public bool isPlaying
		{
			get { return m_Playing && loop && clip != null && enabled; }
		}

		public void Play()
		{
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
