/*
 * List-view item state bits.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum LVIS : uint
    {
        FOCUSED = 0x0001,
        SELECTED = 0x0002,
        CUT = 0x0004,
        DROPHILITED = 0x0008,
        GLOW = 0x0010,
        ACTIVATING = 0x0020,
        /// <summary>
        /// These two masks are multi-bit fields rather than flags. To read a field, mask and then
        /// shift: (state &amp; 0xF000) &gt;&gt; 12 yields the state image index, and (state &amp;
        /// 0x0F00) &gt;&gt; 8 yields the overlay index.
        /// </summary>
        OVERLAYMASK = 0x0F00,
        STATEIMAGEMASK = 0xF000,
    }
}
