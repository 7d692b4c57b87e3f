using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms {
	/// <summary>
	/// このクラスはリストビューの ListViewItem を比較するためのクラスです。
	/// </summary>
	[ComVisible ( false )]
	public abstract class ListViewItemComparer : IComparer {
		/// <summary>
		/// リストビューの ListViewItem を比較するためのデリゲートです。
		/// </summary>
		/// <param name="x">他の要素と比較する最初の要素です。</param>
		/// <param name="y">他の要素と比較する 2 番目の要素です。</param>
		/// <returns>比較した 2 つの要素の関係を示す符号付き数値です。</returns>
		[ComVisible ( false )]
		public delegate int CustomCompare ( ListViewItem x, ListViewItem y );

		/// <summary>
		/// リストビューの ListViewItem を比較するために使われるデリゲートです。
		/// </summary>
		protected CustomCompare _compare;

		/// <summary>
		/// この値は昇順でソートするなら 1 を、
		/// 降順なら -1 を、並べないなら 0 を表す値です。
		/// </summary>
		protected int _order;

		/// <summary>
		/// この値は何列目で並べるかを表す値です。
		/// </summary>
		protected int _column;

		/// <summary>
		/// ListViewItemComparer クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="order">並べ替えの順序を指定します。</param>
		public ListViewItemComparer ( int column, SortOrder order ) {
			_compare = new CustomCompare ( Compare );
			_order = ConvertOrder ( order );
			_column = column;
		}
		private int ConvertOrder ( SortOrder order ) {
			switch ( order ) {
				case SortOrder.Ascending:
					return 1;
				case SortOrder.Descending:
					return -1;
				case SortOrder.None:
				default:
					return 0;
			}
		}

		#region Implements IComparer

		/// <summary>
		/// リストビューの ListViewItem の型のどちらか一方を比較します。。
		/// </summary>
		/// <param name="x">他の要素と比較する最初の要素です。</param>
		/// <param name="y">他の要素と比較する 2 番目の要素です。</param>
		/// <returns>比較した 2 つの要素の関係を示す符号付き数値です。</returns>
		int IComparer.Compare ( object x, object y ) {
			return _compare ( x as ListViewItem, y as ListViewItem ) * _order;
		}

		#endregion

		#region Compare

		/// <summary>
		/// リストビューの要素を比較するためのメソッドです。
		/// </summary>
		/// <param name="x">他の要素と比較する最初の要素です。</param>
		/// <param name="y">他の要素と比較する 2 番目の要素です。</param>
		/// <returns>比較した 2 つの要素の関係を示す符号付き数値です。</returns>
		virtual protected int Compare ( ListViewItem x, ListViewItem y ) {
			return Compare ( x.SubItems[ _column ].Text, y.SubItems[ _column ].Text );
		}

		/// <summary>
		/// リストビューの文字列を比較するためのメソッドです。
		/// </summary>
		/// <param name="x">他の要素と比較する最初の要素です。</param>
		/// <param name="y">他の要素と比較する 2 番目の要素です。</param>
		/// <returns>比較した 2 つの要素の関係を示す符号付き数値です。</returns>
		virtual protected int Compare ( string x, string y ) {
			return x.CompareTo ( y );
		}

		#endregion
	}
}
