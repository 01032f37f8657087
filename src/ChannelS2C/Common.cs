/*
 * Defines the three channel-service reply RmiIDs and one notification RmiID, and collects all
 * four, in declaration order, into a static RmiIDList array that is not readonly.
 */
namespace ChannelS2C
{
	public class Common
	{
		public const Nettention.Proud.RmiID P_Rpy_CHS_Login = (Nettention.Proud.RmiID)14001;
		public const Nettention.Proud.RmiID P_Rpy_Ping_CHS = (Nettention.Proud.RmiID)14002;
		public const Nettention.Proud.RmiID P_Rpy_CHS_Dummy_Login = (Nettention.Proud.RmiID)16001;
		public const Nettention.Proud.RmiID P_Ntf_CHS_Dummy_Management = (Nettention.Proud.RmiID)16002;
		public static Nettention.Proud.RmiID[] RmiIDList = {Common.P_Rpy_CHS_Login,Common.P_Rpy_Ping_CHS,Common.P_Rpy_CHS_Dummy_Login,Common.P_Ntf_CHS_Dummy_Management};
	}
}
