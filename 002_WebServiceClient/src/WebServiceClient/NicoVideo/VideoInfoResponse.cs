/*
 * Wraps a finished video-info request, its web response and its parsed contents for COM clients
 * through IVideoInfoResponse. Each header, cookie, status and URI member first passes the stored
 * response through RaiseExceptionIfNecessary with the type it needs, then reads from the result.
 * HTTP-only details use HttpWebResponse and the rest use plain WebResponse.
 */
using System.Net;
using System.ComponentModel;
using System.Diagnostics;
using WebServiceClient.Net;
using System.Runtime.InteropServices;
using NetWebRequest = System.Net.WebRequest;


namespace WebServiceClient.NicoVideo {
#region VideoInfoResponse

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IVideoInfoResponse))]
	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class VideoInfoResponse : NicoHttpResponse<VideoInfoContents>, IVideoInfoResponse {
		public VideoInfoResponse(AsyncWebRequest request, WebResponse response, VideoInfoContents contents) :
		base(request, response, contents) {}

		/// <summary>
		/// Explicit interface members are reachable only through IVideoInfoResponse. Error gives
		/// null when the request recorded no error, and otherwise a new ExceptionInfo wrapping that
		/// error.
		/// </summary>
		ExceptionInfo IVideoInfoResponse.Error {
			get {
				if (_request.Error != null) {
					return new ExceptionInfo(_request.Error);
				}
				return null;
			}
		}

		VideoInfoContents IVideoInfoResponse.Contents {
			get {return _contents;}
		}

		int IVideoInfoResponse.ContentLength {
			get {return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;}
		}

		WebCookieCollection IVideoInfoResponse.Cookies {
			get {return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);}
		}

		WebHeaders IVideoInfoResponse.Headers {
			get {return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);}
		}

		string IVideoInfoResponse.ProtocolVersion {
			get {return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString();}
		}

		string IVideoInfoResponse.ResponseUri {
			get {return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;}
		}

		int IVideoInfoResponse.StatusCode {
			get {return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;}
		}

		/// <summary>
		/// Unlike the explicit members, this is public and virtual, so direct callers of the class
		/// and subclasses can reach it.
		/// </summary>
		public virtual bool LoggedIn {
			get {return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);}
		}
	}

#endregion

}
