/*
 * Packages the response and parsed contents of a finished all-video-info request for event
 * handlers, and exposes them to COM through IAllVideoInfoCompletedEventArgs.
 */
using System.Runtime.InteropServices;
using WebServiceClient.Net;


namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 全動画情報の取得タスクが完了した際に発生するイベント用のデータを提供します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAllVideoInfoCompletedEventArgs))]
	[ComVisible(true)]
	public class AllVideoInfoCompletedEventArgs : AsyncHttpEventArgs<AllVideoInfoResponse, AllVideoInfoContents>, IAllVideoInfoCompletedEventArgs
	{
		public AllVideoInfoCompletedEventArgs(
			AllVideoInfoResponse response,
			AllVideoInfoContents contents)
			: base(response, contents)
		{
		}

		public virtual bool LoggedIn
		{
			// Computed on each access from the stored response's headers by
			// NicoSessionInfo.IsLoggedIn.
			get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
		}
	}
}
