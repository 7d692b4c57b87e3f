using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Represents a callback method for the data stream download begin event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadStreamBeginEventHandler(AsyncHttpRequest sender, HttpDownloadStreamBeginEventArgs e);
    /// <summary>
    /// Represents a callback method for the data stream download progress event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadStreamProgressEventHandler(AsyncHttpRequest sender, HttpDownloadStreamProgressEventArgs e);
    /// <summary>
    /// Represents a callback method for the data stream download completed event.
    /// </summary>
    [ComVisible(false)]
    public delegate void HttpDownloadStreamCompletedEventHandler(AsyncHttpRequest sender, HttpDownloadStreamCompletedEventArgs e);
}
