/*
 * Fetches the comment threads of one video from its message server and reports them through begin,
 * progress and completed events. SetParam must run first to create the InternalContents record,
 * which RequestWorker and its helpers read and update in place; GetResponse and BeginGetResponse
 * refuse to start without it. RequestWorker fills in a missing thread id or message server through
 * child video and watch info requests and fetches thread and wayback keys when needed. It then
 * builds XML thread packets, posts them, and merges the parsed replies for as long as blocks keep
 * coming back full. The last child download's response is kept as this request's own response.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web;
using System.Diagnostics;
using System.IO;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GetCommentRequest : NicoHttpRequest
	{
		#region Constants

		/// <summary>
		/// Upper limit of thread elements that CreateGetCommentRequest packs into one packet.
		/// </summary>
		protected const int MaxThread = 3;
		/// <summary>
		/// Size of one full block of comments: a sub-thread that returns this many can trigger
		/// another, older fetch, and the requested res_from is never set below its negative.
		/// </summary>
		protected const int MaxComment = 1000;
		protected const int DefaultRequestWaitTime = 250;

		#endregion
		#region Fields

		/// <summary>
		/// Request parameters and accumulated results: created by SetParam, updated in place by
		/// RequestWorker and its helpers, handed to every response built here, and nulled on
		/// Dispose.
		/// </summary>
		protected GetCommentRequest.InternalContents _contents;
		#endregion
		#region Constructors

		public GetCommentRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo)
			: base(initializer, userInfo)
		{
		}

		public GetCommentRequest(NicoHttpRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
		}

		/// <summary>
		/// Guarded by _disposing and done under _syncTask, so contents are not dropped while
		/// OnAsyncCompleted is building a response from them.
		/// </summary>
		public override void Dispose()
		{
			if (!_disposing)
			{
				lock (_syncTask)
				{
					_contents = null;

					base.Dispose();
				}
			}
		}

		#endregion
		#region Events

		public event GetCommentBeginEventHandler GetCommentBegin;
		public event GetCommentProgressEventHandler GetCommentProgress;
		public event GetCommentCompletedEventHandler GetCommentCompleted;

		#endregion
		#region Properties

		public override int TypeId
		{
			get { return (int)NicoRequestType.GetComment; }
		}

		/// <summary>
		/// Static, so a value set here changes the version attribute of every later request built
		/// by any instance.
		/// </summary>
		public static string CommentVersion
		{
			get { return _commentVersion; }
			set { _commentVersion = value; }
		}

		#endregion
		#region Method - Protected

		/// <summary>
		/// The response wraps the same _contents object, so it sees whatever RequestWorker has
		/// filled in so far.
		/// </summary>
		protected override AsyncWebResponse CreateResponse()
		{
			return new GetCommentResponse(this, _response, _contents);
		}

		#endregion
		#region Method - Internal

		/// <summary>
		/// DateTime.MinValue maps to 0, which the later When &gt; 0 checks read as no time point;
		/// any other value is converted to Unix seconds and cast to int.
		/// </summary>
		internal void SetParam(string videoId, string threadId, string optionalId, string nicosId, string server, bool isPremium, bool isCommunity, DateTime when, int resFrom, NicoThreadType threadType)
		{
			int time = (when == DateTime.MinValue) ? 0 : (int)TimeHelper.LocaltimeToUnixtime(when);

			_contents = new GetCommentRequest.InternalContents(videoId, threadId, optionalId, nicosId, server, isPremium, isCommunity, time, resFrom, threadType);
		}

		/// <summary>
		/// SetParam must have run first, otherwise this throws InvalidOperationException;
		/// BeginGetResponse applies the same rule.
		/// </summary>
		internal override AsyncWebResponse GetResponse()
		{
			if (_contents == null)
				throw new InvalidOperationException();

			return base.GetResponse();
		}

		internal override void BeginGetResponse()
		{
			if (_contents == null)
				throw new InvalidOperationException();

			base.BeginGetResponse();
		}

		/// <summary>
		/// A cancelled request has no usable result and throws instead of building a response.
		/// </summary>
		internal GetCommentResponse EndGetResponse()
		{
			if (_cancelled)
				throw new InvalidOperationException();

			return new GetCommentResponse(this, _response, _contents);
		}

		#endregion
		#region Method - Protected

		/// <summary>
		/// 本体の async 処理実装メソッドです。
		/// rethrow できるように invoker を使用しない別メソッド内部で処理を行います。
		/// </summary>
		protected override void RequestWorker()
		{
			// Every failure, including cancellation raised by RaiseExceptionIfCancelled, is
			// rethrown wrapped in a GetCommentException.
			try
			{
				RaiseExceptionIfCancelled();

				// A missing thread id or message server means the video info must be looked up. If
				// that lookup reports an error code, the watch info is read to reset ThreadId, and
				// the video info is queried again with it.
				if (_contents.ThreadId == "" || _contents.MessageServer == "")
				{
					GetVideoInfo();

					// 成人指定・地域・期限 が要因の場合は再取得
					if (_contents.ErrorCode != "")
					{
						GetWatchInfo();
						GetVideoInfo();
					}
				}
				
				// Community videos need the attribute string from GetThreadKey, which
				// CreateGetCommentRequest appends to the optional thread element.
				if (_contents.IsCommunity)
				{
					_contents.OptionalKey = GetThreadKey(_contents.ThreadId);
				}
				
				// ジャストタイム/時間指定検索 (プレミアム会員の時のみ)
				if ((_contents.IsPremium && (_contents.When > 0 || _contents.ResFrom < -MaxComment)))
				{
					// Wayback keys are fetched only for premium users who asked for a time point
					// or for more than one block back (ResFrom below -1000, e.g. -3000). An
					// already known thread key is reused.
					if (_contents.ThreadWaybackKey == "")
					{
						_contents.ThreadWaybackKey = GetWaybackKey(_contents.ThreadId);
					}
					if (_contents.OptionalId != "")
					{
						_contents.OptionalWaybackKey = GetWaybackKey(_contents.OptionalId);
					}
					if (_contents.NicoScriptId != "")
					{
						_contents.NicoScriptWaybackKey = GetWaybackKey(_contents.NicoScriptId);
					}
				}

				// The begin event sees the contents before any comment has been fetched.
				if (GetCommentBegin != null)
				{
					GetCommentResponse response = new GetCommentResponse(this, _response, _contents);
					GetCommentBeginEventArgs args = new GetCommentBeginEventArgs(response, _contents);

					BeginInvoke(_invoker, GetCommentBegin, this, args);
				}

				// コメントを取得します。
				NicoThread tmpThread = null;
				// resFrom climbs toward zero as blocks arrive. Example with ResFrom -3000: the
				// first call asks for res_from -1000 (clamped) and gets 1000 comments, so resFrom
				// becomes -2000. The next call asks for the block before the oldest comment held,
				// Merge reports 1000, and resFrom becomes -1000, then 0, which ends the loop.
				int resFrom = _contents.ResFrom;

				do
				{
					tmpThread = GetComment(tmpThread, resFrom);

					// The first block becomes the result thread, and resFrom advances by its
					// largest sub-thread count. Later blocks are merged in and advance resFrom by
					// the count Merge returns.
					if (_contents.Thread == null)
					{
						_contents.Thread = tmpThread;

						int n = Math.Max(tmpThread.CommentCount, tmpThread.ForkCount);
						n = Math.Max(n, tmpThread.OptionalCount);
						n = Math.Max(n, tmpThread.NicoScriptCount);

						resFrom += n;
					}
					else
					{
						resFrom += _contents.Thread.Merge(tmpThread, ThreadMargeOptions.SameThread);
					}

					// Progress fires after each block with the contents accumulated so far.
					if (GetCommentProgress != null)
					{
						GetCommentResponse response = new GetCommentResponse(this, _response, _contents);
						GetCommentProgressEventArgs args = new GetCommentProgressEventArgs(response, _contents);

						ProgressInvoke(_invoker, GetCommentProgress, this, args);
					}
				}
				// Another round is made only when the latest block filled at least one sub-thread,
				// the request is not cancelled, a thread wayback key exists and resFrom is still
				// negative. Without a wayback key, a single block is fetched.
				while ((tmpThread.ForkCount >= MaxComment
					 || tmpThread.CommentCount >= MaxComment
					 || tmpThread.OptionalCount >= MaxComment
					 || tmpThread.NicoScriptCount >= MaxComment) 
					   && !_cancelled && (_contents.ThreadWaybackKey != "" && resFrom < 0));
			}
			catch (Exception ex)
			{
				throw new GetCommentException(ex);
			}
		}

		/// <summary>
		/// Copies thread ids, message server, membership, community flag and error state from a
		/// child video info request into the contents. The child is disposed when done.
		/// </summary>
		protected void GetVideoInfo()
		{
			using(VideoInfoRequest request = OpenChildRequest<VideoInfoRequest>(this, true))
			{
				request.SetParam(_contents.VideoId, _contents.ThreadId);

				VideoInfoResponse response = request.GetResponse() as VideoInfoResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.AccessTime = response.Contents.ApiAccessTime;
				_contents.Deleted = response.Contents.Deleted;
				_contents.ErrorCode = response.Contents.ErrorCode;
				_contents.ThreadId = response.Contents.ThreadId;
				_contents.OptionalId = response.Contents.OptionalId;
				_contents.NicoScriptId = response.Contents.NicoScriptId;
				_contents.MessageServer = response.Contents.MessageServer;
				_contents.IsPremium = response.Contents.IsPremium;
				_contents.IsCommunity = response.Contents.IsCommunityVideo;
			}
		}

		/// <summary>
		/// Used only to recover after a video info error. The returned thread id is kept only when
		/// it differs from the video id; otherwise ThreadId is reset to empty, so the following
		/// GetVideoInfo call passes an empty thread id.
		/// </summary>
		protected void GetWatchInfo()
		{
			using(WatchInfoRequest request = OpenChildRequest<WatchInfoRequest>(this, true))
			{
				request.SetParam(_contents.VideoId);

				WatchInfoResponse response = request.GetResponse() as WatchInfoResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.AccessTime = response.Contents.ApiAccessTime;
				_contents.Deleted = response.Contents.Deleted;
				_contents.ThreadId = response.Contents.VideoId != response.Contents.ThreadId ? response.Contents.ThreadId : "";
			}
		}

		/// <summary>
		/// Downloads a URL-encoded key list for the thread and turns it into an XML attribute
		/// string. For example, a reply of a=1&amp;b=2 yields a="1" b="2", each preceded by a
		/// space, with values attribute-encoded.
		/// </summary>
		protected string GetThreadKey(string threadId)
		{
			using(HttpDownloadTextRequest request = OpenChildRequest<HttpDownloadTextRequest>(this, false))
			{
				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add("thread", threadId);

				string url = _userInfo.Url.GetThreadKey + "?" + HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder);
				request.SetParam(url, _userInfo.Url.GetThreadKeyReferer, "");

				HttpDownloadTextResponse result = request.GetResponse() as HttpDownloadTextResponse;
				RaiseExceptionIfImpracticality(result);
				
				string optional = "";

				foreach (KeyValuePair<string, string> kvp in HttpHelper.ParseUrlValues(result.Contents.Text, _sessionInfo.Http.ParamEncoder))
				{
					optional += string.Format(" {0}=\"{1}\"", kvp.Key, HttpUtility.HtmlAttributeEncode(kvp.Value));
				}

				// An empty reply yields no attributes and is treated as an invalid session.
				if (optional == "")
					throw new InvalidSessionException();

				return optional;
			}
		}

		/// <summary>
		/// The reply text has its waybackkey= label removed, and the rest is returned as the key;
		/// an empty remainder is treated as an invalid session.
		/// </summary>
		protected string GetWaybackKey(string threadId)
		{
			using (HttpDownloadTextRequest request = OpenChildRequest<HttpDownloadTextRequest>(this, false))
			{
				Dictionary<string, string> param = new Dictionary<string, string>();
				param.Add("thread", threadId);

				string url = _userInfo.Url.GetWaybackKey + "?" + HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder);
				request.SetParam(url, _userInfo.Url.GetWaybackKeyReferer, "");

				HttpDownloadTextResponse result = request.GetResponse() as HttpDownloadTextResponse;
				RaiseExceptionIfImpracticality(result);

				string waybackkey = result.Contents.Text.Replace("waybackkey=", "");

				if (waybackkey == "")
					throw new InvalidSessionException();

				return waybackkey;
			}
		}

		/// <summary>
		/// Sends each packet from CreateGetCommentRequest through the same child request and
		/// combines the parsed replies into one NicoThread. It returns null if no packet was built.
		/// </summary>
		protected NicoThread GetComment(NicoThread thread, int resFrom)
		{
			using(HttpDownloadStreamRequest request = OpenChildRequest<HttpDownloadStreamRequest>(this, true))
			{
				NicoThread tmpThread = null;

				// The requested offset is one below resFrom but clamped at -1000. For example,
				// resFrom -3000 asks for -1000, and resFrom -200 asks for -201.
				var list = CreateGetCommentRequest(thread, Math.Max(resFrom - 1, -MaxComment));

				foreach (string send in list)
				{
					using(MemoryStream ms = new MemoryStream())
					{
						request.SetParam(_contents.MessageServer, _userInfo.Url.GetCommentReferer, send, ms, 0, -1);
						// DownloadStreamCompleted stores the child's response as this request's
						// _response.
						request.DownloadStreamCompleted += new WebServiceClient.Net.HttpDownloadStreamCompletedEventHandler(DownloadStreamCompleted);

						var result = request.GetResponse() as HttpDownloadStreamResponse;
						RaiseExceptionIfImpracticality(result);

						// Rewinds the buffer the download wrote into, so NicoThread parses from
						// its start.
						ms.Position = 0;

						// The first packet's reply creates the thread; each later reply, such as
						// the separate script packet, is merged into it.
						if (tmpThread == null)
							tmpThread = new NicoThread(ms, _contents.ThreadId, _contents.OptionalId, _contents.NicoScriptId);
						else
							tmpThread.Merge(new NicoThread(ms, _contents.ThreadId, _contents.OptionalId, _contents.NicoScriptId), ThreadMargeOptions.SameThread);
					}
				}

				return tmpThread;
			}
		}

		/// <summary>
		/// Builds the POST bodies, one packet string per entry. On the first call (thread null),
		/// elements follow ThreadType and the requested time point. On later calls, only
		/// sub-threads that came back with exactly 1000 comments get an element, with when set to
		/// that sub-thread's oldest comment date.
		/// </summary>
		protected List<string> CreateGetCommentRequest(NicoThread thread, int resFrom)
		{
			List<string> xml = new List<string>();

			string when = "", opsId = "", opsKey = "", nicInstant = "";

			// The main and fork elements use the optional id and its wayback key when an optional
			// id exists; otherwise they use the thread id and its key.
			if (_contents.OptionalId == "")
			{
				opsId = _contents.ThreadId;
				opsKey = _contents.ThreadWaybackKey;
			}
			else
			{
				opsId = _contents.OptionalId;
				opsKey = _contents.OptionalWaybackKey;
			}

			if (thread == null)
			{
				if (_contents.IsPremium && _contents.When > 0)
				{
					// 投稿日の逆算に使うコメント
					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""999999999"" user_id=""{2}""/>", opsId, _commentVersion, _userInfo.UserId));
				}
				if ((_contents.ThreadType & NicoThreadType.Comment) == NicoThreadType.Comment)
				{
					// waybackkey and when are added only for a premium time-point request with a
					// known key; otherwise no time attributes are sent.
					when = (_contents.IsPremium && _contents.When > 0) && opsKey != "" ? $@" waybackkey=""{opsKey}"" when=""{_contents.When}""" : "";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}""/>", opsId, _commentVersion, resFrom, when, _userInfo.UserId));
				}
				if ((_contents.ThreadType & NicoThreadType.Fork) == NicoThreadType.Fork)
				{
					when = (_contents.IsPremium && _contents.When > 0) && opsKey != "" ? $@" waybackkey=""{opsKey}"" when=""{_contents.When}""" : "";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} fork=""1"" click_revision=""-1""/>", opsId, _commentVersion, resFrom, when));
				}
				// The optional element is sent under the main thread id with the OptionalKey
				// attributes appended, and only when an optional id is known.
				if ((_contents.ThreadType & NicoThreadType.Optional) == NicoThreadType.Optional && _contents.OptionalId != "")
				{
					when = (_contents.IsPremium && _contents.When > 0) && _contents.ThreadWaybackKey != "" ? $@" waybackkey=""{ _contents.ThreadWaybackKey}"" when=""{_contents.When}""" : "";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}"" click_revision=""-1""{5}/>", _contents.ThreadId, _commentVersion, resFrom, when, _userInfo.UserId, _contents.OptionalKey));
				}
				if ((_contents.ThreadType & NicoThreadType.NicoScript) == NicoThreadType.NicoScript && _contents.NicoScriptId != "")
				{
					when = (_contents.IsPremium && _contents.When > 0) && _contents.NicoScriptWaybackKey != "" ? $@" waybackkey=""{_contents.NicoScriptWaybackKey}"" when=""{_contents.When}""" : "";

					// The script element is held apart in nicInstant rather than added to xml.
					nicInstant = string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}"" click_revision=""-1""/>", _contents.NicoScriptId, _commentVersion, resFrom, when, _userInfo.UserId);
				}
			}
			else
			{
				if (thread.VideoId == "")
				{
					// 投稿日の逆算に使うコメント
					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""999999999"" user_id=""{2}""/>", opsId, _commentVersion, _userInfo.UserId));
				}

				// 1000 行ずつ取得します
				if ((_contents.ThreadType & NicoThreadType.Comment) == NicoThreadType.Comment && thread.CommentCount == MaxComment)
				{
					// The oldest held comment's date, in Unix seconds, anchors the next comment
					// block.
					when = $@" waybackkey=""{opsKey}"" when=""{TimeHelper.LocaltimeToUnixtime(thread.CommentThread.Comments.FirstComment.Date)}""";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}""/>", opsId, _commentVersion, resFrom, when, _userInfo.UserId));
				}
				if ((_contents.ThreadType & NicoThreadType.Fork) == NicoThreadType.Fork && thread.ForkCount == MaxComment)
				{
					when = $@" waybackkey=""{opsKey}"" when=""{TimeHelper.LocaltimeToUnixtime(thread.ForkThread.Comments.FirstComment.Date)}""";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} fork=""1"" click_revision=""-1""/>", opsId, _commentVersion, resFrom, when));
				}
				if ((_contents.ThreadType & NicoThreadType.Optional) == NicoThreadType.Optional && thread.OptionalCount == MaxComment)
				{
					when = $@" waybackkey=""{_contents.ThreadWaybackKey}"" when=""{TimeHelper.LocaltimeToUnixtime(thread.OptionalThread.Comments.FirstComment.Date)}""";

					xml.Add(string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}"" click_revision=""-1""{5}/>", _contents.ThreadId, _commentVersion, resFrom, when, _userInfo.UserId, _contents.OptionalKey));
				}
				if ((_contents.ThreadType & NicoThreadType.NicoScript) == NicoThreadType.NicoScript && thread.NicoScriptCount == MaxComment)
				{
					when = $@" waybackkey=""{ _contents.NicoScriptWaybackKey}"" when=""{TimeHelper.LocaltimeToUnixtime(thread.ScriptThread.Comments.FirstComment.Date)}""";

					nicInstant = string.Format(@"<thread thread=""{0}"" version=""{1}"" res_from=""{2}""{3} user_id=""{4}"" click_revision=""-1""/>", _contents.NicoScriptId, _commentVersion, resFrom, when, _userInfo.UserId);
				}
			}
			// リクエストを 3 つまで 1 ブロックに詰める
			List<string> requests = new List<string>();

			// A new packet starts whenever i / 3 reaches the packet count, and the previous packet
			// is closed first. For example, five elements give two packets: elements 0 to 2 in the
			// first and elements 3 to 4 in the second.
			for (int i = 0; i < xml.Count; i++)
			{
				if (i / MaxThread >= requests.Count)
				{
					if (requests.Count > 0)
					{
						requests[requests.Count - 1] += @"</packet>";

					}

					requests.Add(@"<packet>" + xml[i]);
				}
				else
				{
					requests[i / MaxThread] += xml[i];
				}
			}

			// Closes the last packet; with no elements, the list stays empty.
			if (requests.Count > 0)
				requests[requests.Count - 1] += @"</packet>";

			// Appended after the packed groups as its own packet.
			if (nicInstant != "")
				requests.Add(@"<packet>" + nicInstant + "</packet>"); // ニコスクリプト用リクエスト(個別で送る必要がある)
			
			return requests;
		}

		/// <summary>
		/// Runs for each packet's download, so after GetComment the field holds the last reply's
		/// response.
		/// </summary>
		private void DownloadStreamCompleted(AsyncWebRequest sender, HttpDownloadStreamCompletedEventArgs e)
		{
			_response = e.Response.InternalResponse;
		}

		#endregion
		#region Method - Event Handler Call

		/// <summary>
		/// For this request's own completion, under _syncTask, the response captured from the last
		/// child download replaces the one passed in. The completed event is raised with a fresh
		/// GetCommentResponse, then its handlers are cleared so it cannot fire twice. Child
		/// completions pass straight to the base.
		/// </summary>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			// 自分が非同期リクエスト時にイベントを発行します
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();

					response = _response;
					args = new GetCommentCompletedEventArgs(new GetCommentResponse(this, response, _contents), _contents);

					base.OnAsyncCompleted(request, response, args);

					CompletedInvoke(_invoker, GetCommentCompleted, this, args as GetCommentCompletedEventArgs);

					GetCommentCompleted = null;
				}
			}
			else
			{
				base.OnAsyncCompleted(request, response, args);
			}
		}

		/// <summary>
		/// Runs the handler on the invoker's thread through a blocking Invoke when InvokeRequired,
		/// otherwise directly on the calling thread. ProgressInvoke and CompletedInvoke follow the
		/// same pattern.
		/// </summary>
		protected static void BeginInvoke(ISynchronizeInvoke invoker, GetCommentBeginEventHandler callback, NicoHttpRequest sender, GetCommentBeginEventArgs args)
		{
			if (callback != null)
			{
				if (invoker != null && invoker.InvokeRequired)
				{
					invoker.Invoke((InvokeDelegate)delegate { callback(sender, args); }, null);
				}
				else
				{
					callback(sender, args);
				}
			}
		}

		protected static void ProgressInvoke(ISynchronizeInvoke invoker, GetCommentProgressEventHandler callback, NicoHttpRequest sender, GetCommentProgressEventArgs args)
		{
			if (callback != null)
			{
				if (invoker != null && invoker.InvokeRequired)
				{
					invoker.Invoke((InvokeDelegate)delegate { callback(sender, args); }, null);
				}
				else
				{
					callback(sender, args);
				}
			}
		}

		protected static void CompletedInvoke(ISynchronizeInvoke invoker, GetCommentCompletedEventHandler callback, NicoHttpRequest sender, GetCommentCompletedEventArgs args)
		{
			if (callback != null)
			{
				if (invoker != null && invoker.InvokeRequired)
				{
					invoker.Invoke((InvokeDelegate)delegate { callback(sender, args); }, null);
				}
				else
				{
					callback(sender, args);
				}
			}
		}

		#endregion


		/// <summary>
		/// Default version attribute for every thread element, shared by all instances through
		/// CommentVersion.
		/// </summary>
		protected static string _commentVersion = @"20061206";
		#region Nested Type

		/// <summary>
		/// Mutable contents record. The constructor turns null strings into empty ones, which the
		/// empty-string checks in RequestWorker and CreateGetCommentRequest rely on. The new
		/// properties add setters so the request can store looked-up ids, keys and the merged
		/// thread.
		/// </summary>
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : GetCommentContents
		{
			public InternalContents(string videoId, string threadId, string optionalId, string nicosId, string messageServer, bool isPremium, bool isCommunity, int when, int resFrom, NicoThreadType threadType)
			{
				_videoId = (videoId ?? "");
				_threadId = (threadId ?? "");
				_optionalId = (optionalId ?? "");
				_nicosId = (nicosId ?? "");
				_messageServer = (messageServer ?? "");
				_isPremium = isPremium;
				_isCommunity = isCommunity;
				_resFrom = resFrom;
				_when = when;
				_threadType = threadType;
			}

			new public DateTime AccessTime
			{
				get { return _accessTime; }
				set { _accessTime = value; }
			}

			new public string ErrorCode
			{
				get { return _errorCode; }
				set { _errorCode = value; }
			}

			new public NicoDeletedStatus Deleted
			{
				get { return _deleted; }
				set { _deleted = value; }
			}

			new public string ThreadId
			{
				get { return _threadId; }
				set { _threadId = value; }
			}

			new public string OptionalId
			{
				get { return _optionalId; }
				set { _optionalId = value; }
			}

			new public string NicoScriptId
			{
				get { return _nicosId; }
				set { _nicosId = value; }
			}

			new public bool IsPremium
			{
				get { return _isPremium; }
				set { _isPremium = value; }
			}

			new public bool IsCommunity
			{
				get { return _isCommunity; }
				set { _isCommunity = value; }
			}

			new public string MessageServer
			{
				get { return _messageServer; }
				set { _messageServer = value; }
			}

			new public string OptionalKey
			{
				get { return _optionalKey; }
				set { _optionalKey = value; }
			}

			new public string ThreadWaybackKey
			{
				get { return _threadWaybackKey; }
				set { _threadWaybackKey = value; }
			}

			new public string OptionalWaybackKey
			{
				get { return _optionalWaybackKey; }
				set { _optionalWaybackKey = value; }
			}

			new public string NicoScriptWaybackKey
			{
				get { return _nicosWaybackKey; }
				set { _nicosWaybackKey = value; }
			}

			new public NicoThread Thread
			{
				get { return _thread; }
				set { _thread = value; }
			}
		}

		#endregion
	}
}
