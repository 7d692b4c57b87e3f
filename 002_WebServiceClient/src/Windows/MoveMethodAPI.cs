/*
 * File pointer origin for seek calls.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum MoveMethodAPI : uint
    {
        /// <summary>
        /// BEGIN is 0, the default.
        /// </summary>
        BEGIN = 0,
        CURRENT = 1,
        END = 2,
    }
}
