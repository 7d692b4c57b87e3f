using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画検索の要求に対する応答です。
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IVideoSearchResponse))]
	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public class VideoSearchResponse : NicoHttpResponse<VideoSearchContents>, IVideoSearchResponse
	{
		public VideoSearchResponse(AsyncWebRequest request, WebResponse response, VideoSearchContents contents) : base(request, response, contents)
		{ }

		ExceptionInfo IVideoSearchResponse.Error
		{
			get { return (_request.Error != null) ? new ExceptionInfo(_request.Error) : null; }
		}

		VideoSearchContents IVideoSearchResponse.Contents
		{
			get { return _contents; }
		}

		int IVideoSearchResponse.ContentLength
		{
			get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
		}

		WebCookieCollection IVideoSearchResponse.Cookies
		{
			get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); }
		}

		WebHeaders IVideoSearchResponse.Headers
		{
			get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}

		string IVideoSearchResponse.ProtocolVersion
		{
			get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
		}

		string IVideoSearchResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
		}

		int IVideoSearchResponse.StatusCode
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
