/*
 * Binds the generic AsyncHttpResponse base to HttpDownloadStreamContents, forwarding the
 * originating AsyncWebRequest, the underlying WebResponse and the contents unchanged. TaskId,
 * IsCompleted and Cancelled in the debugger display come from the base.
 */
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using System.ComponentModel;

namespace WebServiceClient.Net
{
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadStreamResponse : AsyncHttpResponse<HttpDownloadStreamContents>
    {
        public HttpDownloadStreamResponse(AsyncWebRequest request, WebResponse response, HttpDownloadStreamContents contents)
            : base(request, response, contents)
        {
        }
    }
}
