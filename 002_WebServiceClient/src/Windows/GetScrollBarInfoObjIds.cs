namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum GetScrollBarInfoObjIds : uint
    {
        CLIENT = unchecked((uint)(int)-4),
        VSCROLL = unchecked((uint)(int)-5),
        HSCROLL = unchecked((uint)(int)-6),
    }
}
