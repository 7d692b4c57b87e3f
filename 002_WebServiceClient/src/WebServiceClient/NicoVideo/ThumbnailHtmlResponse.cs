using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画サムネイル HTML の取得要求に対する応答です。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IThumbnailHtmlResponse))]
	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class ThumbnailHtmlResponse : NicoHttpResponse<ThumbnailHtmlContents>, IThumbnailHtmlResponse
	{
		public ThumbnailHtmlResponse(AsyncWebRequest request, WebResponse response, ThumbnailHtmlContents contents) : base(request, response, contents)
		{ }

		ExceptionInfo IThumbnailHtmlResponse.Error
		{
			get { return (_request.Error != null) ? new ExceptionInfo(_request.Error) : null; }
		}

		ThumbnailHtmlContents IThumbnailHtmlResponse.Contents
		{
			get { return _contents; }
		}

		int IThumbnailHtmlResponse.ContentLength
		{
			get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
		}

		WebCookieCollection IThumbnailHtmlResponse.Cookies
		{
			get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); }
		}

		WebHeaders IThumbnailHtmlResponse.Headers
		{
			get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}

		string IThumbnailHtmlResponse.ProtocolVersion
		{
			get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
		}

		string IThumbnailHtmlResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
		}

		int IThumbnailHtmlResponse.StatusCode
		{
			get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; }
		}

		/// <summary>
		/// 要求を送信した時のログイン状態を取得します。
		/// </summary>
		public virtual bool LoggedIn
		{
			get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}
	}
}
