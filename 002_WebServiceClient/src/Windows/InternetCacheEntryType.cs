/*
 * A [Flags] enum of cache entry kinds. Every member but the last is a distinct single bit, so
 * values combine with OR and are tested with AND.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [Flags]
    public enum InternetCacheEntryType : uint
    {
        NORMAL_CACHE_ENTRY = 0x00000001,
        EDITED_CACHE_ENTRY = 0x00000008,
        TRACK_OFFLINE_CACHE_ENTRY = 0x00000010,
        TRACK_ONLINE_CACHE_ENTRY = 0x00000020,
        STICKY_CACHE_ENTRY = 0x00000004,
        SPARSE_CACHE_ENTRY = 0x00010000,
        COOKIE_CACHE_ENTRY = 0x00100000,
        URLHISTORY_CACHE_ENTRY = 0x00200000,
        /// <summary>
        /// Combines six of the eight single-bit flags and leaves out EDITED (0x8) and SPARSE
        /// (0x10000): 0x1 + 0x4 + 0x10 + 0x20 + 0x100000 + 0x200000 = 0x00300035.
        /// </summary>
        URLCACHE_FIND_DEFAULT_FILTER = NORMAL_CACHE_ENTRY |
            COOKIE_CACHE_ENTRY |
            URLHISTORY_CACHE_ENTRY |
            TRACK_OFFLINE_CACHE_ENTRY |
            TRACK_ONLINE_CACHE_ENTRY |
            STICKY_CACHE_ENTRY,
    }
}
