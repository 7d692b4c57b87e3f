/*
 * File creation modes, numbered 1 to 5 and not combinable.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum CreationDispositionAPI : uint
    {
        /// <summary>
        /// No member is 0, so default(CreationDispositionAPI) has no name.
        /// </summary>
        CREATE_NEW = 1,
        CREATE_ALWAYS = 2,
        OPEN_EXISTING = 3,
        OPEN_ALWAYS = 4,
        TRUNCATE_EXISTING = 5,
    }
}
