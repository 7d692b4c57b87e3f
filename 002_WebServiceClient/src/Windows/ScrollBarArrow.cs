/*
 * Arrow enable states for scroll bars.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ScrollBarArrow : uint
    {
        /// <summary>
        /// The enum lacks [Flags], yet DISABLE_BOTH is 3, meaning 1|2.
        /// </summary>
        ENABLE_BOTH = 0x00,
        DISABLE_BOTH = (0x01 | 0x02),
        /// <summary>
        /// The LEFT, UP and LTUP names all share 1, and RIGHT, DOWN and RTDN all share 2. As a
        /// result, ToString on such a value may print any of the aliases.
        /// </summary>
        DISABLE_LEFT = 0x01,
        DISABLE_RIGHT = 0x02,
        DISABLE_UP = 0x01,
        DISABLE_DOWN = 0x02,
        DISABLE_LTUP = 0x01,
        DISABLE_RTDN = 0x02,
    }
}
