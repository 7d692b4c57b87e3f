/*
 * Header notification record.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct NMHEADER
    {
        public NMHDR nhdr;
        public int iItem;
        public int iButton;
        /// <summary>
        /// pHDITEM is a raw pointer to an HDITEM that must be marshalled separately.
        /// </summary>
        public IntPtr pHDITEM;
    }
}
