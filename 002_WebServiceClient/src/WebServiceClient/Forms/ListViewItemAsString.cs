/*
 * Sorts list view rows by one column's text using the base class's default string comparison.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsString : ListViewItemComparer {
		/// <summary>
		/// ListViewItemAsString クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemAsString ( int column, SortOrder order )
			: base ( column, order ) {
		}

	}
}
