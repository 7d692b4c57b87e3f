/*
 * Event data pairing a ThumbnailHtmlResponse with its ThumbnailHtmlContents, exposed to COM
 * through IThumbnailHtmlCompletedEventArgs.
 */
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    [ComDefaultInterface(typeof(IThumbnailHtmlCompletedEventArgs))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ThumbnailHtmlCompletedEventArgs : AsyncHttpEventArgs<ThumbnailHtmlResponse, ThumbnailHtmlContents>, IThumbnailHtmlCompletedEventArgs
    {
        public ThumbnailHtmlCompletedEventArgs(ThumbnailHtmlResponse response, ThumbnailHtmlContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// Recomputed on every read by NicoSessionInfo.IsLoggedIn from the response headers rather
        /// than cached. It is virtual so that derived event args can override the check.
        /// </summary>
        public virtual bool LoggedIn
        {
            get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
        }
    }
}
