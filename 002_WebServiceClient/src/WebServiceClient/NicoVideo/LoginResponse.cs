/*
 * Wraps the web response of a login request, together with its LoginContents, and exposes it to
 * COM through explicit ILoginResponse members. Each HTTP detail is read from the stored response
 * after it passes through RaiseExceptionIfNecessary, which is typed to the response class that
 * member needs.
 */
namespace WebServiceClient.NicoVideo {
using System.Windows.Forms;
using System.Web;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;

using WebServiceClient.Net;

[ComVisible(true)]
[ComDefaultInterface(typeof(ILoginResponse))]
[TypeConverter(typeof(ExpandableObjectConverter))]
[ClassInterface(ClassInterfaceType.None)]
[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
public class LoginResponse
 : NicoHttpResponse<LoginContents>, ILoginResponse
{
	public LoginResponse(AsyncWebRequest request, WebResponse response, LoginContents contents) : base(request, response, contents) {
	}
	/// <summary>
	/// Builds a new ExceptionInfo around the request's error on each read. Returns null when the
	/// request recorded no error.
	/// </summary>
	ExceptionInfo ILoginResponse.Error {get{
		if (_request.Error!=null) {
			return new ExceptionInfo(_request.Error);
		}
		return null;
	}}
	LoginContents ILoginResponse.Contents { get { return _contents; } }
	/// <summary>
	/// Narrows WebResponse's long ContentLength to int for the interface. WebResponse reports -1
	/// when the length is unknown.
	/// </summary>
	int ILoginResponse.ContentLength { get {
		return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;
	} }
	WebCookieCollection ILoginResponse.Cookies { get {
		return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);
	} }
	WebHeaders ILoginResponse.Headers { get {
		return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
	} }
	string ILoginResponse.ProtocolVersion { get {
		return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString();
	} }
	string ILoginResponse.ResponseUri { get {
		return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;
	} }
	int ILoginResponse.StatusCode { get {
		return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;
	} }
	
	/// <summary>
	/// Decides the login state from the response headers alone, via NicoSessionInfo.IsLoggedIn. It
	/// is virtual, so a subclass can apply a different test.
	/// </summary>
	public virtual bool LoggedIn { get {
		return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
	} }

}

}
