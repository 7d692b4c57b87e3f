/*
 * Declares the handler signature for a finished video search and the COM-visible event data it
 * receives. The data keeps the search response and contents through the shared base class. Its
 * login state comes from the response headers rather than from the contents.
 */
namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画検索処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void VideoSearchCompletedEventHandler(NicoHttpRequest sender, VideoSearchCompletedEventArgs e);
}

namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;
    using WebServiceClient.Net;

    /// <summary>
    /// 動画検索の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IVideoSearchCompletedEventArgs))]
    public class VideoSearchCompletedEventArgs : AsyncHttpEventArgs<VideoSearchResponse, VideoSearchContents>, IVideoSearchCompletedEventArgs
    {
        public VideoSearchCompletedEventArgs(VideoSearchResponse response, VideoSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// 要求を送信した時のログイン状態を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Evaluated from the response headers on every read; nothing is cached here.
            get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
        }
    }
}
