/*
 * Stores comment entries in an ordered dictionary keyed by their number. Add turns away duplicate
 * numbers and keeps the lowest and highest number seen so far, so FirstComment and LastComment can
 * fetch those entries without a scan. The class is exposed to COM through INicoCommentEntries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(INicoCommentEntries))]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("Count = {Count}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoCommentEntries : OrderedDictionary<int,NicoCommentEntry>, INicoCommentEntries
    {
        #region constructor / destructor
        protected int _maxNo = 0;
        /// <summary>
        /// Add is the only place these fields change. The int.MaxValue starting value guarantees
        /// that the first number added becomes the minimum.
        /// </summary>
        protected int _minNo = int.MaxValue;

        public NicoCommentEntries()
        {
            this._maxNo = 0;
            this._minNo = int.MaxValue;
        }
        #endregion

        #region Property
        /// <summary>
        /// Looks a comment up by its number key through GetValueOfKey.
        /// </summary>
        public new NicoCommentEntry this[int no]
        {
            get
            {
                return base.GetValueOfKey(no);
            }
        }

        public int MinNo
        {
            get
            {
                // Hides the int.MaxValue marker, so an empty collection reports 0.
                if (_minNo != int.MaxValue)
                    return _minNo;
                else
                    return 0;
            }
        }

        public int MaxNo
        {
            get { return _maxNo; }
        }

        public NicoCommentEntry FirstComment
        {
            // Uses the raw _minNo as the key, so an empty collection asks for key int.MaxValue.
            get { return base.GetValueOfKey(_minNo); }
        }

        public NicoCommentEntry LastComment
        {
            get { return base.GetValueOfKey(_maxNo); }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// The extremes are updated before the base insert. A duplicate number returns -1. For
        /// example, after adding 10 and 2, adding 7 keeps MinNo 2 and MaxNo 10, and adding 2 again
        /// returns -1 without replacing the entry.
        /// </summary>
        public override int Add(int no, NicoCommentEntry value)
        {
            if (!this.ContainsKey(no))
            {
                _maxNo = Math.Max(_maxNo, no);
                _minNo = Math.Min(_minNo, no);
                return base.Add(no, value);
            }
            return -1;
        }
        #endregion

        #region ToString Method
        public override string ToString()
        {
            return string.Format("Count = {0}",this.Count);
        }
        #endregion

        #region INicoCommentEntries メンバ
        /// <summary>
        /// COM-facing enumeration, delegated to the base class's non-generic IEnumerable
        /// implementation.
        /// </summary>
        IEnumerator INicoCommentEntries.GetEnumerator()
        {
            return ((IEnumerable)this).GetEnumerator();
        }
        #endregion
    }
}
