/*
 * Wraps the asynchronous request, the WebResponse it produced and the parsed contents, and exposes
 * them to COM through explicit IAllVideoInfoResponse members. Each response-backed member first
 * passes _response through RaiseExceptionIfNecessary. It then reads from it as a WebResponse, or
 * as an HttpWebResponse for HTTP-only data.
 */
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;


namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 全動画情報の取得によって生成される応答情報を格納するためのクラスです。
	/// </summary>
	/// <seealso cref="AllVideoInfoContents"/>
	/// <seealso cref="IAllVideoInfoResponse"/>
	/// <seealso cref="AllVideoInfoCompletedEventArgs"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAllVideoInfoResponse))]
	[ComVisible(true)]
	[System.Diagnostics.DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AllVideoInfoResponse : NicoHttpResponse<AllVideoInfoContents>, IAllVideoInfoResponse
	{
		public AllVideoInfoResponse(AsyncWebRequest request, WebResponse response, AllVideoInfoContents contents)
			: base(request, response, contents)
		{
		}

		ExceptionInfo IAllVideoInfoResponse.Error
		{
			// Null when the request recorded no error; otherwise a new ExceptionInfo is built
			// around that error on each read.
			get { return (_request.Error != null) ? new ExceptionInfo(_request.Error) : null; }
		}
		AllVideoInfoContents IAllVideoInfoResponse.Contents
		{
			get { return _contents; }
		}
		int IAllVideoInfoResponse.ContentLength
		{
			get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
		}
		WebCookieCollection IAllVideoInfoResponse.Cookies
		{
			// Builds a new wrapper around the response's cookies on every access rather than
			// reusing one.
			get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); }
		}
		WebHeaders IAllVideoInfoResponse.Headers
		{
			get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}
		string IAllVideoInfoResponse.ProtocolVersion
		{
			// ProtocolVersion is a Version, so HTTP/1.1 comes back as the string "1.1".
			get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
		}
		string IAllVideoInfoResponse.ResponseUri
		{
			get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
		}
		int IAllVideoInfoResponse.StatusCode
		{
			// The HttpStatusCode enum is cast to its numeric value, so HttpStatusCode.OK becomes
			// 200.
			get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; }
		}

		public virtual bool LoggedIn
		{
			get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
		}
	}
}
