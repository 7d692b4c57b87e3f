/*
 * Result codes as plain ints.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class HRESULT
    {
        public const int S_OK = 0;
        /// <summary>
        /// S_FALSE is 1, which is non-negative and therefore still a success HRESULT.
        /// </summary>
        public const int S_FALSE = (1);
    }
}
