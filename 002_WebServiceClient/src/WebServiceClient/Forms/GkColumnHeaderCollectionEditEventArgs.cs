/*
 * Wraps an array of column headers as event data for a column-collection edit.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// Columns returns the same array reference passed to the constructor, so handlers see and can
    /// change its elements.
    /// </summary>
    [DebuggerDisplay("Count = {Columns.Length}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public sealed class GkColumnHeaderCollectionEditEventArgs : EventArgs
    {
        private GkColumnHeader[] _columns;

        internal GkColumnHeaderCollectionEditEventArgs(GkColumnHeader[] columns)
        {
            _columns = columns;
        }

        public GkColumnHeader[] Columns
        {
            get { return _columns; }
        }
    }
}
