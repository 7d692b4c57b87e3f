using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Represents a callback method for the file download begin event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadFileBeginEventHandler(AsyncHttpRequest sender, HttpDownloadFileBeginEventArgs e);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadFileBeginEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>
    {
        public HttpDownloadFileBeginEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }
}
