/*
 * Common header at the start of every notification record.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct NMHDR
    {
        public IntPtr hwndFrom;
        public int idFrom;
        /// <summary>
        /// The code is compared with constants such as those in HDN.
        /// </summary>
        public int code;
    }
}
