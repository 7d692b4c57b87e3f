/*
 * Downloads the text of an HTTP response asynchronously and hands it to a single completion
 * handler as a read-only multi-line string. SetParam must run first: it creates the contents
 * object holding URL, referer and parameter, and GetResponse and BeginGetResponse throw
 * InvalidOperationException until it has. RequestWorker performs the request, stores the received
 * text in that contents object, and wraps any failure in HttpDownloadTextException. When this
 * request finishes, OnAsyncCompleted holds the _syncTask lock while it closes the response, builds
 * typed event arguments and raises DownloadTextCompleted. The event goes through the invoker's
 * thread when that is required, and the handler is then dropped so it cannot fire again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using WebServiceClient.Text;

namespace WebServiceClient.Net
{
   #region オブジェクトの定義
   /// <summary>
   /// HTML 要求の要求先の URI や要求の種類、要求を受信したタイミングを使用して要求するメソッドを提供します。
   /// </summary>
   [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IAsyncHttpRequest))]
   [TypeConverter(typeof(ExpandableObjectConverter)), DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
   public class HttpDownloadTextRequest : AsyncHttpRequest
   {
      #region フィールド変数
      /// <summary>実際にダウンロードした要求先のテキスト情報</summary>
      protected InternalContents _contents;
      /// <summary>非同期ダウンロードが完了した場合に発生</summary>
      private HttpDownloadTextCompletedEventHandler _DownloadTextCompleted;
      #endregion
      #region 構築/消滅
      /// <summary>
      /// 指定したパラメータを使用して <see cref="HttpDownloadTextRequest"/> クラスの新しいインスタンスを初期化します。
      /// </summary>
      /// <param name="initializer">非同期ダウンロードに必要なオブジェクトのコレクションを設定します。</param>
      public HttpDownloadTextRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo) : base(initializer, sessionInfo) { /* nothing */ }

      /// <summary>
      /// 指定したパラメータを使用して <see cref="HttpDownloadTextRequest"/> クラスの新しいインスタンスを初期化します。
      /// </summary>
      /// <param name="parent">複数スレッドで使用可能な非同期データ取得のユーティリティクラスを設定します。</param>
      /// <param name="raiseCompleted">非同期ダウンロードが完了した段階で、完了通知を上げる場合に true を設定します。</param>
      public HttpDownloadTextRequest(AsyncWebRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) { /* nothing */ }

      /// <summary>
      /// 使用されているすべてのリソースを解放します。
      /// </summary>
      public override void Dispose()
      {
         // Taking the _syncTask lock here means contents cannot be cleared while OnAsyncCompleted
         // is building its event arguments under the same lock.
         if( _disposing == false ) {
            lock( _syncTask ) {
               _contents = null;
               base.Dispose();
            }
         }
      }
      #endregion
      #region 通知イベント
      /// <summary>
      /// 非同期ダウンロードが完了した場合に発生します。 
      /// </summary>
      /// <remarks>この通知だけ、唯一のデリゲートをサポートしています。</remarks>
      public event HttpDownloadTextCompletedEventHandler DownloadTextCompleted
      {
         // On instance accessors, Synchronized locks the instance, so concurrent add and remove
         // calls cannot lose a handler.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add { _DownloadTextCompleted += value; }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove { _DownloadTextCompleted -= value; }
      }
      #endregion
      #region プロパティ
      /// <summary>
      /// インスタンスの種類を表す一意な数値を取得します。
      /// </summary>
      public override int TypeId { get { return 1; } }
      #region 設定機能
      /// <summary>
      /// Replaces any earlier contents object; InternalContents turns null arguments into empty
      /// strings.
      /// </summary>
      internal void SetParam(string url, string referer, string param)
      {
         _contents = new InternalContents(url, referer, param);
      }
      #endregion

      #endregion
      #region 要求先/応答内容取得に関する機能
      /// <summary>
      /// HTML 応答のインスタンスを作成します。
      /// </summary>
      /// <returns>応答インスタンス</returns>
      protected override AsyncWebResponse CreateResponse()
      {
         return new HttpDownloadTextResponse(this, _response, _contents);
      }

      /// <summary>
      /// 応答ストリームを開きます。
      /// </summary>
      /// <remarks>
      /// 応答ストリームを開いた後は、取得処理が終了するまで <see cref="GetResponse"/> メソッドは例外を発生します。
      /// </remarks>
      internal override AsyncWebResponse GetResponse()
      {
         // Precondition: SetParam must have been called, or there is no URL to request.
         if( _contents == null ) { throw new InvalidOperationException(); }
         return base.GetResponse();
      }

      /// <summary>
      /// 非同期要求を開始します。
      /// </summary>
      /// <remarks>このメソッドは <see cref="HttpDownloadTextResponse"/> 取得後、応答が完了するまで繰り返し例外を発生します。</remarks>
      internal override void BeginGetResponse()
      {
         if( _contents == null ) { throw new InvalidOperationException(); }
         base.BeginGetResponse();
      }

      /// <summary>
      /// 非同期要求を終了させます。
      /// </summary>
      /// <returns><see cref="HttpDownloadTextResponse"/> が返ります。</returns>
      internal virtual HttpDownloadTextResponse EndGetResponse()
      {
         // Checks only the cancellation flag, not _contents, and builds a new response object on
         // every call.
         if( _cancelled ) { throw new InvalidOperationException(); }
         return new HttpDownloadTextResponse(this, _response, _contents);
      }
      #endregion
      #region 要求の処理本体
      /// <summary>
      /// The cancellation check comes first, so a request that is already cancelled makes no
      /// network call. Every exception, the cancellation one included, is rethrown as
      /// HttpDownloadTextException with the original as its inner exception.
      /// </summary>
      protected override void RequestWorker()
      {
         try {
            RaiseExceptionIfCancelled();
            // 応答データ受信。HTTP プロトコルのバージョンや受信サイズがここで分かる
            HttpGetResponse(_contents.Url, _contents.Referer, _contents.Param, 0, -1);
            // The text is kept in the shared contents object, so both the response and the event
            // arguments built later can read it.
            _contents.MultiLine = new ReadOnlyMultiLineString(GetResponseText());
         }
         catch( Exception ex ) {
            throw new HttpDownloadTextException(ex);
         }
      }
      #endregion
      #region 非同期要求の開始/終了/キャンセル
      /// <summary>
      /// Only forwards to the base class; it adds no behaviour of its own.
      /// </summary>
      protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
      {
         base.OnAsyncProgress(request, download, milliseconds);
      }

      protected override void OnAsyncCompleted(AsyncWebRequest request, System.Net.WebResponse response, EventArgs args)
      {
         // Only completions of this exact instance get the typed event here; any other request is
         // passed straight to the base handling.
         if( request == this ) {
            // このクラスのオブジェクトの非同期通知の場合はこちらで処理
            lock( _syncTask ) {
               CloseResponse();
               // The incoming response and args are replaced by the stored response and by typed
               // arguments, and these are what the base class receives as well.
               response = _response;
               args = new HttpDownloadTextCompletedEventArgs(new HttpDownloadTextResponse(this, response, _contents), _contents);
               CompletedInvoke(_invoker, _DownloadTextCompleted, this, args as HttpDownloadTextCompletedEventArgs);
               // Clearing the handler after one call makes the event fire at most once per request
               // and releases the subscribers.
               _DownloadTextCompleted = null;
               base.OnAsyncCompleted(request, response, args);
            }
         }
         else {
            // 継承先クラスのオブジェクトはAsyncWebRequest へ
            base.OnAsyncCompleted(request, response, args);
         }
      }
      #endregion
      #region コールバック処理
      protected static void CompletedInvoke(ISynchronizeInvoke invoker, HttpDownloadTextCompletedEventHandler callback, AsyncHttpRequest sender, HttpDownloadTextCompletedEventArgs args)
      {
         if( callback != null ) {
            // Invoke on an ISynchronizeInvoke blocks until the handler has run on the invoker's
            // thread; without an invoker, or when no marshalling is needed, the handler runs on
            // the current thread.
            if( invoker != null && invoker.InvokeRequired ) {
               invoker.Invoke(new AsyncWebRequest.InvokeDelegate(() => callback(sender, args)), null);
            }
            else {
               callback(sender, args);
            }
         }
      }
      #endregion
      #region 入れ子：テキスト形式のダウンロード情報
      /// <summary>
      /// IHttpDownloadTextContentsの実装クラスです。このクラスは対象外です。
      /// </summary>
      [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
      protected internal class InternalContents : HttpDownloadTextContents
      {
         public InternalContents(string url, string referer, string param)
         {
            // Null inputs become empty strings, so later reads of Url, Referer and Param never see
            // null.
            _url = url ?? "";
            _referer = referer ?? "";
            _param = param ?? "";
         }

         public ReadOnlyMultiLineString MultiLine
         {
            get { return _string; }
            set { _string = value; }
         }
      }
      #endregion
   }
   #endregion
}
