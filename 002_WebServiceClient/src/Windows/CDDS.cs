/*
 * Custom-draw stage codes, read from NMCUSTOMDRAW.dwDrawStage.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum CDDS : uint
    {
        PREPAINT = 0x00000001,
        POSTPAINT = 0x00000002,
        /// <summary>
        /// PREERASE is 3, which numerically equals PREPAINT|POSTPAINT. As a result,
        /// HasFlag(PREERASE) is true for any stage whose two low bits are both set.
        /// </summary>
        PREERASE = 0x00000003,
        POSTERASE = 0x00000004,
        /// <summary>
        /// The item stages add the 0x10000 bit to a base stage, so ITEMPREPAINT = 0x10001 and
        /// SUBITEMPREPAINT = 0x30001.
        /// </summary>
        ITEMPREPAINT = (0x00010000 | PREPAINT),
        SUBITEMPREPAINT = (0x00010000 | PREPAINT | 0x00020000),
        ITEMPOSTPAINT = (0x00010000 | POSTPAINT),
        ITEMPREERASE = (0x00010000 | PREERASE),
        ITEMPOSTERASE = (0x00010000 | POSTERASE),
    }
}
