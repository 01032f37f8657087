/*
 * Declares the request and reply for resetting a test tower floor; the reply echoes byGameMode and
 * adds the final clear value, dia total and try count.
 */
namespace BrivaFen
{
    #region TestTower
    public class Req_TestTower_Floor_Reset
    {
        public byte byGameMode;
    }

    public class Rpy_TestTower_Floor_Reset
    {
        public byte byRet;
        public byte byGameMode;

        public int iTestTowerFinalClear;
        public int iDia;
        public byte byTestTower_TryCnt;
    }
    #endregion TestTower
}
