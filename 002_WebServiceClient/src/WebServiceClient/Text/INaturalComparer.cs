/*
 * Declares the COM-visible contract for a natural-order string comparer that is configured through
 * its sort order and option flags.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Text
{
    /// <summary>
    /// A dual interface can be called through IDispatch by DispId or directly through the vtable.
    /// </summary>
    [Guid("C7BE210D-6460-443c-A34D-01727732E56C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INaturalComparer
    {
        [DispId(3), Description("オブジェクトの大小関係を比較します。")]
        int Compare(string s1, string s2);

        [DispId(1)]
        NaturalSortOrder SortOrder { get; set; }

        [DispId(2)]
        NaturalComparerOptions Options { get; set; }
    }
}
