/*
 * Header item record with default sequential layout.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct HDITEM
    {
        /// <summary>
        /// The mask is typed HDI and the format is typed HDF.
        /// </summary>
        public HDI mask;
        public Int32 cxy;
        /// <summary>
        /// This is a raw pointer, so the caller allocates and frees any text buffer it refers to.
        /// </summary>
        public IntPtr pszText;
        public IntPtr hbm;
        public Int32 cchTextMax;
        public HDF fmt;
        public IntPtr lParam;
        public Int32 iImage;
        public Int32 iOrder;
        public Int32 type;
        public IntPtr pvFilter;
    }
}
