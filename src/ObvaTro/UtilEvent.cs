/*
 * Helpers for immediate-mode GUI code that read Event.current. They are valid only while Unity is
 * dispatching a GUI event, such as inside OnGUI.
 */
using UnityEngine;

namespace ObvaTro
{
    public static class UtilEvent
    {
        public static bool IsMouseOn( Rect rect )
        {
            return ( rect.Contains( Event.current.mousePosition ) );
        }

        public static bool IsClicked( Rect rect )
        {
            return ( ( Event.current.type == EventType.MouseDown ) && ( ObvaTro.UtilEvent.IsMouseOn( rect ) ) );
        }

        public static bool IsEnterPressed()
        {
            if( Event.current.isKey )
            {
                if ((Event.current.keyCode == KeyCode.Return) || (Event.current.keyCode == KeyCode.KeypadEnter))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns true for any non-key event. A key event gives false unless its character is
        /// between '0' and '9', so a key event with no character also gives false.
        /// </summary>
        public static bool IsInputUnsignedNumber()
        {
            if ( Event.current.isKey )
            {
                char input = Event.current.character;

                if ( input < '0' || input > '9' )
                {
                    return false;
                }
            }

            return true;
        }
    }
}
