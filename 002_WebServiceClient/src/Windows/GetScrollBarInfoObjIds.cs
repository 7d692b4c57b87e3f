/*
 * Holds -4, -5 and -6 as uint. unchecked lets each negative constant convert, so -4 becomes
 * 0xFFFFFFFC.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GetScrollBarInfoObjIds : uint
    {
        CLIENT = unchecked((uint)-4),
        VSCROLL = unchecked((uint)-5),
        HSCROLL = unchecked((uint)-6),
    }
}
