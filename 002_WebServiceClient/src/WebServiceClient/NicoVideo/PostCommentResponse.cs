/*
 * Wraps the HTTP response to a comment post together with the contents that were posted, and
 * exposes both to COM through explicit IPostCommentResponse members. Error is built from the
 * request's stored exception, or is null when the request has none. The length, cookie, header,
 * version, URI and status members each pass the stored response through the base
 * RaiseExceptionIfNecessary before reading it. They cast to HttpWebResponse for the HTTP-specific
 * values.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(IPostCommentResponse)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PostCommentResponse : NicoHttpResponse<PostCommentContents>, IPostCommentResponse
	{
		public PostCommentResponse(AsyncWebRequest request, System.Net.WebResponse response, PostCommentContents contents) :
			base(request, response, contents)
		{
		}

		ExceptionInfo IPostCommentResponse.Error {
		// A new ExceptionInfo is created on every read.
		get { return (_request.Error != null) ? new ExceptionInfo(_request.Error) : null; } }
		PostCommentContents IPostCommentResponse.Contents {
		get { return _contents; } }

		int IPostCommentResponse.ContentLength {
		// The long length is narrowed to int for COM. An unknown length of -1 stays -1.
		get { return (int)RaiseExceptionIfNecessary<System.Net.WebResponse>(_response).ContentLength; } }
		WebCookieCollection IPostCommentResponse.Cookies {
		// Cookies and headers are wrapped in new objects on each read.
		get { return new WebCookieCollection(RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(_response).Cookies); } }
		WebHeaders IPostCommentResponse.Headers {
		get { return new WebHeaders(RaiseExceptionIfNecessary<System.Net.WebResponse>(_response).Headers); } }
		string IPostCommentResponse.ProtocolVersion {
		get { return RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(_response).ProtocolVersion.ToString(); } }
		string IPostCommentResponse.ResponseUri {
		// ResponseUri is the address that actually answered, which can differ from the requested
		// one after a redirect.
		get { return RaiseExceptionIfNecessary<System.Net.WebResponse>(_response).ResponseUri.AbsoluteUri; } }
		int IPostCommentResponse.StatusCode {
		// The HttpStatusCode enum is returned as its numeric code, for example 200.
		get { return (int)RaiseExceptionIfNecessary<System.Net.HttpWebResponse>(_response).StatusCode; } }
	}
}
