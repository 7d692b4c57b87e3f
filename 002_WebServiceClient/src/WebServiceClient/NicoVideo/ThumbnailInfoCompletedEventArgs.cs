/*
 * Event data for a finished thumbnail-info request, pairing the response with its parsed contents
 * and exposing both to COM through IThumbnailInfoCompletedEventArgs.
 */
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoCompletedEventArgs))]
	public class ThumbnailInfoCompletedEventArgs : AsyncHttpEventArgs<ThumbnailInfoResponse, ThumbnailInfoContents>, IThumbnailInfoCompletedEventArgs
	{

		#region コンストラクタ
		public ThumbnailInfoCompletedEventArgs(ThumbnailInfoResponse response, ThumbnailInfoContents contents) : base(response, contents) { }
		#endregion
    public virtual bool LoggedIn
		{ 
      get
			{ 
        // Login state is decided by NicoSessionInfo.IsLoggedIn from the held response's headers.
        return NicoSessionInfo.IsLoggedIn(_response.Headers);
			} 
		}
	}
}
