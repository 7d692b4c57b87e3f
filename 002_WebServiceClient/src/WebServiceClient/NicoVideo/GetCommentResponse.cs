/*
 * Wraps the web response of a comment request over NicoHttpResponse. It exposes status, headers,
 * cookies and contents only through explicit IGetCommentResponse members. Each member passes
 * _response through RaiseExceptionIfNecessary with the type it needs, so cookie, protocol and
 * status reads require an HttpWebResponse. Wrapper objects are created anew on each read.
 */
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetCommentResponse))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GetCommentResponse : NicoHttpResponse<GetCommentContents>, IGetCommentResponse
	{
		#region Constructors

		public GetCommentResponse(AsyncWebRequest request, WebResponse response, GetCommentContents contents)
			: base(request, response, contents)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns null when the request recorded no error; otherwise it builds a fresh
		/// ExceptionInfo around it on every read.
		/// </summary>
		ExceptionInfo IGetCommentResponse.Error { get { return _request.Error == null ? null : new ExceptionInfo(_request.Error); } }

		GetCommentContents IGetCommentResponse.Contents { get { return _contents; } }

		/// <summary>
		/// Narrows the long ContentLength to int, so -1 for an unknown length passes through
		/// unchanged.
		/// </summary>
		int IGetCommentResponse.ContentLength { get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; } }

		/// <summary>
		/// Copies the response's cookies into a new WebCookieCollection each time this is read.
		/// </summary>
		WebCookieCollection IGetCommentResponse.Cookies { get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); } }

		WebHeaders IGetCommentResponse.Headers { get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); } }

		string IGetCommentResponse.ProtocolVersion { get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); } }

		string IGetCommentResponse.ResponseUri { get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; } }

		/// <summary>
		/// The cast yields the numeric HTTP code, for example 404 for NotFound.
		/// </summary>
		int IGetCommentResponse.StatusCode { get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; } }

		#endregion
	}
}
