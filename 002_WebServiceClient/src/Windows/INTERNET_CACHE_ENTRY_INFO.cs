using System.Runtime.InteropServices;

namespace Windows
{
    [ComVisible(false)]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct INTERNET_CACHE_ENTRY_INFO
    {
        public uint dwStructSize;
        public string lpszSourceUrlName;
        public string lpszLocalFileName;
        public InternetCacheEntryType CacheEntryType;
        public uint dwUseCount;
        public uint dwHitRate;
        public uint dwSizeLow;
        public uint dwSizeHigh;
        public FILETIME LastModifiedTime;
        public FILETIME ExpireTime;
        public FILETIME LastAccessTime;
        public FILETIME LastSyncTime;
        public string lpHeaderInfo;
        public uint dwHeaderInfoSize;
        public string lpszFileExtension;
        public uint dwExemptDelta;
    }
}
