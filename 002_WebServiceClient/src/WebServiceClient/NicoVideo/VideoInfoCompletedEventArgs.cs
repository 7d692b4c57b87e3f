/*
 * Holds the completion event arguments for a video-info request, exposed to COM through
 * IVideoInfoCompletedEventArgs, and adds a login check on the response headers.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using WebServiceClient.Net;


namespace WebServiceClient.NicoVideo {
#region VideoInfoCompletedEventArgs

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IVideoInfoCompletedEventArgs))]
	[ComVisible(true)]
	public class VideoInfoCompletedEventArgs : AsyncHttpEventArgs<VideoInfoResponse, VideoInfoContents>, IVideoInfoCompletedEventArgs {
		public VideoInfoCompletedEventArgs(VideoInfoResponse response, VideoInfoContents contents) : base(response, contents) {}

		/// <summary>
		/// NicoSessionInfo judges this from the headers of the stored response.
		/// </summary>
		public virtual bool LoggedIn {
			get {return NicoSessionInfo.IsLoggedIn(_response.Headers);}
		}
	}

#endregion

}
