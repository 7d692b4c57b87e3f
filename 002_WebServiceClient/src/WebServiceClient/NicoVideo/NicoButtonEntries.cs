/*
 * Stores button entries in an ordered dictionary keyed by their number. Add turns away duplicate
 * numbers and keeps the smallest and largest number seen so far, and FirstComment and LastComment
 * look up those two keys directly. The class is exposed to COM through INicoButtonEntries.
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
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoButtonEntries))]
    [ComVisible(true)]
    [DebuggerDisplay("Count = {Count}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoButtonEntries : OrderedDictionary<int,NicoButtonEntry>, INicoButtonEntries
    {
        #region constructor / destructor
        protected int _maxNo = 0;
        /// <summary>
        /// Only Add updates these fields. int.MaxValue means no number has been added yet, so the
        /// first key added always replaces it through Math.Min.
        /// </summary>
        protected int _minNo = int.MaxValue;

        public NicoButtonEntries()
        {
            this._maxNo = 0;
            this._minNo = int.MaxValue;
        }
        #endregion

        #region Property
        /// <summary>
        /// Looks an entry up by its number key through GetValueOfKey.
        /// </summary>
        public new NicoButtonEntry this[int no]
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
                // Reports 0 instead of the empty-collection marker, so callers get 0 both when the
                // collection is empty and when 0 is the smallest key.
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

        public NicoButtonEntry FirstComment
        {
            // Passes the raw _minNo, not MinNo, so an empty collection looks up the int.MaxValue
            // key.
            get { return base.GetValueOfKey(_minNo); }
        }

        public NicoButtonEntry LastComment
        {
            get { return base.GetValueOfKey(_maxNo); }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// A number that is already present returns -1 and leaves the stored entry and both
        /// extremes unchanged. For example, adding 5 and then 3 gives MaxNo 5 and MinNo 3, and
        /// adding 5 again returns -1.
        /// </summary>
        public override int Add(int no, NicoButtonEntry value)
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

        #region INicoButtonEntries メンバ
        /// <summary>
        /// Forwards to the non-generic enumerator inherited from the base class.
        /// </summary>
        IEnumerator INicoButtonEntries.GetEnumerator()
        {
            return ((IEnumerable)this).GetEnumerator();
        }
        #endregion
    }

}
