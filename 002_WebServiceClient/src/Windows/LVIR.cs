/*
 * Selects which rectangle of a list-view item to query, as values 0 to 3.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum LVIR
    {
        /// <summary>
        /// BOUNDS is 0, the default.
        /// </summary>
        BOUNDS = 0,
        ICON = 1,
        LABEL = 2,
        SELECTBOUNDS = 3,
    }
}
