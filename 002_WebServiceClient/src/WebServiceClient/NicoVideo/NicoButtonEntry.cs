/*
 * Holds one button-click record copied from a parsed button XML element and can write it back out
 * as a num_click XML element. The constructor copies the number, thread id and count, and stores
 * an empty string when the thread id is null.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoButtonEntry))]
    [ComVisible(true)]
    [DebuggerDisplay("No = {No}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoButtonEntry : INicoButtonEntry
    {
        #region constructor / destructor
        protected int _no;
        protected string _threadId;
        protected int _count;

        internal NicoButtonEntry(GetCommentXml.ButtonXml button)
        {
            this._threadId = button.ThreadId ?? "";
            this._no = button.No;
            this._count = button.Count;
        }
        #endregion

        #region Property
        public int No
        {
            get { return _no; }
            // No and ThreadId have internal setters, so code in this assembly can renumber or
            // reassign an entry, while Count cannot change after construction.
            internal set { _no = value; }
        }

        public string ThreadId
        {
            get { return _threadId; }
            internal set { _threadId = value; }
        }

        public int Count
        {
            get { return _count; }
        }
        #endregion

        #region Public Method
        public string GetXmlString()
        {
            // Writes one self-closing element followed by a newline, e.g. count 3, no 7 and thread
            // "12" give <num_click count="3" no="7" thread="12"/>.
            return string.Format("<num_click count=\"{0}\" no=\"{1}\" thread=\"{2}\"/>\n", _count, _no, _threadId);
        }
        #endregion

        #region ToString Method
        public override string ToString()
        {
            return string.Format("No = {0}", _no);
        }
        #endregion
    }
}
