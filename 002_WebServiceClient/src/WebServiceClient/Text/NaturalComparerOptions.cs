/*
 * Bit flags that select which number notations a natural comparison recognises and which
 * differences it ignores.
 */
using System;

namespace WebServiceClient.Text
{
    [Flags, System.Runtime.InteropServices.ComVisible(true)]
    public enum NaturalComparerOptions
    {
        Number = 0x1,
        RomanNumber = 0x2,
        JpRomanNumber = 0x4,
        CircleNumber = 0x8,
        KanjiNumber = 0x10,
        /// <summary>
        /// Equals 0x1|0x2|0x4|0x8|0x10, all five number bits.
        /// </summary>
        NumberAll = 0x1F,
        
        IgnoreSpace = 0x10000,
        IgnoreNumber = 0x20000,
        IgnoreWide = 0x40000,
        IgnoreCase = 0x80000,
        IgnoreKana = 0x100000,
        IgnoreAll = 0x1f0000,

        /// <summary>
        /// 0x1F | 0xF0000 = 0xF001F, which sets four of the ignore bits but leaves IgnoreKana
        /// (0x100000) unset.
        /// </summary>
        Default = NumberAll | 0xF0000,
    }
}
