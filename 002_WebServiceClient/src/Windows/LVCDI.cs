/*
 * Tells whether a list-view custom-draw call concerns an item or a group.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LVCDI
    {
        /// <summary>
        /// ITEM is 0, the default.
        /// </summary>
        ITEM = 0,
        GROUP = 1
    }
}
