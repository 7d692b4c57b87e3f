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
	/// メール アドレスとパスワードでニコニコ動画にログインする要求です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class LoginRequest : NicoHttpRequest
	{
		protected InternalContents _contents;
		private LoginCompletedEventHandler _loginCompleted;

		public LoginRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) { }

		public LoginRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { }

		public event LoginCompletedEventHandler LoginCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _loginCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _loginCompleted -= value; }
		}

		public override int TypeId
		{
			get { return (int)NicoRequestType.Login; }
		}

		internal void SetParam(string mail, string password)
		{
			_contents = new InternalContents(mail, password);
		}

		protected override AsyncWebResponse CreateResponse()
		{
			return new LoginResponse(this, _response, _contents);
		}

		protected override void RequestWorker()
		{
			RaiseExceptionIfCancelled();
			Dictionary<string, string> param = new Dictionary<string, string>();
			param.Add("mail_tel", _contents.MailAddress);
			param.Add("password", _contents.Password);
			HttpGetResponse(_userInfo.Url.Login, _userInfo.Url.TopPage, HttpHelper.CreateUrlValues(param, _sessionInfo.Http.ParamEncoder), 0, -1);
			CloseResponse();
			_userInfo.MailAddress = _contents.MailAddress;
			_userInfo.Password = _contents.Password;
			_contents.LoggedIn = _userInfo.LoggedIn;
			_contents.UserId = _userInfo.UserId;
		}

		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					CloseResponse();
					var e = new LoginCompletedEventArgs(new LoginResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(request, _response, e);
					EventInvoke(_loginCompleted, e);
					_loginCompleted = null;
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}

		[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : LoginContents
		{
			public InternalContents(string mail, string password)
			{
				_mailAddress = mail ?? "";
				_password = password ?? "";
			}

			public new bool LoggedIn
			{
				get { return _loggedIn; }
				set { _loggedIn = value; }
			}

			public new string UserId
			{
				get { return _userId; }
				set { _userId = value; }
			}
		}
	}
}
