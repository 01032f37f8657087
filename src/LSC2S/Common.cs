/*
 * Assigns fixed RMI IDs 9001 to 9003 to three messages.
 */
using Nettention.Proud;

namespace LSC2S
{
	public class Common
	{
		public const RmiID P_Req_LS_ServerList = (RmiID)9001;

		public const RmiID P_Ntf_LS_TimeStamp = (RmiID)9002;

		public const RmiID P_Req_Ping_LS = (RmiID)9003;

		/// <summary>
		/// Array holding all three IDs declared above, in declaration order.
		/// </summary>
		public static RmiID[] RmiIDList =
{
			P_Req_LS_ServerList,
			P_Ntf_LS_TimeStamp,
			P_Req_Ping_LS,
		};
	}
}
