/*
 * Two enums of fixed numeric codes. GW holds unsigned values 0 to 6. GWL holds signed offsets,
 * most of them negative.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GW : uint
    {
        FIRST = 0,
        LAST = 1,
        NEXT = 2,
        PREV = 3,
        OWNER = 4,
        CHILD = 5,
        ENABLEDPOPUP = 6
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GWL : Int32
    {
        WNDPROC = -4,
        HINSTANCE = -6,
        STYLE = -16,
        EXSTYLE = -20,
        USERDATA = -21,
        WINDOWID = -12,
        /// <summary>
        /// Only MSGRESULT, DLGPROC and USER are non-negative, set 4 apart at 0, 4 and 8.
        /// </summary>
        MSGRESULT = 0,
        DLGPROC = 4,
        USER = 8,
    }
}
