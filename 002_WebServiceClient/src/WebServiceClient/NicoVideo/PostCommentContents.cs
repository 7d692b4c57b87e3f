/*
 * Holds the data for posting one comment to a video's thread: thread identity, message server,
 * ticket, post key, position, command, comment text and the resulting status. Only Status can be
 * set from outside. The other fields are protected and have getters only.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(IPostCommentContents)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	[DebuggerDisplay("Comment = {Comment}, Status = {Status}")]	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PostCommentContents : IPostCommentContents
	{
		protected string _videoId;
		protected bool _isCommunity;
		protected string _threadId;
		protected string _threadKey;
		protected string _messageServer;
		protected int _comments;
		protected string _ticket;
		protected string _postKey;
		protected int _position;
		protected bool _anonymous;
		protected string _command;
		protected string _comment;
		protected int _status;

		/// <summary>
		/// Strings start empty so their getters never return null. Numeric and bool fields keep
		/// their zero and false defaults.
		/// </summary>
		public PostCommentContents()
		{
			_videoId = "";
			_threadId = "";
			_threadKey = "";
			_messageServer = "";
			_ticket = "";
			_postKey = "";
			_command = "";
			_comment = "";
		}

		public string VideoId { get { return _videoId; } }
		public bool IsCommunity { get { return _isCommunity; } }
		public string ThreadId { get { return _threadId; } }
		public string ThreadKey { get { return _threadKey; } }
		public int Comments { get { return _comments; } }
		public string MessageServer { get { return _messageServer; } }
		/// <summary>
		/// Comments fall into blocks of 100. For example, 250 comments gives "2", 99 gives "0", and
		/// zero or a negative count gives "0".
		/// </summary>
		public string BlockNo { get { return ((_comments > 0) ? _comments / 100 : 0).ToString(); } }
		public string Ticket { get { return _ticket; } }
		public string PostKey { get { return _postKey; } }
		public int Position { get { return _position; } }
		public bool Anonymous { get { return _anonymous; } }
		public string Command { get { return _command; } }
		public string Comment { get { return _comment; } }
		/// <summary>
		/// Status is the one writable member, so the result of a post can be recorded on the same
		/// object.
		/// </summary>
		public int Status { get { return _status; } set { _status = value; } }
	}
}
