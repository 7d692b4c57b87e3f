/*
 * Sorts list view rows by one column's text read as doubles, with numbers ranked ahead of
 * non-numeric text.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsDouble : ListViewItemComparer {
		/// <summary>
		/// ListViewItemAsDouble クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemAsDouble ( int column, SortOrder order )
			: base ( column, order ) {
		}
		protected override int Compare(string x, string y) {
			double valX, valY;
			if ( double.TryParse ( x, out valX ) ) {
				if ( double.TryParse ( y, out valY ) ) {
					return valX.CompareTo ( valY );
				}
				return -1;
			} else if ( double.TryParse ( y, out valY ) ) {
				return 1;
			}
			// Neither side parses, such as "n/a" and "abc", so culture-sensitive string order
			// decides.
			return x.CompareTo ( y );
		}
	}
}
