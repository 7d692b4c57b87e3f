using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ブラウザのクッキーを使い、ニコニコ動画にログインしているかどうかを確認する要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class LoginStateRequest : NicoHttpRequest
	{
		protected LoginStateContents _contents = new LoginStateContents();
		private LoginStateCompletedEventHandler _loginStateCompleted;

		public LoginStateRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public LoginStateRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event LoginStateCompletedEventHandler LoginStateCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _loginStateCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _loginStateCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.LoginState; }
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new LoginStateResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			RaiseExceptionIfCancelled();
			HttpGetResponse(_userInfo.Url.TopPage, "");
			CloseResponse();
			_contents.Set(_userInfo.LoggedIn, _userInfo.UserId);
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new LoginStateCompletedEventArgs(new LoginStateResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_loginStateCompleted, e);
					_loginStateCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}
	}

	/// <summary>
	/// ログイン状態です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ILoginStateContents))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("LoggedIn = {LoggedIn}, UserId = {UserId}")]
	public class LoginStateContents : ILoginStateContents
	{
		protected bool _loggedIn;
		protected string _userId = "";

		public bool LoggedIn
		{
			get { return _loggedIn; }
		}

		public string UserId
		{
			get { return _userId; }
		}

		internal void Set(bool loggedIn, string userId)
		{
			_loggedIn = loggedIn;
			_userId = userId ?? "";
		}
	}

	/// <summary>
	/// ログイン状態の確認の応答です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ILoginStateResponse))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class LoginStateResponse : NicoHttpResponse<LoginStateContents>, ILoginStateResponse
	{
		public LoginStateResponse(AsyncWebRequest request, WebResponse response, LoginStateContents contents) : base(request, response, contents) { }

		ExceptionInfo ILoginStateResponse.Error { get { return _request.Error != null ? new ExceptionInfo(_request.Error) : null; } }
		LoginStateContents ILoginStateResponse.Contents { get { return _contents; } }
		int ILoginStateResponse.ContentLength { get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; } }
		WebCookieCollection ILoginStateResponse.Cookies { get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); } }
		WebHeaders ILoginStateResponse.Headers { get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); } }
		string ILoginStateResponse.ProtocolVersion { get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); } }
		string ILoginStateResponse.ResponseUri { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; } }
		int ILoginStateResponse.StatusCode { get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; } }

		public bool LoggedIn
		{
			get { return _contents.LoggedIn; }
		}
	}
}
