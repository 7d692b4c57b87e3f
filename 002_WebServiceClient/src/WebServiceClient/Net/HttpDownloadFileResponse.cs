using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadFileResponse : AsyncHttpResponse<HttpDownloadFileContents>
    {
        public HttpDownloadFileResponse(AsyncWebRequest request, WebResponse response, HttpDownloadFileContents contents)
            : base(request, response, contents)
        {
        }
    }
}
