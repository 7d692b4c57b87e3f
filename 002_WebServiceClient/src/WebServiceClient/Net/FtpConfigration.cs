using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace WebServiceClient.Net
{
	/// <summary>
	/// FTP の要求に使うセッションの設定です。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpConfigration : IDisposable
	{
		private string _serverName;
		private ICredentials _credential;
		private Encoding _downloadEncoder;
		private bool _enableSsl;
		private bool _usePassive;
		private int _timeout;
		private IWebProxy _webProxy;

		public FtpConfigration()
		{
			_serverName = "";
			_downloadEncoder = new UTF8Encoding(false);
			_usePassive = true;
			_timeout = 30000;
		}

		/// <summary> サーバー名 (ホスト名とポート番号。例: example.com:21) </summary>
		public string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		public ICredentials Credential
		{
			get { return _credential; }
			set { _credential = value; }
		}

		/// <summary> ディレクトリの一覧を読み取るときの文字エンコーディング </summary>
		public Encoding DownloadEncoder
		{
			get { return _downloadEncoder; }
			set { _downloadEncoder = value; }
		}

		public bool EnableSsl
		{
			get { return _enableSsl; }
			set { _enableSsl = value; }
		}

		public bool UsePassive
		{
			get { return _usePassive; }
			set { _usePassive = value; }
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

		public FtpConfigration Clone()
		{
			return (FtpConfigration)MemberwiseClone();
		}

		public void Dispose()
		{
			_webProxy = null;
			_credential = null;
		}
	}
}
