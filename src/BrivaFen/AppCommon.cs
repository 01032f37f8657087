/*
 * Holds process-wide static settings: for each of five servers, a fixed Guid parsed from a
 * hex-literal string and a port copied from the DefAddr singleton, plus a login version number.
 */
using Nettention.Proud;

namespace BrivaFen
{
    public class AppCommon
    {
        //=================================================================
        // SERVER_ROCK
        //=================================================================
        #region SERVER_ROCK
        public static Guid m_Version = new Guid("{0x3ae33249,0xecc6,0x4980,{0xbc,0x5d,0x7b,0xa,0x99,0x9c,0x7,0x39}}");
        /// <summary>
        /// Static fields are initialized in textual order the first time AppCommon is touched. Each
        /// port is therefore a one-time int copy of DefAddr's value, and later changes to DefAddr
        /// are not reflected here.
        /// </summary>
        public static int m_serverPort = Singleton<DefAddr>.instance.NET_GAME_SERVER_PORT;

        public static Guid m_Version_CS = new Guid("{0xe9e62585,0x9de1,0x4d33,{0xac,0x7f,0x13,0x38,0x64,0x1f,0xef,0x5c}}");
        public static int m_serverPort_CS = Singleton<DefAddr>.instance.NET_CHAT_SERVER_PORT;

        public static Guid m_Version_LS = new Guid("{0xe5e43957,0x3de2,0x7d23,{0xcc,0x8f,0x14,0x39,0x66,0x2f,0xec,0x8c}}");
        public static int m_serverPort_LS = Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT;

        public static Guid m_Version_CHS = new Guid("{0x1de42398,0x44c4,0x3592,{0xcd,0x2e,0x2c,0xb1,0xd8,0x76,0x91,0x49}}");
        public static int m_serverPort_CHS = Singleton<DefAddr>.instance.NET_CHANNEL_SERVER_PORT;

        public static Guid m_Version_AS = new Guid("{0x1de42398,0x44c4,0x3500,{0xc1,0x23,0x2c,0xb2,0xd8,0x76,0x91,0x49}}");
        public static int m_serverPort_AS = Singleton<DefAddr>.instance.NET_ACCOUNT_SERVER_PORT;

        /// <summary>
        /// Not const or readonly, so any code can reassign it at run time.
        /// </summary>
        public static int iLoginVersion = 108;
        #endregion
    }
}
