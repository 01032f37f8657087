using UnityEngine;

/// <summary>
/// Logs how much managed memory a named stretch of loading kept, from BeginScope to EndScope.
/// </summary>
public static class MemoryScope
{
	private static string s_strScope;
	private static long s_lBeginBytes;

	public static void BeginScope(string strScope)
	{
		s_strScope = strScope;
		s_lBeginBytes = System.GC.GetTotalMemory(false);
	}

	/// <summary>
	/// Does nothing when no scope was begun.
	/// </summary>
	public static void EndScope()
	{
		if (s_strScope == null)
		{
			return;
		}

		long lDiff = System.GC.GetTotalMemory(false) - s_lBeginBytes;
		Debug.Log(string.Format("MemoryScope [{0}] : {1} bytes", s_strScope, lDiff));
		s_strScope = null;
	}
}
