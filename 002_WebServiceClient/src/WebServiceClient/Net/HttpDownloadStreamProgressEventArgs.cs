/*
 * Event data for download-stream progress handlers, wrapping the response and its contents by
 * passing both straight to the AsyncHttpEventArgs base.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace WebServiceClient.Net
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadStreamProgressEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        public HttpDownloadStreamProgressEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }
}
