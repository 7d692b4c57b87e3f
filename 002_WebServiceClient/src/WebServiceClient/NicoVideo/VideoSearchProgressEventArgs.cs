/*
 * Declares the handler signature raised after each page of a video search is fetched, and the
 * COM-visible event data it carries. The data has the same shape as the completion event and holds
 * that page's response and contents through the shared base class.
 */
namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画検索処理の処理結果取得処理を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void VideoSearchProgressEventHandler(NicoHttpRequest sender, VideoSearchProgressEventArgs e);
}

namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;
    using WebServiceClient.Net;

    /// <summary>
    /// 動画検索で 1 ページ取得するたびに通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IVideoSearchProgressEventArgs))]
    public class VideoSearchProgressEventArgs : AsyncHttpEventArgs<VideoSearchResponse, VideoSearchContents>, IVideoSearchProgressEventArgs
    {
        public VideoSearchProgressEventArgs(VideoSearchResponse response, VideoSearchContents contents)
            : base(response, contents)
        {
        }

        /// <summary>
        /// 要求を送信した時のログイン状態を取得します。
        /// </summary>
        public virtual bool LoggedIn
        {
            // Evaluated from the response headers on every read, so each page reports the login
            // state of its own request.
            get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
        }
    }
}
