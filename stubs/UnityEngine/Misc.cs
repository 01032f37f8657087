// Stand-in for the Unity engine (UnityEngine): the GUI event and StackTraceUtility.
namespace UnityEngine
{
	// The GUI event being handled; the host may set current when it feeds input in.
	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Layout;
		public Vector2 mousePosition;
		public KeyCode keyCode;
		public char character;

		public bool isKey
		{
			get { return type == EventType.KeyDown || type == EventType.KeyUp; }
		}
	}

	public static class StackTraceUtility
	{
		public static string ExtractStackTrace()
		{
			return new System.Diagnostics.StackTrace(1, true).ToString();
		}
	}
}
