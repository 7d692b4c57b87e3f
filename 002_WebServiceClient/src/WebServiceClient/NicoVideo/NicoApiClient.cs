using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画の API クライアントです。<see cref="Instance"/> から使います。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(INicoApiClientEvent))]
	public partial class NicoApiClient : WebClientBase
	{
		private static readonly object _syncInstance = new object();
		private static NicoApiClient _instance;
		private readonly NicoSessionInfo _userInfo;

		private NicoApiClient()
			: base((int)NicoRequestType.GetProbability)
		{
			_userInfo = new NicoSessionInfo(SessionInfo);
		}

		/// <summary>
		/// クライアントの唯一のインスタンスを取得します。破棄されていれば作り直します。
		/// </summary>
		public static NicoApiClient Instance
		{
			get
			{
				lock (_syncInstance)
				{
					if (_instance == null)
						_instance = new NicoApiClient();
					return _instance;
				}
			}
		}

		public override void Dispose()
		{
			lock (_syncInstance)
			{
				if (!Disposing)
				{
					CancelAll();
					base.Dispose();
				}
				if (_instance == this)
					_instance = null;
			}
		}

		#region 設定
		public override int MaxExecutionLimit { get { return 8; } }
		public override int DefaultMaxRequest { get { return 4; } }
		public override int DefaultMaxTypeRequest { get { return 2; } }
		public override int DefaultTaskWaitTime { get { return 1000; } }
		public override int DefaultRequestWaitTime { get { return 250; } }
		public override int DefaultInterval { get { return 100; } }

		public HttpConfigration Http
		{
			get { return SessionInfo.Http; }
		}

		public FtpConfigration Ftp
		{
			get { return SessionInfo.Ftp; }
		}

		public bool LoggedIn
		{
			get { return _userInfo.LoggedIn; }
		}

		public string UserId
		{
			get { return _userInfo.UserId; }
		}

		public LocaleCode Locale
		{
			get { return _userInfo.Locale; }
			set { _userInfo.Locale = value; }
		}

		public new void SetTaskExecutionAll(int count)
		{
			base.SetTaskExecutionAll(count);
		}

		public void SetTaskExecution(NicoRequestType requestType, int count)
		{
			SetTaskExecution((int)requestType, count);
		}

		public void SetTaskWaitTime(NicoRequestType requestType, int waitTime)
		{
			SetTaskWaitTime((int)requestType, waitTime);
		}

		public void SetRequestWaitTime(NicoRequestType requestType, int waitTime)
		{
			SetRequestWaitTime((int)requestType, waitTime);
		}

		/// <summary>
		/// 途中まで保存された動画ファイルがエコノミー モードでダウンロードされたものかどうかを取得します。
		/// </summary>
		public static bool IsEconomy(string path)
		{
			return NicoFileInfo.ReadIsEconomy(path);
		}
		#endregion

		#region イベント
		public event LoginStateCompletedEventHandler LoginStateCompleted;
		public event LoginCompletedEventHandler LoginCompleted;
		public event AllVideoInfoCompletedEventHandler AllVideoInfoCompleted;
		public event GetCommentProgressEventHandler GetCommentProgress;
		public event GetCommentCompletedEventHandler GetCommentCompleted;
		public event DownloadVideoBeginEventHandler DownloadVideoBegin;
		public event DownloadVideoProgressEventHandler DownloadVideoProgress;
		public event DownloadVideoCompletedEventHandler DownloadVideoCompleted;
		#endregion

		#region 要求
		/// <summary>
		/// 要求を作成します。要求はクライアントのセッションを複製して使い、クッキーは共有します。
		/// </summary>
		private T CreateRequest<T>(NicoRequestType requestType, LocaleCode locale, object tag) where T : NicoHttpRequest
		{
			RaiseExceptionIfDisposed();
			NicoSessionInfo userInfo = _userInfo.Clone();
			userInfo.Locale = locale;
			return (T)Activator.CreateInstance(typeof(T), CreateRequestInfo((int)requestType, Invoker, tag), userInfo);
		}

		private int BeginRequest(AsyncWebRequest request)
		{
			AddAsyncOperation(request);
			return request.TaskId;
		}

		private TResponse GetResponse<TResponse>(AsyncWebRequest request) where TResponse : AsyncWebResponse
		{
			AddSyncOperation(request);
			return (TResponse)request.GetResponse();
		}

		private LoginStateRequest CreateLoginStateRequest(object tag)
		{
			LoginStateRequest request = CreateRequest<LoginStateRequest>(NicoRequestType.LoginState, _userInfo.Locale, tag);
			// ブラウザのクッキーでログイン状態を確認します
			request.UserInfo.SessionInfo.Http.BrowserFeedback = true;
			request.LoginStateCompleted += LoginStateCompleted;
			return request;
		}

		public bool LoginState(object tag)
		{
			return GetResponse<LoginStateResponse>(CreateLoginStateRequest(tag)).Contents.LoggedIn;
		}

		public int LoginStateAsync(object tag)
		{
			return BeginRequest(CreateLoginStateRequest(tag));
		}

		private LoginRequest CreateLoginRequest(string mail, string password, object tag)
		{
			LoginRequest request = CreateRequest<LoginRequest>(NicoRequestType.Login, _userInfo.Locale, tag);
			request.SetParam(mail, password);
			request.LoginCompleted += LoginCompleted;
			return request;
		}

		public bool Login(string mail, string password, object tag)
		{
			return GetResponse<LoginResponse>(CreateLoginRequest(mail, password, tag)).Contents.LoggedIn;
		}

		public int LoginAsync(string mail, string password, object tag)
		{
			return BeginRequest(CreateLoginRequest(mail, password, tag));
		}

		private AllVideoInfoRequest CreateAllVideoInfoRequest(LocaleCode locale, string videoId, object tag)
		{
			AllVideoInfoRequest request = CreateRequest<AllVideoInfoRequest>(NicoRequestType.AllVideoInfo, locale, tag);
			request.SetParam(videoId);
			request.AllVideoInfoCompleted += AllVideoInfoCompleted;
			return request;
		}

		public AllVideoInfoResponse AllVideoInfo(LocaleCode locale, string videoId, object tag)
		{
			return GetResponse<AllVideoInfoResponse>(CreateAllVideoInfoRequest(locale, videoId, tag));
		}

		public int AllVideoInfoAsync(LocaleCode locale, string videoId, object tag)
		{
			return BeginRequest(CreateAllVideoInfoRequest(locale, videoId, tag));
		}

		private GetCommentRequest CreateGetCommentRequest(LocaleCode locale, string videoId, DateTime when, int resFrom, NicoThreadType threadType, object tag)
		{
			GetCommentRequest request = CreateRequest<GetCommentRequest>(NicoRequestType.GetComment, locale, tag);
			request.SetParam(videoId, "", "", "", "", false, false, when, resFrom, threadType);
			request.GetCommentProgress += GetCommentProgress;
			request.GetCommentCompleted += GetCommentCompleted;
			return request;
		}

		public GetCommentResponse GetComment(LocaleCode locale, string videoId, DateTime when, int resFrom, NicoThreadType threadType, object tag)
		{
			return GetResponse<GetCommentResponse>(CreateGetCommentRequest(locale, videoId, when, resFrom, threadType, tag));
		}

		public int GetCommentAsync(LocaleCode locale, string videoId, DateTime when, int resFrom, NicoThreadType threadType, object tag)
		{
			return BeginRequest(CreateGetCommentRequest(locale, videoId, when, resFrom, threadType, tag));
		}

		private DownloadVideoRequest CreateDownloadVideoRequest(LocaleCode locale, string videoId, string fullPath, NicoThreadType threadType, bool resume, bool useCache, object tag)
		{
			DownloadVideoRequest request = CreateRequest<DownloadVideoRequest>(NicoRequestType.DownloadVideo, locale, tag);
			request.SetParam(videoId, fullPath, threadType, resume, useCache);
			request.DownloadVideoBegin += DownloadVideoBegin;
			request.DownloadVideoProgress += DownloadVideoProgress;
			request.DownloadVideoCompleted += DownloadVideoCompleted;
			return request;
		}

		public DownloadVideoResponse DownloadVideo(LocaleCode locale, string videoId, string fullPath, NicoThreadType threadType, bool resume, bool useCache, object tag)
		{
			return GetResponse<DownloadVideoResponse>(CreateDownloadVideoRequest(locale, videoId, fullPath, threadType, resume, useCache, tag));
		}

		public int DownloadVideoAsync(LocaleCode locale, string videoId, string fullPath, NicoThreadType threadType, bool resume, bool useCache, object tag)
		{
			return BeginRequest(CreateDownloadVideoRequest(locale, videoId, fullPath, threadType, resume, useCache, tag));
		}
		#endregion

		#region 通知
		/// <summary>
		/// タスクの開始を通知し、子の要求でなければ実行の準備ができたことを通知します。
		/// </summary>
		protected override void OnAsyncBegin(AsyncWebRequest request)
		{
			base.OnAsyncBegin(request);
			if (!request.IsChildRequest)
				OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.RequestReady));
		}

		/// <summary>
		/// タスクの完了時に、タスクが受け取ったログイン状態をクライアントに反映します。
		/// </summary>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			NicoHttpRequest nico = request as NicoHttpRequest;
			if (nico != null && !request.IsChildRequest && !Disposing)
			{
				_userInfo.LoggedIn = nico.UserInfo.LoggedIn;
				_userInfo.UserId = nico.UserInfo.UserId;
				_userInfo.IsPremiun = nico.UserInfo.IsPremiun;
				if (nico is LoginRequest)
				{
					// 再ログイン (Relogin) に使います
					_userInfo.MailAddress = nico.UserInfo.MailAddress;
					_userInfo.Password = nico.UserInfo.Password;
				}
			}
			base.OnAsyncCompleted(request, response, args);
		}
		#endregion
	}
}
