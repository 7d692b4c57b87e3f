using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace WebServiceClient.Net
{
	/// <summary>
	/// HTTP による非同期 Web 要求の基本クラスです。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncHttpRequest : AsyncWebRequest, IAsyncHttpRequest
	{
		protected AsyncHttpRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
			: base(initializer, sessionInfo)
		{
		}

		protected AsyncHttpRequest(AsyncWebRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
		}

		ExceptionInfo IAsyncHttpRequest.Error
		{
			get { return _exception != null ? new ExceptionInfo(_exception) : null; }
		}

		/// <summary>
		/// HTTP GET で要求を送信して応答を受信します。
		/// </summary>
		protected void HttpGetResponse(string url, string referer)
		{
			HttpGetResponse(url, referer, "", 0, -1);
		}

		/// <summary>
		/// 要求を送信して応答を受信します。投稿データがあれば HTTP POST で送信します。
		/// </summary>
		/// <param name="url">URL</param>
		/// <param name="referer">リファラー</param>
		/// <param name="param">投稿データ。空の場合は HTTP GET</param>
		/// <param name="start">応答データの開始位置</param>
		/// <param name="length">応答データの大きさ。0 以下は終わりまで</param>
		protected virtual void HttpGetResponse(string url, string referer, string param, long start, long length)
		{
			RaiseExceptionIfCancelled();
			HttpConfigration http = _sessionInfo.Http;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.CookieContainer = http.CookieContainer;
			if (http.BrowserFeedback)
			{
				using (MSIECookie browser = new MSIECookie(false))
					http.CookieContainer.Add(browser.GetBrowserCookies(request.RequestUri));
			}
			request.UserAgent = http.UserAgent;
			request.Timeout = http.Timeout;
			request.ReadWriteTimeout = http.Timeout;
			request.Proxy = http.WebProxy;
			if (http.Credential != null)
				request.Credentials = http.Credential;
			if (!string.IsNullOrEmpty(referer))
				request.Referer = referer;
			if (start > 0 && length > 0)
				request.AddRange(start, start + length - 1);
			else if (start > 0)
				request.AddRange(start);
			_request = request;
			RaiseExceptionIfCancelled();
			if (!string.IsNullOrEmpty(param))
			{
				byte[] body = http.ParamEncoder.GetBytes(param);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = body.Length;
				using (Stream requestStream = request.GetRequestStream())
					requestStream.Write(body, 0, body.Length);
			}
			try
			{
				_response = request.GetResponse();
			}
			catch (WebException ex)
			{
				RaiseExceptionIfCancelled();
				throw new WebException(ex.Message + " (" + url + ")", ex, ex.Status, ex.Response);
			}
			if (http.BrowserFeedback && _response is HttpWebResponse)
			{
				using (MSIECookie browser = new MSIECookie(false))
					browser.SetBrowserCookies(_response.ResponseUri, ((HttpWebResponse)_response).Cookies);
			}
			RaiseAsyncResponse(_response);
			RaiseExceptionIfCancelled();
		}

		/// <summary>
		/// 応答の本文を文字列として読み取ります。
		/// </summary>
		protected virtual string GetResponseText()
		{
			Encoding encoder = _sessionInfo.Http.DownloadEncoder;
			HttpWebResponse response = _response as HttpWebResponse;
			if (response != null && !string.IsNullOrEmpty(response.CharacterSet) && response.ContentType.IndexOf("charset", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				try { encoder = Encoding.GetEncoding(response.CharacterSet); }
				catch (ArgumentException) { }
			}
			using (MemoryStream memory = new MemoryStream())
			{
				GetResponseStream(memory, 0, -1);
				return encoder.GetString(memory.ToArray());
			}
		}

		/// <summary>
		/// 応答の本文をストリームへ書き込みます。
		/// </summary>
		/// <returns>開始位置を含めた書き込み済みの大きさ</returns>
		protected virtual long GetResponseStream(Stream writeStream, long start, long length)
		{
			using (Stream responseStream = _response.GetResponseStream())
			{
				if (responseStream.CanTimeout)
					responseStream.ReadTimeout = _sessionInfo.Http.Timeout;
				return CopyStreamData(responseStream, writeStream, start, length);
			}
		}
	}
}
