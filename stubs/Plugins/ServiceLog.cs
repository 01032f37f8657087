// Shared by the stand-ins of outside services (IGAWorks, Google Analytics, Google Play Games, Facebook, the sign-in): each
// call the game makes of one is logged in one line through the engine's log, "[Service] Call value value".
using UnityEngine;

internal static class ServiceLog
{
	public static void Call(string service, string call, params object[] values)
	{
		Debug.Log("[" + service + "] " + call + (values.Length > 0 ? " " + string.Join(" ", values) : ""));
	}
}
