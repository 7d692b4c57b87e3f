/*
 * Holds the data of one comment request: identifiers, keys, flags, the message server and the
 * NicoThread. Public access is read-only; the protected fields can be assigned only by this class
 * or a derived one. The type converter lets property grids expand an instance into these
 * properties.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;

namespace WebServiceClient.NicoVideo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetCommentContents))]
	[ComVisible(true)]
	[DebuggerDisplay("VideoId = {VideoId}, Comments = {Thread.CommentCount}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GetCommentContents : IGetCommentContents
	{
		#region Fields

		/// <summary>
		/// Stays at DateTime.MinValue until a value is assigned, so MinValue means no access time
		/// was recorded.
		/// </summary>
		protected DateTime _accessTime;
		protected string _errorCode;
		protected NicoDeletedStatus _deleted;
		protected string _videoId;
		protected string _threadId;
		protected string _optionalId;
		protected string _nicosId;
		protected bool _isPremium;
		protected string _messageServer;
		protected bool _isCommunity;
		protected string _optionalKey;
		protected string _threadWaybackKey;
		protected string _optionalWaybackKey;
		protected string _nicosWaybackKey;
		/// <summary>
		/// Left null by the constructor, so ViewCount and MylistCount throw NullReferenceException
		/// until a thread is assigned.
		/// </summary>
		protected NicoThread _thread;
		protected int _when;
		protected int _resFrom;
		protected NicoThreadType _threadType;
		#endregion
		#region Constructors

		/// <summary>
		/// Every string field starts as "" so its getter never returns null before population. The
		/// bools default to false, the ints to 0 and _threadType to its enum's zero value.
		/// </summary>
		public GetCommentContents()
		{
			_accessTime = DateTime.MinValue;
			_errorCode = "";
			_deleted = NicoDeletedStatus.None;
			_videoId = "";
			_threadId = "";
			_optionalId = "";
			_nicosId = "";
			_messageServer = "";
			_optionalKey = "";
			_threadWaybackKey = "";
			_optionalWaybackKey = "";
			_nicosWaybackKey = "";
		}

		#endregion
		#region Properties

		public DateTime AccessTime
		{
			get { return _accessTime; }
		}

		public string ErrorCode
		{
			get { return _errorCode; }
		}

		public NicoDeletedStatus Deleted
		{
			get { return _deleted; }
		}

		public string VideoId
		{
			get { return _videoId; }
		}

		public string ThreadId
		{
			get { return _threadId; }
		}

		public string OptionalId
		{
			get { return _optionalId; }
		}

		/// <summary>
		/// Exposes _nicosId under a longer name; the field and property names differ only here and
		/// in NicoScriptWaybackKey.
		/// </summary>
		public string NicoScriptId
		{
			get { return _nicosId; }
		}

		public bool IsPremium
		{
			get { return _isPremium; }
		}

		public string MessageServer
		{
			get { return _messageServer; }
		}

		public bool IsCommunity
		{
			get { return _isCommunity; }
		}

		public string OptionalKey
		{
			get { return _optionalKey; }
		}

		public string ThreadWaybackKey
		{
			get { return _threadWaybackKey; }
		}

		public string OptionalWaybackKey
		{
			get { return _optionalWaybackKey; }
		}

		public string NicoScriptWaybackKey
		{
			get { return _nicosWaybackKey; }
		}

		/// <summary>
		/// Reads through to the thread without a null check, unlike the plain field getters.
		/// </summary>
		public int ViewCount
		{
			get { return _thread.ViewCount; }
		}

		/// <summary>
		/// Like ViewCount, this needs _thread to be set before it is read.
		/// </summary>
		public int MylistCount
		{
			get { return _thread.MylistCount; }
		}

		public NicoThread Thread
		{
			get { return _thread; }
		}

		public int When
		{
			get { return _when; }
		}

		public int ResFrom
		{
			get { return _resFrom; }
		}

		public NicoThreadType ThreadType
		{
			get { return _threadType; }
		}

		#endregion
	}
}
