/*
 * Wraps the web request, its WebResponse and the parsed ThumbnailInfoContents, and exposes them to
 * COM through explicitly implemented IThumbnailInfoResponse members. Each getter that reads the
 * underlying response first passes _response through RaiseExceptionIfNecessary, typed as
 * WebResponse or HttpWebResponse as the member needs, and then reads the value.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComVisible(true), DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoResponse))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ThumbnailInfoResponse : NicoHttpResponse<ThumbnailInfoContents>, IThumbnailInfoResponse
	{

		#region コンストラクタ
		public ThumbnailInfoResponse(AsyncWebRequest request, WebResponse response, ThumbnailInfoContents contents) : base(request, response, contents) { }
		#endregion
    ExceptionInfo IThumbnailInfoResponse.Error
    {
      get
      {
        // Null when the request recorded no error; otherwise a new ExceptionInfo wraps the error
        // on each read.
        return (_request.Error == null ? null : new ExceptionInfo(_request.Error));
      }
    }
    ThumbnailInfoContents IThumbnailInfoResponse.Contents
    {
      get
      {
        return _contents;
      }
    }
    int IThumbnailInfoResponse.ContentLength
    { 
      get
      { 
        // Narrowed from long; WebResponse reports -1 when the length is unknown, and that comes
        // through as -1.
        return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;
      } 
    }
    Net.WebCookieCollection IThumbnailInfoResponse.Cookies 
    {
      get
      {
        // A new wrapper around the cookie collection is built on every read.
        return new Net.WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);
      }
    }
    Net.WebHeaders IThumbnailInfoResponse.Headers 
    { 
      get
      { 
        return new Net.WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
      }
    }
    string IThumbnailInfoResponse.ProtocolVersion
    { 
      get
      { 
        return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString();
      }
    }
		string IThumbnailInfoResponse.ResponseUri
		{
			get
			{
				return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;
			}
		}
    int IThumbnailInfoResponse.StatusCode
    { 
      get
      { 
        // The enum value becomes its numeric code, so HttpStatusCode.NotFound yields 404.
        return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;
      }
    }
    public virtual bool LoggedIn
		{ 
      get
			{ 
        return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
			} 
		}
	}
}
