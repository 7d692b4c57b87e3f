/*
 * Holds the result of an asynchronous tag search request, passing the AsyncWebRequest, the
 * WebResponse it produced and the parsed TagSearchContents to the NicoHttpResponse base. The
 * ITagSearchResponse members are implemented explicitly, so COM clients reach them through that
 * default interface, while .NET callers must cast to it. Most of these members first pass the raw
 * response through RaiseExceptionIfNecessary with the response type they expect. They then turn
 * the value into a COM-friendly form such as an Int32, a String or a wrapper collection.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画タグ検索の非同期で行われる要求に対する応答を扱うクラスです。
    /// </summary>
    [ComDefaultInterface(typeof(ITagSearchResponse))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TagSearchResponse : NicoHttpResponse<TagSearchContents>, ITagSearchResponse
    {
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchResponse" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="request">応答に対して行われた要求。</param>
        /// <param name="response">出力される応答。</param>
        /// <param name="contents">応答から求められた処理結果。</param>
        public TagSearchResponse(AsyncWebRequest request, WebResponse response, TagSearchContents contents)
            : base(request, response, contents)
        {
            // nop
        }


        //
        // メソッド
        //

        #region ITagSearchResponse メンバ

        /// <summary>
        /// 要求の処理中に発生した例外情報を取得します。
        /// </summary>
        ExceptionInfo ITagSearchResponse.Error
        {
            // A new ExceptionInfo is built around the request's exception on every read; null
            // means the request recorded no error.
            get { return (_request.Error != null) ? new ExceptionInfo(_request.Error) : null; }
        }

        /// <summary>
        /// 検索結果の情報を取得します。
        /// </summary>
        TagSearchContents ITagSearchResponse.Contents
        {
            // Returns the stored contents directly, without the RaiseExceptionIfNecessary check
            // used by the members below.
            get { return _contents; }
        }

        /// <summary>
        /// 送信または取得したデータのバイト数を取得します。
        /// </summary>
        Int32 ITagSearchResponse.ContentLength
        {
            // The 64-bit ContentLength is cast to Int32 for the interface, so a length of -1 for
            // an unknown size stays -1.
            get { return (Int32)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
        }

        /// <summary>
        /// ヘッダーとともに受信された Cookie のコレクションを取得します。
        /// </summary>
        WebCookieCollection ITagSearchResponse.Cookies
        {
            // Asks for an HttpWebResponse, because Cookies exists only on that type, and wraps the
            // collection in a new WebCookieCollection each time.
            get { return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies); }
        }

        /// <summary>
        /// 応答のヘッダーを含んでいるコレクションを取得します。
        /// </summary>
        WebHeaders ITagSearchResponse.Headers
        {
            // A new WebHeaders wrapper is made on every read, so two reads give two distinct
            // objects over the same headers.
            get { return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
        }

        /// <summary>
        /// 応答に使用されたプロトコルのバージョンを取得します。
        /// </summary>
        String ITagSearchResponse.ProtocolVersion
        {
            // The Version is turned into text, for example HTTP/1.1 gives "1.1".
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
        }

        /// <summary>
        /// 応答の元となるリソースを取得します。
        /// </summary>
        String ITagSearchResponse.ResponseUri
        {
            // Gives the full URI of the resource that actually answered, which after a redirect
            // can differ from the one requested.
            get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
        }

        /// <summary>
        /// 応答の状態を取得します。
        /// </summary>
        Int32 ITagSearchResponse.StatusCode
        {
            // The HttpStatusCode enum is cast to its number, so for example OK becomes 200.
            get { return (Int32)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; }
        }

        /// <summary>
        /// ログイン状態に関する情報を取得します。
        /// </summary>
        public virtual Boolean LoggedIn
        {
            // Unlike the LoggedIn properties on the event-args classes, this one checks the
            // response through RaiseExceptionIfNecessary before handing its headers to
            // NicoSessionInfo.IsLoggedIn.
            get { return NicoSessionInfo.IsLoggedIn(RaiseExceptionIfNecessary<WebResponse>(_response).Headers); }
        }

        #endregion
    }
}
