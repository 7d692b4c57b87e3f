/*
 * Group header alignment bits, stored in NMLVCUSTOMDRAW.uAlign.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum LVGA : uint
    {
        /// <summary>
        /// The three alignments are separate bits, 0x1, 0x2 and 0x4.
        /// </summary>
        HEADER_LEFT = 0x00000001,
        HEADER_CENTER = 0x00000002,
        HEADER_RIGHT = 0x00000004,
    }
}
