/*
 * Sorts list view rows by one column's text read as integers, ranking numbers ahead of other text.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsInt : ListViewItemComparer {
		/// <summary>
		/// ListViewItemAsInt クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemAsInt ( int column, SortOrder order )
			: base ( column, order ) {
		}
		protected override int Compare(string x, string y) {
			int valX, valY;
			if ( int.TryParse ( x, out valX ) ) {
				if ( int.TryParse ( y, out valY ) ) {
					// For "10" and "9" this gives 10 > 9, a positive result, where string order
					// would put "10" first.
					return valX.CompareTo ( valY );
				}
				return -1;
			} else if ( int.TryParse ( y, out valY ) ) {
				return 1;
			}
			return x.CompareTo ( y );
		}
	}
}
