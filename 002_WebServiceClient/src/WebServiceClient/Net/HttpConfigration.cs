using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace WebServiceClient.Net
{
	/// <summary>
	/// HTTP の要求に使うセッションの設定です。<br />
	/// 複製してもクッキーは共有され、ログインの状態は複製元と同じになります。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HttpConfigration : IDisposable
	{
		private CookieContainer _cookieContainer;
		private bool _browserFeedback;
		private Encoding _paramEncoder;
		private Encoding _downloadEncoder;
		private string _userAgent;
		private int _timeout;
		private IWebProxy _webProxy;
		private ICredentials _credential;

		public HttpConfigration()
		{
			_cookieContainer = new CookieContainer();
			_paramEncoder = new UTF8Encoding(false);
			_downloadEncoder = new UTF8Encoding(false);
			_userAgent = "WebServiceClient";
			_timeout = 30000;
			_webProxy = WebRequest.DefaultWebProxy;
		}

		/// <summary> 要求と応答のクッキー </summary>
		[Browsable(false)]
		public CookieContainer CookieContainer
		{
			get { return _cookieContainer; }
			set { _cookieContainer = value; }
		}

		/// <summary> ブラウザのクッキーと同期するかどうか </summary>
		public bool BrowserFeedback
		{
			get { return _browserFeedback; }
			set { _browserFeedback = value; }
		}

		/// <summary> 投稿データの文字エンコーディング </summary>
		public Encoding ParamEncoder
		{
			get { return _paramEncoder; }
			set { _paramEncoder = value; }
		}

		/// <summary> 応答の文字エンコーディングが分からないときに使う文字エンコーディング </summary>
		public Encoding DownloadEncoder
		{
			get { return _downloadEncoder; }
			set { _downloadEncoder = value; }
		}

		public string UserAgent
		{
			get { return _userAgent; }
			set { _userAgent = value; }
		}

		/// <summary> タイムアウト (ミリ秒) </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		public IWebProxy WebProxy
		{
			get { return _webProxy; }
			set { _webProxy = value; }
		}

		public ICredentials Credential
		{
			get { return _credential; }
			set { _credential = value; }
		}

		public HttpConfigration Clone()
		{
			return (HttpConfigration)MemberwiseClone();
		}

		public void Dispose()
		{
			_webProxy = null;
			_credential = null;
		}
	}
}
