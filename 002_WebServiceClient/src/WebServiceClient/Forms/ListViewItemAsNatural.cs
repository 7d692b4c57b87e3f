/*
 * Sorts list view rows by one column's text using a NaturalComparer built with the given
 * number-handling options.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WebServiceClient.Text;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsNatural : ListViewItemComparer {
		protected IComparer _comparer;
	/// <summary>
	/// ListViewItemAsNatural クラスの新しいインスタンスを初期化します。
	/// </summary>
	/// <param name="order">並べ替えの順序を指定します。</param>
	/// <param name="options">数値を比較する方法を指定する値のビットごとの組み合わせです。</param>
		public ListViewItemAsNatural ( int column, SortOrder order, NaturalComparerOptions options )
			: base ( column, order ) {
				// Always ascending here, because the base class multiplies every result by the
				// sort order; reversing here too would cancel it.
				_comparer = new NaturalComparer ( NaturalSortOrder.Ascending, options );
		}
		protected override int Compare(string x, string y) {
			return _comparer.Compare ( x, y );
		}
	}
}
