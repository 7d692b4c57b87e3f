/*
 * Sort direction for the natural comparer.
 */
namespace WebServiceClient.Text
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum NaturalSortOrder
    {
        /// <summary>
        /// None is 0, the default value of this enum.
        /// </summary>
        None,
        Ascending,
        Descending,
    }
}
