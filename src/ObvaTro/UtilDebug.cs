using UnityEngine;

namespace ObvaTro
{
    public static class UtilDebug
    {
        public static void LogObject( object logObject )
        {
#if !_PRODUCTION
            Debug.Log( logObject.ToString() );
#endif
        }
    }
}
