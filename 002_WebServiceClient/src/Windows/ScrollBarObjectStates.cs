/*
 * Scroll bar part state bits.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false), Flags]
    public enum ScrollBarObjectStates : uint
    {
        /// <summary>
        /// The bits are sparse: 0x1, 0x8, 0x8000 and 0x10000.
        /// </summary>
        Unavailable = 0x00000001,
        Pressed = 0x00000008,
        Invisible = 0x8000,
        Offscreen = 0x10000,
    }
}
