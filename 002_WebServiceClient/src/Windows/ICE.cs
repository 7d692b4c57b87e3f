/*
 * Icon effect kinds, stored in NMLVCUSTOMDRAW.iIconEffect.
 */
namespace Windows
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum ICE
    {
        /// <summary>
        /// The values run from 0 (None) to 4 in the order declared.
        /// </summary>
        None,
        Glow,
        Shadow,
        Pulse,
        Alpha,
    }
}
