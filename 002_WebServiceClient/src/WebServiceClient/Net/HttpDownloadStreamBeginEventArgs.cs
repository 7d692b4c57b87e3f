/*
 * Pairs an HttpDownloadStreamResponse with its HttpDownloadStreamContents for event handlers,
 * passing both unchanged to the AsyncHttpEventArgs base and adding no state of its own.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace WebServiceClient.Net
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadStreamBeginEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        public HttpDownloadStreamBeginEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }
}
