/*
 * Bits marking which fields of a list-view item are in use.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum LVIF : uint
    {
        /// <summary>
        /// The members skip bits 0x20 to 0x80 and 0x400.
        /// </summary>
        TEXT = 0x00000001,
        IMAGE = 0x00000002,
        PARAM = 0x00000004,
        STATE = 0x00000008,
        INDENT = 0x00000010,
        /// <summary>
        /// The bits from GROUPID up occupy the second byte, so masks built only from the low byte
        /// miss them.
        /// </summary>
        GROUPID = 0x00000100,
        COLUMNS = 0x00000200,
        NORECOMPUTE = 0x00000800,
        DI_SETITEM = 0x00001000,
    }
}
