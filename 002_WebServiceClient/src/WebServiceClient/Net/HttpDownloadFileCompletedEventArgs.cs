using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Represents a callback method for the file download completed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadFileCompletedEventHandler(AsyncHttpRequest sender, HttpDownloadFileCompletedEventArgs e);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadFileCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadFileResponse, HttpDownloadFileContents>
    {
        public HttpDownloadFileCompletedEventArgs(HttpDownloadFileResponse response, HttpDownloadFileContents contents)
            : base(response, contents)
        {
        }
    }
}
