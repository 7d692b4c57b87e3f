/*
 * Mask bits that mark which HDITEM fields are in use.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum HDI : uint
    {
        WIDTH = 0x0001,
        /// <summary>
        /// HEIGHT shares WIDTH's value 0x1, so both names refer to the same bit.
        /// </summary>
        HEIGHT = WIDTH,
        TEXT = 0x0002,
        FORMAT = 0x0004,
        LPARAM = 0x0008,
        BITMAP = 0x0010,
        IMAGE = 0x0020,
        DI_SETITEM = 0x0040,
        ORDER = 0x0080,
        FILTER = 0x0100,
    }
}
