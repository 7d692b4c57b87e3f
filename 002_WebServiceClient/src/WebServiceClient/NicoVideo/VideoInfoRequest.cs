using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画情報 API (getflv) から、スレッド ID・メッセージ サーバー・動画ファイルの URL などを取得する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class VideoInfoRequest : NicoHttpRequest
	{
		protected VideoInfoContents _contents;
		private VideoInfoCompletedEventHandler _videoInfoCompleted;

		public VideoInfoRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public VideoInfoRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event VideoInfoCompletedEventHandler VideoInfoCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _videoInfoCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _videoInfoCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.VideoInfo; }
		}

		/// <param name="videoId">動画 ID</param>
		/// <param name="threadId">動画 ID の代わりに問い合わせるスレッド ID (コミュニティ動画など)。空なら動画 ID</param>
		internal void SetParam(string videoId, string threadId)
		{
			_contents = new VideoInfoContents(videoId ?? "");
			_threadId = threadId ?? "";
		}

		private string _threadId;

		protected override AsyncWebResponse CreateResponse()
		{
			return new VideoInfoResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				string id = _threadId != "" ? _threadId : _contents.VideoId;
				HttpGetResponse(string.Format(_userInfo.Url.VideoInfo, id), _userInfo.Url.NicoPlayer);
				_contents.Parse(GetResponseText(), _userInfo.LoggedIn);
				if (_contents.Closed)
					throw new InvalidSessionException();
			}
			catch (Exception ex)
			{
				throw new VideoInfoException(ex);
			}
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new VideoInfoCompletedEventArgs(new VideoInfoResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_videoInfoCompleted, e);
					_videoInfoCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}
	}

	/// <summary>
	/// 動画情報 API (getflv) の応答の内容です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IVideoInfoContents))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("VideoId = {VideoId}, ErrorCode = {ErrorCode}")]
	public class VideoInfoContents : IVideoInfoContents
	{
		private Dictionary<string, string> _values = new Dictionary<string, string>();
		protected string _rawData = "";
		protected string _videoId;
		protected DateTime _apiAccessTime;
		protected bool _loggedIn;
		protected NicoReplaces _replace;

		public VideoInfoContents(string videoId)
		{
			_videoId = videoId;
			_replace = new NicoReplaces("");
		}

		private string Value(string key)
		{
			string value;
			return _values.TryGetValue(key, out value) ? value : "";
		}

		/// <summary>
		/// 応答 (URL エンコードされた key=value の組) を読み取ります。
		/// </summary>
		internal void Parse(string rawData, bool loggedIn)
		{
			_rawData = rawData;
			_values = HttpHelper.ParseUrlValues(rawData.Trim());
			_loggedIn = loggedIn;
			long time;
			_apiAccessTime = long.TryParse(Value("time"), out time) ? TimeHelper.UnixtimeToLocaltime(time, true) : DateTime.Now;
			_replace = new NicoReplaces(Value("ng_up"));
		}

		/// <summary> ログインしていないため情報が得られなかったかどうか </summary>
		internal bool Closed
		{
			get { return Value("closed") == "1"; }
		}

		public string RawData { get { return _rawData; } }
		public DateTime ApiAccessTime { get { return _apiAccessTime; } }
		public string ErrorCode { get { return Value("error"); } }
		public NicoDeletedStatus Deleted
		{
			get
			{
				int deleted;
				return int.TryParse(Value("deleted"), out deleted) ? (NicoDeletedStatus)deleted : NicoDeletedStatus.None;
			}
		}
		public bool LoggedIn { get { return _loggedIn; } }
		public string UserId { get { return Value("user_id"); } }
		public string Nickname { get { return Value("nickname"); } }
		public string VideoId { get { return _videoId; } }
		public string ThreadId { get { return Value("thread_id"); } }
		public string OptionalId { get { return Value("optional_thread_id"); } }
		public string NicoScriptId { get { return Value("nicos_thread_id"); } }
		public int Length
		{
			get
			{
				int length;
				return int.TryParse(Value("l"), out length) ? length : 0;
			}
		}
		/// <summary> エコノミー モード (低画質の動画ファイル) かどうか </summary>
		public bool IsEconomy { get { return FileUrl.EndsWith("low"); } }
		public bool IsPremium { get { return Value("is_premium") == "1"; } }
		public bool IsCommunityVideo { get { return Value("needs_key") == "1"; } }
		public string FileUrl { get { return Value("url"); } }
		public string ReportUrl { get { return Value("link"); } }
		public string MessageServer { get { return Value("ms"); } }
		public NicoReplaces Replace { get { return _replace; } }
		public string NgRv { get { return Value("ng_rv"); } }
		public string hms { get { return Value("hms"); } }
		public string hmsp { get { return Value("hmsp"); } }
		public string hmst { get { return Value("hmst"); } }
		public string hmstk { get { return Value("hmstk"); } }
	}
}
