/*
 * Event data for the end of an asynchronous tag search; the AsyncHttpEventArgs base holds the
 * TagSearchResponse and the parsed TagSearchContents. COM sees it only through
 * ITagSearchCompletedEventArgs, since no class interface is generated, and it adds a login flag
 * read from the response.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画タグ検索の非同期操作の終了に関するデータを扱うクラスです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(ITagSearchCompletedEventArgs))]
    public class TagSearchCompletedEventArgs : AsyncHttpEventArgs<TagSearchResponse, TagSearchContents>, ITagSearchCompletedEventArgs
    {
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchCompletedEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="response">終了時の状態を通知するオブジェクト。</param>
        /// <param name="contents">処理結果を含む <see cref="WebServiceClient.NicoVideo.TagSearchContents" />。</param>
        public TagSearchCompletedEventArgs(TagSearchResponse response, TagSearchContents contents)
            : base(response, contents)
        {
            // nop
        }


        //
        // プロパティ
        //

        /// <summary>
        /// ログイン状態に関する情報を取得します。
        /// </summary>
        public virtual Boolean LoggedIn
        {
            // Each read passes the headers of the response held by the base class to
            // NicoSessionInfo.IsLoggedIn, so the result follows that response and is not fixed at
            // construction.
            get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
        }
    }
}
