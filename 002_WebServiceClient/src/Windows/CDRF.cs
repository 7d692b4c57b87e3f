/*
 * Return flags that a custom-draw handler hands back, combined with bitwise OR.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDRF : uint
    {
        /// <summary>
        /// DODEFAULT is zero, so HasFlag(DODEFAULT) is true for every value.
        /// </summary>
        DODEFAULT = 0x00000000,
        NEWFONT = 0x00000002,
        SKIPDEFAULT = 0x00000004,
        NOTIFYPOSTPAINT = 0x00000010,
        NOTIFYITEMDRAW = 0x00000020,
        /// <summary>
        /// This is an alias with the same value as NOTIFYITEMDRAW, 0x20.
        /// </summary>
        NOTIFYSUBITEMDRAW = (NOTIFYITEMDRAW),
        NOTIFYPOSTERASE = 0x00000040,
        NOTIFYITEMERASE = 0x00000080,
        SKIPPOSTPAINT = 0x00000100,
    }
}
