/*
 * Posts one comment to a video's message server and reports the outcome through
 * PostCommentCompleted. SetParam must be called first, or GetResponse and BeginGetResponse throw.
 * RequestWorker runs the steps in order: look up video info when the thread or server is missing,
 * reject anonymous posts to community videos, load the comment thread for its ticket and highest
 * number, fetch a post key, send a chat XML element, and parse the chat_result reply. The steps
 * share state only through _contents. That object is handed to the response and event args, and
 * PostResultXml maps the reply packet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(IAsyncHttpRequest)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PostCommentRequest : NicoHttpRequest
	{
		/// <summary>
		/// SetParam creates this; the child requests fill it in; it is passed on to responses. It
		/// is null before SetParam and after Dispose.
		/// </summary>
		protected InternalContents _contents;

		public PostCommentRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo)
		{
		}

		public PostCommentRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted)
		{
		}

		public override void Dispose()
		{
			// Takes _syncTask, the same lock that OnAsyncCompleted holds. This way the contents
			// are not cleared while completion is building its response.
			if( !_disposing ) lock( _syncTask ) {
				_contents = null;
				base.Dispose();
			}
		}

		public event PostCommentCompletedEventHandler PostCommentCompleted;

		public override int TypeId { get { return (int)NicoRequestType.PostComment; } }

		internal void SetParam(string videoId, bool isCommunity, string threadId, string server, int position, bool anonymous, string command, string comment)
		{
			// Index 4 is the position parameter, counting from 0: videoId, isCommunity, threadId,
			// server, position. Zero or a negative position is rejected.
			if( position <= 0 ) throw new ArgumentSmallOfSizeException(new StackFrame().GetMethod().GetParameters()[4].Name);

			// Each call replaces any earlier contents.
			_contents = new InternalContents(videoId, isCommunity, threadId, server, position, anonymous, command, comment);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new PostCommentResponse(this, _response, _contents);
		}

		internal override AsyncWebResponse GetResponse()
		{
			if( _contents == null ) throw new InvalidOperationException();
			return base.GetResponse();
		}

		internal override void BeginGetResponse()
		{
			if( _contents == null ) throw new InvalidOperationException();
			base.BeginGetResponse();
		}

		/// <summary>
		/// Builds a new response from the current _response and _contents; a cancelled request
		/// throws.
		/// </summary>
		internal PostCommentResponse EndGetResponse()
		{
			if( _cancelled ) throw new InvalidOperationException();
			return new PostCommentResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			try {
				RaiseExceptionIfCancelled();

				// InternalContents turns null into "". A null thread id or server therefore also
				// triggers the lookup.
				if( _contents.ThreadId == "" || _contents.MessageServer == "" ) {
					GetVideoInfo();
				}
				// IsCommunity may have just been refreshed by GetVideoInfo, so this check has to
				// come after the lookup.
				if( _contents.Anonymous && _contents.IsCommunity ) {
					throw new AnonymousPostException();
				}
				// GetComment needs ThreadId and MessageServer and sets Ticket and Comments. Both
				// must be ready before the post key and the chat XML are built.
				GetComment();
				GetPostKey();

				string post = CreatePostCommentRequest();

				HttpGetResponse(_contents.MessageServer, _userInfo.Url.PostCommentReferer, post, 0L, 0L);
				PostCommentResult(GetResponseText().ToString());
			} catch( Exception ex ) {
				throw new PostCommentException(ex);
			}
			// Sits outside the try, so a nonzero server status is thrown unwrapped with the
			// default message; status 0 means success.
			if( _contents.Status != 0 ) {
				throw new PostCommentException();
			}
		}

		/// <summary>
		/// Besides the thread and server, this step also updates the session's UserId and premium
		/// flag, which CreatePostCommentRequest later writes into the chat element.
		/// </summary>
		protected void GetVideoInfo()
		{
			using( VideoInfoRequest request = OpenChildRequest<VideoInfoRequest>(this, true) ) {
				request.SetParam(_contents.VideoId, _contents.ThreadId);
				VideoInfoResponse response = request.GetResponse() as VideoInfoResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.ThreadId = response.Contents.ThreadId;
				_contents.MessageServer = response.Contents.MessageServer;
				_contents.IsCommunity = response.Contents.IsCommunityVideo;
				_userInfo.UserId = response.Contents.UserId;
				_userInfo.IsPremiun = response.Contents.IsPremium;
			}
		}

		protected void GetComment()
		{
			// Loads the comment thread. The reply supplies the thread key, the ticket and the
			// highest existing comment number.
			using( GetCommentRequest request = OpenChildRequest<GetCommentRequest>(this, true) ) {
				request.SetParam(
					_contents.VideoId, _contents.ThreadId, "", "", _contents.MessageServer,
					false, _contents.IsCommunity, DateTime.MinValue, -1, NicoThreadType.Comment);
				GetCommentResponse response = request.GetResponse() as GetCommentResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.ThreadKey = response.Contents.OptionalKey;
				NicoThreadEntry thread = response.Contents.Thread.CommentThread;
				_contents.Ticket = thread.Ticket;
				_contents.Comments = thread.Comments.MaxNo;
			}
		}

		protected void GetPostKey()
		{
			using( HttpDownloadTextRequest request = OpenChildRequest<HttpDownloadTextRequest>(this, false) ) {
				request.SetParam(CreateGetPostKeyRequest(), _userInfo.Url.GetPostKeyReferer, "");
				HttpDownloadTextResponse response = request.GetResponse() as HttpDownloadTextResponse;
				RaiseExceptionIfImpracticality(response);

				// PostKey is still "" here, so Replace just removes the prefix: "postkey=abc"
				// becomes "abc". An empty reply, or one that is only "postkey=", leaves nothing
				// and is treated as an invalid session.
				_contents.PostKey = response.Contents.Text.Replace("postkey=", _contents.PostKey);
				if( _contents.PostKey.Length == 0 ) {
					throw new InvalidSessionException();
				}
			}
		}

		protected string CreateGetPostKeyRequest()
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("thread", _contents.ThreadId);
			parameters.Add("block_no", _contents.BlockNo);

			// Builds the post-key URL, the base address plus "?" plus thread and block_no encoded
			// with the session's parameter encoder.
			return _userInfo.Url.GetPostKey + "?" + HttpHelper.CreateUrlValues(parameters, _sessionInfo.Http.ParamEncoder);
		}

		protected string CreatePostCommentRequest()
		{
			string xmlFormat = @"<chat premium=""{0}"" postkey=""{1}"" user_id=""{2}"" ticket=""{3}"" mail=""{4}"" vpos=""{5}"" thread=""{6}"">{7}</chat>";
			string premium = _userInfo.IsPremiun ? "1" : "0";
			// Anonymous posts append " 184" to the command. A null command still yields " 184",
			// and in the other case EscapeXml turns null into "".
			string mail = _contents.Anonymous ? _contents.Command + " 184" : _contents.Command;
			// Integer division by 10, for example a position of 12345 gives vpos "1234".
			string vpos = (_contents.Position / 10).ToString();

			// Text values go through EscapeXml; premium and vpos are digit strings built above.
			return string.Format(xmlFormat, premium, EscapeXml(_contents.PostKey), _userInfo.UserId, EscapeXml(_contents.Ticket),
				EscapeXml(mail), vpos, EscapeXml(_contents.ThreadId), EscapeXml(_contents.Comment));
		}

		private static string EscapeXml(string value)
		{
			// Turns null into "" and escapes the five XML special characters, so a comment
			// containing < or & cannot break the chat element.
			return System.Security.SecurityElement.Escape(value ?? "");
		}

		protected void PostCommentResult(string xml)
		{
			// The reply's number replaces Comments only on status 0; any other status is left for
			// RequestWorker to throw.
			PostResultXml result = PostResultXml.XmlDeserialize(xml);

			_contents.Status = result.Result.Status;
			if( _contents.Status == 0 ) {
				_contents.Comments = result.Result.No;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		protected override void OnAsyncCompleted(AsyncWebRequest request, System.Net.WebResponse response, EventArgs args)
		{
			// Completions of child requests are forwarded to the base class unchanged. Only this
			// request's own completion builds the comment-specific event args.
			if( request == this ) {
				lock( _syncTask ) {
					CloseResponse();

					args = new PostCommentCompletedEventArgs(new PostCommentResponse(this, _response, _contents), _contents);

					base.OnAsyncCompleted(this, _response, args);

					CompletedInvoke(_invoker, PostCommentCompleted, this, args as PostCommentCompletedEventArgs);
					// Handlers are dropped after one raise, so each subscriber is called once per
					// request.
					PostCommentCompleted = null;
				}
			} else {
				base.OnAsyncCompleted(request, response, args);
			}
		}

		protected static void CompletedInvoke(ISynchronizeInvoke invoker, PostCommentCompletedEventHandler callback, NicoHttpRequest sender,
			PostCommentCompletedEventArgs args)
		{
			if( callback != null ) {
				// When the invoker belongs to another thread, Invoke runs the callback on that
				// thread and waits; otherwise the callback runs directly.
				if( invoker != null && invoker.InvokeRequired ) {
					invoker.Invoke(new InvokeDelegate(delegate { callback(sender, args); }), null);
				} else {
					callback(sender, args);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : PostCommentContents
		{
			/// <summary>
			/// Every string except command is stored as "" when null. Ticket and post key start
			/// empty and are filled by the child requests.
			/// </summary>
			public InternalContents(string videoId, bool isCommunity, string threadId, string server, int position, bool anonymous, string command, string comment)
			{
				_videoId = videoId ?? "";
				_isCommunity = isCommunity;
				_threadId = threadId ?? "";
				_messageServer = server ?? "";
				_position = position;
				_anonymous = anonymous;
				_command = command;
				_comment = comment ?? "";

				_ticket = "";
				_postKey = "";
			}

			/// <summary>
			/// These hide the base members of the same name with writable versions, so the request
			/// steps can update shared state.
			/// </summary>
			public new bool IsCommunity { get { return _isCommunity; } set { _isCommunity = value; } }
			public new string ThreadId { get { return _threadId; } set { _threadId = value; } }
			public new string ThreadKey { get { return _threadKey; } set { _threadKey = value; } }
			public new string MessageServer { get { return _messageServer; } set { _messageServer = value; } }
			public new int Comments { get { return _comments; } set { _comments = value; } }
			public new string PostKey { get { return _postKey; } set { _postKey = value; } }
			public new string Ticket { get { return _ticket; } set { _ticket = value; } }
			public new int Position { get { return _position; } set { _position = value; } }
			public new bool Anonymous { get { return _anonymous; } set { _anonymous = value; } }
			public new string Command { get { return _command; } set { _command = value; } }
			public new string Comment { get { return _comment; } set { _comment = value; } }
			public new int Status { get { return _status; } set { _status = value; } }
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]	[ComVisible(false)]
	[XmlType("PostResultXml")]	[Serializable]	[DebuggerDisplay("Status = {Result.Status}")]
	public class PostResultXml
	{
		/// <summary>
		/// Maps the chat_result element; XmlAnyElement collects any other child elements instead of
		/// failing.
		/// </summary>
		[XmlElement("chat_result", typeof(ResultXml), IsNullable = false)]
		public ResultXml Result;

		[XmlAnyElement]
		public System.Xml.XmlElement[] Any;

		public static PostResultXml XmlDeserialize(string source)
		{
			// The reply's root element is named packet.
			return SerializeHelper.XmlDeserialize<PostResultXml>(source, new XmlRootAttribute("packet"));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]	[ComVisible(false)]
		[Serializable]	[DebuggerDisplay("Status = {Status}")]
		public class ResultXml
		{
			/// <summary>
			/// The number assigned to the new comment; PostCommentResult reads it only when Status
			/// is 0.
			/// </summary>
			[XmlAttribute("no")]
			public int No;

			[XmlAttribute("status")]
			public int Status;

			[XmlAnyElement]
			public System.Xml.XmlElement[] Any;

			[XmlAttribute("thread")]
			public string Thread = "";
		}
	}
}
