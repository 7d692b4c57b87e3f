/*
 * Sorts list view rows by one column's text read as dates, falling back to string order when
 * neither side parses.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	[ComVisible ( false )]
	public class ListViewItemAsDateTime : ListViewItemComparer {
		/// <summary>
		/// ListViewItemAsDateTime クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemAsDateTime ( int column, SortOrder order )
			: base ( column, order ) {
		}
		protected override int Compare(string x, string y) {
			DateTime valX, valY;
			if ( DateTime.TryParse ( x, out valX ) ) {
				if ( DateTime.TryParse ( y, out valY ) ) {
					return valX.CompareTo ( valY );
				}
				// Only x is a date, so x ranks first; descending order flips this sign too.
				return -1;
			} else if ( DateTime.TryParse ( y, out valY ) ) {
				return 1;
			}
			return x.CompareTo ( y );
		}
	}
}
