/*
 * Sorts ListView rows by the text of one column, with one comparer for each way of reading that
 * text: as integers, doubles, dates or natural-order text, plus one that takes a caller-supplied
 * delegate and one that adds no ordering of its own. Each constructor passes the column and
 * SortOrder to the generic base. The typed comparers override Compare(string, string) with one
 * shared rule: values that parse come before values that don't, and pairs that both fail to parse
 * fall back to string comparison.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsAny : ListViewItemComparer<ListViewItem>
    {
        /// <summary>
        /// Stores the supplied delegate in _compare, which the base class declares.
        /// </summary>
        public ListViewItemComparerAsAny(int column, System.Windows.Forms.SortOrder order, CustomCompare compare) : base(column, order)
        {
            _compare = compare;
        }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsString : ListViewItemComparer<ListViewItem>
    {
        /// <summary>
        /// Has no Compare override, so rows are ordered only by what the base class does.
        /// </summary>
        public ListViewItemComparerAsString(int column, System.Windows.Forms.SortOrder order) : base(column, order)
        {
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsInt : ListViewItemComparer<ListViewItem>
    {
        public ListViewItemComparerAsInt(int column, System.Windows.Forms.SortOrder order) : base(column, order)
        {
         
        }
        /// <summary>
        /// Two parsable values compare as numbers, so "10" vs "9" gives 1, though as text it would
        /// give -1. A parsable value against an unparsable one puts the number first: "5" vs "abc"
        /// gives -1, and the reverse gives 1. Two unparsable values use culture-sensitive string
        /// comparison.
        /// </summary>
        protected override int Compare(string x, string y)
        {
            int rx, ry;
            if (int.TryParse(x, out rx))
            {
                if (int.TryParse(y, out ry))
                {
                    return rx.CompareTo(ry);
                }
                return -1;
            }
            if (int.TryParse(y, out ry))
            {
                return 1;
            }
            return x.CompareTo(y);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsDouble : ListViewItemComparer<ListViewItem>
    {
        public ListViewItemComparerAsDouble(int column, System.Windows.Forms.SortOrder order) : base(column, order)
        {

        }
        /// <summary>
        /// Follows the integer scheme, parsing with the current culture, so "2.5" vs "10" gives -1.
        /// </summary>
        protected override int Compare(string x, string y)
        {
            double rx, ry;
            if (double.TryParse(x, out rx))
            {
                if (double.TryParse(y, out ry))
                {
                    return rx.CompareTo(ry);
                }
                return -1;
            }
            if (double.TryParse(y, out ry))
            {
                return 1;
            }
            return x.CompareTo(y);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsDateTime : ListViewItemComparer<ListViewItem>
    {
        public ListViewItemComparerAsDateTime(int column, System.Windows.Forms.SortOrder order) : base(column, order)
        {

        }
        /// <summary>
        /// Follows the same scheme using DateTime.TryParse, so valid dates sort ahead of text that
        /// isn't a date.
        /// </summary>
        protected override int Compare(string x, string y)
        {
            DateTime rx, ry;
            if (DateTime.TryParse(x, out rx))
            {
                if (DateTime.TryParse(y, out ry))
                {
                    return rx.CompareTo(ry);
                }
                return -1;
            }
            if (DateTime.TryParse(y, out ry))
            {
                return 1;
            }
            return x.CompareTo(y);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ListViewItemComparerAsNatural : ListViewItemComparer<ListViewItem>
    {
        protected System.Collections.IComparer _comparer;
        public ListViewItemComparerAsNatural(int column, System.Windows.Forms.SortOrder order, WebServiceClient.Text.NaturalComparerOptions options) : base(column, order)
        {
            // The natural comparer is always built ascending. The requested order goes only to the
            // base.
            _comparer = new WebServiceClient.Text.NaturalComparer(WebServiceClient.Text.NaturalSortOrder.Ascending, options);
        }
        public ListViewItemComparerAsNatural(int column, System.Windows.Forms.SortOrder order, WebServiceClient.Text.NaturalComparerOptions options, char[] ignoreCharacter) : base(column, order)
        {
            // Passes ignoreCharacter through to NaturalComparer unchanged.
            _comparer = new WebServiceClient.Text.NaturalComparer(WebServiceClient.Text.NaturalSortOrder.Ascending, options, ignoreCharacter);
        }
        protected override int Compare(string x, string y)
        {
            return _comparer.Compare(x, y);
        }
    }

}
