using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Represents a callback method for the file download progress event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadFileProgressEventHandler(AsyncHttpRequest sender, HttpDownloadFileProgressEventArgs e);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadFileProgressEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>
    {
        public HttpDownloadFileProgressEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }
}
