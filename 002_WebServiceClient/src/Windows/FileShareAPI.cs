/*
 * Sharing bits that are ORed together.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum FileShareAPI : uint
    {
        /// <summary>
        /// NONE, which is 0, means no sharing is allowed.
        /// </summary>
        NONE = 0x00000000,
        READ = 0x00000001,
        WRITE = 0x00000002,
        DELETE = 0x00000004,
    }
}
