/*
 * Holds a started process's handles and identifiers.
 */
using System;

namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct PROCESS_INFORMATION
    {
        /// <summary>
        /// These are raw handles, and this struct never closes them.
        /// </summary>
        public IntPtr hProcess;
        public IntPtr hThread;
        public Int32 dwProcessId;
        public Int32 dwThreadId;
    }
}
