/*
 * Assigns RMI IDs 10001 and 10002 to two messages and lists both in RmiIDList.
 */
using Nettention.Proud;

namespace LSS2C
{
	public class Common
	{
		public const RmiID P_Rpy_LS_ServerList = (RmiID)10001;

		public const RmiID P_Rpy_Ping_LS = (RmiID)10002;

		public static RmiID[] RmiIDList =
		{
			P_Rpy_LS_ServerList,
			P_Rpy_Ping_LS,
		};
	}
}
