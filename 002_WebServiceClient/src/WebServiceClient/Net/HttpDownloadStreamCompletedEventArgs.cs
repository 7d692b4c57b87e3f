/*
 * Event data that hands a download-stream response and its contents object to handlers, forwarding
 * both to the AsyncHttpEventArgs base without adding any members.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace WebServiceClient.Net
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(false)]
    public class HttpDownloadStreamCompletedEventArgs : AsyncHttpEventArgs<HttpDownloadStreamResponse, HttpDownloadStreamContents>
    {
        public HttpDownloadStreamCompletedEventArgs(HttpDownloadStreamResponse response, HttpDownloadStreamContents contents)
            : base(response, contents)
        {
        }
    }
}
