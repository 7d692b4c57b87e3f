/*
 * Process integrity levels, numbered 0 to 6 from None upward.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum IntegrityLevel
    {
        /// <summary>
        /// Because each value grows with the level, levels can be compared with &lt; and &gt;.
        /// </summary>
        None,
        BelowLow,
        Low,
        MediumLow,
        Medium,
        High,
        System,
    }
}
