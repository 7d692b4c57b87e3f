/*
 * Exposes a finished text download through IHttpDownloadTextResponse, built on AsyncHttpResponse
 * from the request, the WebResponse and the downloaded contents. All members are explicit
 * interface implementations, reachable only through that interface. Each property that reads the
 * web response first passes _response through RaiseExceptionIfNecessary with the type it needs,
 * either WebResponse or HttpWebResponse.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;

namespace WebServiceClient.Net
{
   #region オブジェクトの定義
   [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IHttpDownloadTextResponse))]
   [TypeConverter(typeof(ExpandableObjectConverter)), DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
   public class HttpDownloadTextResponse : AsyncHttpResponse<HttpDownloadTextContents>, IHttpDownloadTextResponse
   {
      //==== 必要なプロパティのみ公開 ================================================================
      public HttpDownloadTextResponse(AsyncWebRequest request, WebResponse response, HttpDownloadTextContents contents)
         : base(request, response, contents) { /* nothing */ }

      ExceptionInfo IHttpDownloadTextResponse.Error
      {
         // Null when the request recorded no error. Otherwise the error is wrapped in a new
         // ExceptionInfo on each read.
         get { return (_request.Error != null ? new ExceptionInfo(_request.Error) : null); }
      }
      HttpDownloadTextContents IHttpDownloadTextResponse.Contents
      {
         get { return _contents; }
      }
      int IHttpDownloadTextResponse.ContentLength
      {
         // WebResponse.ContentLength is a long, which is narrowed here to int.
         get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
      }
      WebCookieCollection IHttpDownloadTextResponse.Cookies
      {
         get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); }
      }
      WebHeaders IHttpDownloadTextResponse.Headers
      {
         get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
      }
      string IHttpDownloadTextResponse.ProtocolVersion
      {
         // Version.ToString gives text such as "1.1".
         get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
      }
      string IHttpDownloadTextResponse.ResponseUri
      {
         get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
      }
      int IHttpDownloadTextResponse.StatusCode
      {
         // The HttpStatusCode enum value as a number, for example 200 for OK.
         get { return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; }
      }
   }
   #endregion
}
