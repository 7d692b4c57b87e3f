/*
 * Header item format flags, stored in HDITEM.fmt.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum HDF : uint
    {
        /// <summary>
        /// LEFT is 0, so HasFlag cannot detect it. Instead, test that neither RIGHT nor CENTER is
        /// set.
        /// </summary>
        LEFT = 0x0000,
        RIGHT = 0x0001,
        CENTER = 0x0002,
        RTLREADING = 0x0004,
        SORTDOWN = 0x0200,
        SORTUP = 0x0400,
        IMAGE = 0x0800,
        BITMAP_ON_RIGHT = 0x1000,
        BITMAP = 0x2000,
        STRING = 0x4000,
        OWNERDRAW = 0x8000,
        /// <summary>
        /// ~(0x200|0x400) = 0xFFFFF9FF. ANDing a format with it clears both sort-arrow bits and
        /// keeps the rest.
        /// </summary>
        ORDER_MASK = (~(SORTDOWN | SORTUP))
    }
}
