/*
 * Special column widths given as negative sentinels.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LVSCW
    {
        /// <summary>
        /// Both are negative, so no real width can be confused with them.
        /// </summary>
        AUTOSIZE = -1,
        AUTOSIZE_USEHEADER = -2,
    }
}
