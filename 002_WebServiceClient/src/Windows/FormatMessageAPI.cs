/*
 * Option bits for a message-formatting call.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum FormatMessageAPI : uint
    {
        NONE = 0x00000000,
        /// <summary>
        /// MAX_WIDTH_MASK is a numeric field occupying the low byte, not a single flag. Mask a
        /// value with it to read the width, and keep the width at 0xFF or below so it stays clear
        /// of the flags above it.
        /// </summary>
        MAX_WIDTH_MASK = 0x000000FF,
        ALLOCATE_BUFFER = 0x00000100,
        IGNORE_INSERTS = 0x00000200,
        FROM_STRING = 0x00000400,
        FROM_HMODULE = 0x00000800,
        FROM_SYSTEM = 0x00001000,
        ARGUMENT_ARRAY = 0x00002000,
    }
}
