using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Represents a callback method for the text download completed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadTextCompletedEventHandler(AsyncHttpRequest sender, HttpDownloadTextCompletedEventArgs e);

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadTextCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadTextResponse, HttpDownloadTextContents>
    {
        public HttpDownloadTextCompletedEventArgs(HttpDownloadTextResponse response, HttpDownloadTextContents contents)
            : base(response, contents)
        {
        }
    }
}
