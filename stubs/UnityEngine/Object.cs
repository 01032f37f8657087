// Stand-in for the Unity engine (UnityEngine): not the engine, a small replacement that lets the game's code run.
namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}
}
