/*
 * Selects which scroll bar a call targets.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ScrollBarType
    {
        /// <summary>
        /// Values run from 0 to 3, with BOTH as 3.
        /// </summary>
        HORZ = 0,
        VERT = 1,
        CTL = 2,
        BOTH = 3,
    }
}
