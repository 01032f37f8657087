// Stand-in for the Unity engine (UnityEngine): the enums the game's scripts name. Values are the engine's documented ones where code casts or sends them.
namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4,
	}

	// Cast to a byte and sent to the servers, so the values are the engine's.
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Korean = 23,
		ChineseTraditional = 41,
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		KeypadEnter = 271,
	}

	public enum EventType
	{
		MouseDown = 0,
		KeyDown = 4,
		KeyUp = 5,
		Layout = 8,
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public enum WrapMode
	{
		Default = 0,
		Loop = 2,
	}

	public enum AnimationCullingType
	{
		AlwaysAnimate = 0,
	}

	public enum ParticleSystemSimulationSpace
	{
		Local = 0,
		World = 1,
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		ARGB4444 = 5,
		ARGB1555 = 6,
	}

	public enum FullScreenMovieControlMode
	{
		Hidden = 3,
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFit = 1,
		Fill = 3,
	}

	public enum FontStyle
	{
		Normal = 0,
	}
}
