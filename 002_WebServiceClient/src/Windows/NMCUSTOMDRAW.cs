/*
 * Custom-draw notification record.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct NMCUSTOMDRAW
    {
        /// <summary>
        /// The NMHDR comes first, so a notification pointer can be read as NMHDR, its code checked,
        /// and then the whole record read.
        /// </summary>
        public NMHDR hdr;
        public CDDS dwDrawStage;
        public IntPtr hdc;
        public RECT rc;
        public UInt32 dwItemSpec;
        public CDIS uItemState;
        public IntPtr lItemlParam;
    }
}
