/*
 * Defines the three channel-service request RmiIDs and collects them, in declaration order, into
 * the static RmiIDList array.
 */
namespace ChannelC2S
{
	public class Common
	{
		public const Nettention.Proud.RmiID P_Req_CHS_Login = (Nettention.Proud.RmiID)13001;
		public const Nettention.Proud.RmiID P_Req_Ping_CHS = (Nettention.Proud.RmiID)13002;
		public const Nettention.Proud.RmiID P_Req_CHS_Dummy_Login = (Nettention.Proud.RmiID)15001;
		public static Nettention.Proud.RmiID[] RmiIDList = {Common.P_Req_CHS_Login,Common.P_Req_Ping_CHS,Common.P_Req_CHS_Dummy_Login};
	}
}
