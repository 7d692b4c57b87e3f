/*
 * Sorts list view rows with a caller-supplied delegate over whole items, signed by the sort order.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsAny : ListViewItemComparer {
		/// <summary>
		/// ListViewItemAsAny クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemAsAny ( int column, SortOrder order, CustomCompare compare )
			: base ( column, order ) {
			// Replaces the default column-text delegate that the base constructor set.
			_compare = compare;
		}

	}
}
