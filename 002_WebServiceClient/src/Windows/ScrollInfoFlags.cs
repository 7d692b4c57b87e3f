/*
 * Mask bits for a scroll-info record.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum ScrollInfoFlags : uint
    {
        RANGE = 0x1,
        PAGE = 0x2,
        POS = 0x4,
        DISABLENOSCROLL = 0x8,
        TRACKPOS = 0x10,
        /// <summary>
        /// ALL is 0x1|0x2|0x4|0x10 = 0x17, which leaves out DISABLENOSCROLL (0x8).
        /// </summary>
        ALL = (RANGE | PAGE | POS | TRACKPOS)
    }
}
