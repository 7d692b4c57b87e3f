/*
 * Runs a tag search over several result pages in the background and reports progress and
 * completion through events. SetParam must be called first: it creates the InternalContents that
 * holds the keyword, start page and page count. While that is null, GetResponse and
 * BeginGetResponse throw InvalidOperationException. RequestWorker fetches each page, lets the
 * contents parse it, raises TagSearchProgress when the page added tags, and stops after the page
 * count or when no next-page link is found. OnAsyncCompleted then raises TagSearchCompleted once,
 * and the same InternalContents instance is passed to every response and event args built here.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画タグ検索の非同期で行われる要求を扱うクラスです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IAsyncHttpRequest))]
    [ComVisible(true)]
    [DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TagSearchRequest : NicoHttpRequest
    {
        //
        // メンバ変数
        //

        protected InternalContents _contents;


        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchRequest" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="initializer">初期化子。</param>
        /// <param name="userInfo">ログイン用ユーザー情報。</param>
        public TagSearchRequest(AsyncRequestInfo initializer, NicoSessionInfo userInfo)
            : base(initializer, userInfo)
        {
            // nop
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchRequest" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="parent">これらの初期化情報を引き継ぐ元となるオブジェクト。</param>
        /// <param name="raiseCompleted">
        /// <see cref="WebServiceClient.NicoVideo.TagSearchRequest.AsyncCompleted" /> イベントを
        /// 発生させるかどうかを示す値。
        /// </param>
        public TagSearchRequest(NicoHttpRequest parent, Boolean raiseCompleted)
            : base(parent, raiseCompleted)
        {
            // nop
        }


        //
        // イベント
        //

        /// <summary>
        /// データの送信または取得の進行状況を追跡するためにアプリケーションで使用されるイベントを発生させます。
        /// </summary>
        public event TagSearchProgressEventHandler TagSearchProgress = null;

        /// <summary>
        /// アプリケーションが非同期操作をキャンセルしたかどうか、
        /// またはエラーが発生し処理を完了できなかったかどうかに関係なく、
        /// 非同期操作の終了時に発生します。
        /// </summary>
        public event TagSearchCompletedEventHandler TagSearchCompleted = null;


        //
        // プロパティ
        //

        /// <summary>
        /// 状態変更メッセージの型を表す識別子を取得します。
        /// </summary>
        public override Int32 TypeId
        {
            // Identifies this request as a tag search by converting the NicoRequestType value to
            // an integer.
            get { return (Int32)NicoRequestType.TagSearch; }
        }


        //
        // メソッド
        //

        /// <summary>
        /// 解放されていないリソースを解放し、必要に応じてマネージド リソースを解放します。
        /// </summary>
        public override void Dispose()
        {
            if (!_disposing)
            {
                lock (_syncTask)
                {
                    // Clearing _contents under _syncTask cannot interleave with OnAsyncCompleted,
                    // which takes the same lock to build its args. Once _contents is cleared,
                    // GetResponse and BeginGetResponse throw InvalidOperationException.
                    _contents = null;

                    base.Dispose();
                }
            }
        }

        /// <summary>
        /// 動画タグ検索に必要な情報を設定します。
        /// </summary>
        /// <param name="keyword">検索にかけるキーワード。</param>
        /// <param name="start">検索を開始するページ。</param>
        /// <param name="pages">検索するページ数。</param>
        internal void SetParam(String keyword, Int32 start, Int32 pages)
        {
            // Each call replaces the previous contents, so tags from an earlier search are dropped
            // and the new collection starts empty.
            _contents = new InternalContents(keyword, start, pages);
        }

        /// <summary>
        /// 非同期要求に対する応答を作成します。
        /// </summary>
        /// <returns>応答を表す <see cref="WebServiceClient.Net.AsyncWebResponse" /> クラスのインスタンス。</returns>
        protected override AsyncWebResponse CreateResponse()
        {
            // 応答情報を作成して返す
            return new TagSearchResponse(this, _response, _contents);
        }

        /// <summary>
        /// 非同期通信による応答を取得します。
        /// </summary>
        /// <returns>応答を表す <see cref="WebServiceClient.Net.AsyncWebResponse" /> クラスのインスタンス。</returns>
        internal override AsyncWebResponse GetResponse()
        {
            if (_contents == null)
            {
                // Without SetParam there is nothing to search for, so the request refuses to
                // start.
                throw new InvalidOperationException();
            }

            return base.GetResponse();
        }

        /// <summary>
        /// 非同期通信による応答の取得を開始します。
        /// </summary>
        internal override void BeginGetResponse()
        {
            if (_contents == null)
            {
                throw new InvalidOperationException();
            }

            base.BeginGetResponse();
        }

        /// <summary>
        /// ビジー状態の解除を試行します。
        /// </summary>
        /// <returns>応答を表す <see cref="WebServiceClient.Net.AsyncWebResponse" /> クラスのインスタンス。</returns>
        internal TagSearchResponse EndGetResponse()
        {
            if (_cancelled)
            {
                // Unlike GetResponse, this does not call the base class. It wraps the current
                // _response and _contents in a new TagSearchResponse, and throws
                // InvalidOperationException if the request was cancelled.
                throw new InvalidOperationException();
            }

            return new TagSearchResponse(this, _response, _contents);
        }

        /// <summary>
        /// 水面下の処理を実装するためにオーバーライドされます。
        /// </summary>
        protected override void RequestWorker()
        {
            // 要求時に発生する例外を包む
            try
            {
                NicoSearchTags tags = _contents.Tags;
                // offset holds how many tags the last progress event had reported, so it marks
                // where the current page's new tags begin.
                Int32 offset = 0;

                // ページ数に適した回数だけ繰り返す
                for (Int32 i = 0; i < _contents.Pages; i++)
                {
                    // 2回目以降は次の要求を待つ
                    if (i != 0)
                    {
                        // Called before every page after the first, never before the first.
                        OnAsyncNextRequest(this);
                    }

                    // キャンセルされていれば終了する
                    RaiseExceptionIfCancelled();

                    // 検索を行う URL を設定し応答を取得する
                    String url = String.Format(_userInfo.Url.TagSearch, HttpUtility.UrlEncode(_contents.Keyword).ToUpper(), _contents.Start + i);
                    // The URL comes from the TagSearch format with two values filled in. The first
                    // is the URL-encoded keyword upper-cased as a whole, so hex escapes and
                    // letters both end up upper case. The second is the page number Start + i;
                    // with Start 1, the third pass (i = 2) requests page 3. The page is fetched
                    // with TagSearchReferer as referer.
                    HttpGetResponse(url, _userInfo.Url.TagSearchReferer);

                    // 応答結果から検索を行う
                    Boolean next = _contents.SetSearchResult(GetResponseText().ToString());

                    // 進行中に応答を生成し情報を付加してイベントを発生させる
                    if (offset < tags.Count)
                    {
                        // A progress event is raised only when this page added tags. For example,
                        // if page 1 yields 20 tags, the event carries CurrentPage 1 and
                        // CurrentIndex 0, and offset becomes 20. A later page that adds none
                        // raises no event, and offset stays 20.
                        _contents.CurrentPage = i + 1;
                        _contents.CurrentIndex = offset;

                        TagSearchResponse response = new TagSearchResponse(this, _response, _contents);
                        TagSearchProgressEventArgs eventargs = new TagSearchProgressEventArgs(response, _contents);
                        // The handler gets a new TagSearchResponse over the current _response,
                        // together with the same contents object that later pages keep adding to.
                        ProgressInvoke(_invoker, TagSearchProgress, this, eventargs);

                        offset = tags.Count;
                    }

                    // 次のページがなければ終了する
                    if (!next)
                    {
                        // A page without a next-page link ends the loop early, even if fewer than
                        // Pages pages were read.
                        break;
                    }
                }

                // After the loop, CurrentIndex equals the tag count at the last progress event,
                // which is the total, since every page that added tags raised one. With Pages at 0
                // or less the loop never runs and CurrentIndex stays 0.
                _contents.CurrentIndex = offset;
            }
            catch (Exception e)
            {
                // Any failure surfaces as TagSearchException with the default message and the
                // original as inner exception. This includes whatever RaiseExceptionIfCancelled
                // throws and parse errors from a count.
                throw new TagSearchException(e);
            }
        }

        /// <summary>
        /// 非同期操作が完了時に発生します。
        /// </summary>
        /// <param name="request">発生元の要求オブジェクト。</param>
        /// <param name="response">対象とする応答情報。</param>
        /// <param name="args"><see cref="WebServiceClient.Net.AsyncCompletedEventArgs" /> クラス以外のイベント 引数。</param>
        protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // Completions from other requests pass straight to the base handler unchanged.
            if (ReferenceEquals(request, this))
            {
                lock (_syncTask)
                {
                    CloseResponse();

                    // After CloseResponse, the incoming response and args are replaced: the
                    // completion args are built from this request's own _response and _contents.
                    response = _response;
                    args = new TagSearchCompletedEventArgs(new TagSearchResponse(this, response, _contents), _contents);

                    // The base handler gets the TagSearchCompletedEventArgs as its extra args
                    // before the TagSearchCompleted subscribers run.
                    base.OnAsyncCompleted(request, response, args);
                    CompletedInvoke(_invoker, TagSearchCompleted, this, args as TagSearchCompletedEventArgs);
                    // Subscribers are cleared after the single invocation, so a later completion
                    // on this instance reaches none of them.
                    TagSearchCompleted = null;
                }
            }
            else
            {
                base.OnAsyncCompleted(request, response, args);
            }
        }

        /// <summary>
        /// ユーザー操作の進行状況を追跡するためのイベントを発生させます。
        /// </summary>
        /// <param name="invoker">イベント出力を操作する <see cref="System.ComponentModel.ISynchronizeInvoke" /> を実装した <see langword="interface" /> オブジェクト。</param>
        /// <param name="callback">イベント アクションが指定されたデリゲート。</param>
        /// <param name="sender">発生元の要求。</param>
        /// <param name="args">イベント データを含んでいる <see cref="WebServiceClient.NicoVideo.TagSearchProgressEventArgs" />。</param>
        protected static void ProgressInvoke(ISynchronizeInvoke invoker, TagSearchProgressEventHandler callback, NicoHttpRequest sender, TagSearchProgressEventArgs args)
        {
            // イベントを処理して良いならば
            if (callback != null)
            {
                // コントロールへの割り込みが必要ならば呼ぶ
                if (invoker != null && invoker.InvokeRequired)
                {
                    // ISynchronizeInvoke.Invoke is synchronous, so the worker waits until the
                    // handler has run on the invoker's thread.
                    invoker.Invoke(new InvokeDelegate(delegate { callback(sender, args); }), null);
                }
                else
                {
                    // With no invoker, or when already on the invoker's thread, the handler runs
                    // directly on the calling thread.
                    callback(sender, args);
                }
            }
        }

        /// <summary>
        /// 非同期操作の完了を示すイベントを発生させます。
        /// </summary>
        /// <param name="invoker">イベント出力を操作する <see cref="System.ComponentModel.ISynchronizeInvoke" /> を実装した <see langword="interface" /> オブジェクト。</param>
        /// <param name="callback">要求が終了した時に呼ばれる、イベント アクションが指定されたデリゲート。</param>
        /// <param name="sender">発生元の要求。</param>
        /// <param name="args">イベント データを含んでいる <see cref="WebServiceClient.NicoVideo.TagSearchCompletedEventArgs" />。</param>
        protected static void CompletedInvoke(ISynchronizeInvoke invoker, TagSearchCompletedEventHandler callback, NicoHttpRequest sender, TagSearchCompletedEventArgs args)
        {
            // イベントを処理して良いならば
            if (callback != null)
            {
                // コントロールへの割り込みが必要ならば呼ぶ
                if (invoker != null && invoker.InvokeRequired)
                {
                    // Uses the same marshalling as ProgressInvoke: the completing thread blocks
                    // until the handler returns on the invoker's thread.
                    invoker.Invoke(new InvokeDelegate(delegate { callback(sender, args); }), null);
                }
                else
                {
                    callback(sender, args);
                }
            }
        }


        //
        // 子クラス
        //

        /// <summary>
        /// 動画タグ検索の処理結果を格納するクラスです。
        /// </summary>
        [ComVisible(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal class InternalContents : TagSearchContents
        {
            //
            // コンストラクタ
            //

            /// <summary>
            /// <see cref="WebServiceClient.NicoVideo.TagSearchRequest.InternalContents" /> クラスの
            /// 新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="keyword">検索にかけるキーワード。</param>
            /// <param name="start">検索を開始するページ。</param>
            /// <param name="pages">検索するページ数。</param>
            public InternalContents(String keyword, Int32 start, Int32 pages)
            {
                // A null keyword is stored as empty, matching the base constructor's default.
                _keyword = keyword ?? String.Empty;
                _start = start;
                // Pages caps the number of fetches in RequestWorker; zero or a negative value
                // means no page is requested.
                _pages = pages;
            }


            //
            // 公開プロパティ
            //

            /// <summary>
            /// 検索したページの現在位置を取得または設定します。
            /// </summary>
            public Int32 CurrentPage
            {
                // These are writable counterparts of the base read-only CurrentPage and
                // CurrentIndex, set by RequestWorker. Code holding a TagSearchContents reference
                // reads the base properties, which return the same fields.
                get { return _currentPage; }
                set { _currentPage = value; }
            }

            /// <summary>
            /// 検索されたデータの現在位置を取得または設定します。
            /// </summary>
            public Int32 CurrentIndex
            {
                get { return _currentIndex; }
                set { _currentIndex = value; }
            }


            //
            // メソッド
            //

            /// <summary>
            /// 取得処理を試行し結果を格納します。
            /// </summary>
            /// <param name="html">解析する HTML 文字列。</param>
            /// <returns>続きがあれば <see langword="true" />、終端の検索結果ならば <see langword="false" />。</returns>
            public new Boolean SetSearchResult(String html)
            {
                // Exposes the protected parser to TagSearchRequest. Each call adds to the same tag
                // collection, which is how tags from several pages accumulate.
                return base.SetSearchResult(html);
            }
        }
    }
}
