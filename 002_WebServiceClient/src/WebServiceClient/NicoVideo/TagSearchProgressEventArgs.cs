/*
 * Event data reporting the progress of an asynchronous tag search, carrying the current
 * TagSearchResponse and TagSearchContents through the AsyncHttpEventArgs base. COM clients reach
 * it only through ITagSearchProgressEventArgs, and it adds a login flag derived from the response
 * headers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画タグ検索の進行状況に関するデータを扱うクラスです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ITagSearchProgressEventArgs))]
    [ComVisible(true)]
    public class TagSearchProgressEventArgs : AsyncHttpEventArgs<TagSearchResponse, TagSearchContents>, ITagSearchProgressEventArgs
    {
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchProgressEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="response">進行状況を通知するオブジェクト。</param>
        /// <param name="contents">応答の処理状態を表す <see cref="WebServiceClient.NicoVideo.TagSearchContents" />。</param>
        public TagSearchProgressEventArgs(TagSearchResponse response, TagSearchContents contents)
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
            // Computed anew on each read from the base class's response headers, so the value can
            // differ between progress events as the response changes.
            get { return NicoSessionInfo.IsLoggedIn(_response.Headers); }
        }
    }
}
