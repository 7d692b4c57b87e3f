#region Using directives

using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace WebServiceClient.Forms
{

#region ListViewItemComparer<TListViewItem>

	/// <summary>Implements the Comparer for the comparison of GkListViewItem.</summary>
	/// <remarks>GkListViewItemComparer is the class of the IComparer base that is used when sorting a list.</remarks>
	/// <remarks>This class is not the <see cref="GkListViewItem"/>, it is compatible with <see cref="ListViewItem"/>.</remarks>
	/// <remarks>Example: <see cref="ListView.ListViewItemSorter"/></remarks>
	[ComVisible(false)]
	public abstract class ListViewItemComparer<TListViewItem> : IComparer where TListViewItem : ListViewItem {

		#region Delegates

		/// <summary>All custom comparer delegate</summary>
		[ComVisible(false)]
		public delegate int CustomCompare(TListViewItem x, TListViewItem y);

		#endregion

		#region Class Implementation

		#region Data Area

		protected CustomCompare _compare;

		protected int _order;

		protected int _column;

		#endregion

		#region Constructor

		public ListViewItemComparer(int column, SortOrder order) {
			_compare = Compare;
			_order = ConvertOrder(order);
			_column = column;
		}

		#endregion

		#region Support Methods

		private int ConvertOrder(SortOrder order)
		{
			switch(order)
			{
			case SortOrder.Ascending : return 1;
			case SortOrder.Descending: return -1;
			default:
			case SortOrder.None      : return 0;
			}
		}

		#endregion

		#endregion

		#region IComparer Members

		/// <summary>Compares TListViewItem objects.</summary>
		int IComparer.Compare(object x, object y) {
			return _compare(x as TListViewItem, y as TListViewItem) * _order;
		}

		#endregion

		#region Methods to be overwritten by derived classes

		protected virtual int Compare(TListViewItem x, TListViewItem y)
		{
			return Compare(x.SubItems[_column].Text, y.SubItems[_column].Text);
		}

		protected virtual int Compare(string x, string y)
		{
			return x.CompareTo(y);
		}

		#endregion
	}

#endregion

#region GkListViewItemComparerAsAny

	/// <summary>Implements the Comparer for the comparison of GkListViewItem.</summary>
	/// <remarks>GkListViewItemComparer is the class of the IComparer base that is used when sorting a list.</remarks>
	/// <remarks>This class is not the <see cref="GkListViewItem"/>, it is compatible with <see cref="ListViewItem"/>.</remarks>
	/// <remarks>Example: <see cref="ListView.ListViewItemSorter"/></remarks>
	[ComVisible(false)]
	public class GkListViewItemComparerAsAny : ListViewItemComparer<GkListViewItem> {

		#region Class Implementation

		#region Constructor

		public GkListViewItemComparerAsAny(int column, SortOrder order, ListViewItemComparer<GkListViewItem>.CustomCompare compare)
		: base(column, order) {
			_compare = compare;
		}

		#endregion

		#endregion

	}

#endregion

}
