/*
 * Holds the client version text in a singleton.
 */
using UnityEngine;

namespace BrivaFen
{
	public class defVer : Singleton<defVer> {
		public string Ver = "v2.27";
	}
}
