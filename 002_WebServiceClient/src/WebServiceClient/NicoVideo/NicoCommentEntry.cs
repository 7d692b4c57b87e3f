/*
 * Wraps one chat comment parsed from comment XML and can write it back as a chat element. The
 * constructor turns "1" string flags into booleans, turns nulls into empty strings, multiplies the
 * position by ten and converts the Unix date to local time. GetXmlString reverses the position
 * scaling and the date conversion, and encodes the command and the comment text for XML.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;


namespace WebServiceClient.NicoVideo
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(INicoCommentEntry))]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("No = {No}, Comment = {Comment}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoCommentEntry : INicoCommentEntry
    {
        #region constructor / destructor
        protected int _no;
        protected string _threadId;
        protected bool _isFork;
        protected string _userId;
        protected bool _premium;
        protected bool _anonymous;
        protected int _deleted;
        protected int _position;
        protected DateTime _date;
        protected string _command;
        protected string _comment;

        internal NicoCommentEntry(GetCommentXml.ChatXml comment)
        {
            this._no = comment.No;
            this._threadId = comment.ThreadId ?? "";
            // Only the exact string "1" counts as true; null, "0" or any other value gives false,
            // and the same rule holds for the premium and anonymous flags.
            this._isFork = comment.Fork == "1";
            this._userId = comment.UserId ?? "";
            this._premium = comment.IsPremium == "1";
            this._deleted = comment.Deleted;
            this._anonymous = (comment.Anonymous == "1");
            // The position is stored at ten times the parsed value, e.g. 1234 becomes 12340;
            // GetXmlString divides by ten to write 1234 again.
            this._position = comment.Position * 10;
            this._command = comment.Mail ?? "";
            this._comment = comment.Value ?? "";
            // The date is held as a local DateTime, and GetXmlString turns it back into Unix time
            // with the paired TimeHelper method.
            this._date = TimeHelper.UnixtimeToLocaltime(comment.Date);
        }
        #endregion

        #region Property
        public int No
        {
            get { return _no; }
            internal set { _no = value; }
        }

        public string ThreadId
        {
            get { return _threadId; }
            internal set { _threadId = value; }
        }

        public bool IsFork
        {
            get { return _isFork; }
        }

        public string UserId
        {
            get { return _userId; }
        }

        public bool IsPremium
        {
            get { return _premium; }
        }

        public bool Anonymous
        {
            get { return _anonymous; }
        }

        public int Deleted
        {
            get { return _deleted; }
        }

        public int Position
        {
            get { return _position; }
        }

        public DateTime Date
        {
            get { return _date; }
        }

        public string Command
        {
            get { return _command; }
        }

        public string Comment
        {
            get { return _comment; }
        }
        #endregion

        #region Public Method
        public string GetXmlString()
        {
            // The anonymity and fork attributes are written only when their flag is set, and each
            // carries its own leading space, so the tag stays well formed when they are left out.
            string anonymous =(_anonymous)?" anonymity=\"1\"":"";
            string fork = (_isFork)?" fork=\"1\"":"";
            // The mail attribute is attribute-encoded and the element body is HTML-encoded, so
            // quotes, ampersands and angle brackets in user text do not break the element.
            return string.Format("<chat{0} date=\"{1}\"{2} mail=\"{3}\" no=\"{4}\" thread=\"{5}\" user_id=\"{6}\" vpos=\"{7}\">{8}</chat>\n",
                anonymous, TimeHelper.LocaltimeToUnixtime(_date), fork, HttpUtility.HtmlAttributeEncode(_command),
                _no,_threadId,_userId,_position / 10, HttpUtility.HtmlEncode(_comment));
        }
        #endregion

        #region ToString Method
        public override string ToString()
        {
            return string.Format("No = {0}, Text = {1}", _no, _comment);
        }
        #endregion
    }
}
