/*
 * Item state bits, read from NMCUSTOMDRAW.uItemState.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDIS : uint
    {
        /// <summary>
        /// Each of the 13 members is one distinct bit from 0x0001 to 0x1000, so states combine
        /// freely and can be tested with HasFlag.
        /// </summary>
        SELECTED = 0x0001,
        GRAYED = 0x0002,
        DISABLED = 0x0004,
        CHECKED = 0x0008,
        FOCUS = 0x0010,
        DEFAULT = 0x0020,
        HOT = 0x0040,
        MARKED = 0x0080,
        INDETERMINATE = 0x0100,
        SHOWKEYBOARDCUES = 0x0200,
        NEARHOT = 0x0400,
        OTHERSIDEHOT = 0x0800,
        DROPHILITED = 0x1000,
    }
}
