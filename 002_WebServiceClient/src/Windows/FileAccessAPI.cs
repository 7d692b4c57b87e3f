/*
 * Access-right bits for file-opening calls.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum FileAccessAPI : uint
    {
        NONE = 0x00000000,
        /// <summary>
        /// READ occupies the top bit, which is why the enum is uint. READ|WRITE gives 0xC0000000.
        /// </summary>
        READ = 0x80000000,
        WRITE = 0x40000000,
    }
}
