/*
 * Wraps a native token handle so the runtime closes it through kernel32 CloseHandle on dispose or
 * finalization; zero and minus one count as invalid.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Windows
{
    [ComVisible(false)]
    public class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        protected internal SafeTokenHandle()
            : base(true)
        {
        }

        public SafeTokenHandle(IntPtr handle)
            : base(true)
        {
            this.SetHandle(handle);
        }

        public static SafeTokenHandle InvalidHandle
        {
            get
            {
                // Each access makes a new wrapper around zero, which is invalid, so releasing it
                // skips CloseHandle.
                return new SafeTokenHandle(IntPtr.Zero);
            }
        }

        protected override bool ReleaseHandle()
        {
            // A successful close resets the handle to zero, making IsInvalid true; a failed close
            // keeps it and reports false.
            if (!this.IsInvalid && CloseHandle(this.handle))
            {
                this.handle = IntPtr.Zero;
            }

            return this.IsInvalid;
        }
    }
}
