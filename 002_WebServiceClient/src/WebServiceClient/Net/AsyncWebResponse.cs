using System;
using System.Net;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 非同期リクエストに対するレスポンスを格納し、処理の状態を確認するためのメソッドを提供します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IAsyncWebResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("ContentType = {ContentType}, ContentLength = {ContentLength}")]
    public class AsyncWebResponse : IAsyncWebResponse
    {
        #region フィールド

        /// <summary>
        /// 使用しているインスタンスの関連付けられているリクエストのインスタンスです。
        /// </summary>
        protected AsyncWebRequest _request;

        /// <summary>
        /// HTTP応答のインスタンスです。
        /// </summary>
        protected WebResponse _response;

        #endregion

        #region 内部プロパティ

        /// <summary>
        /// 使用しているインスタンスの関連付けられている応答のインスタンスを取得します。
        /// </summary>
        internal WebResponse InternalResponse
        {
            get { return _response; }
        }

        #endregion

        /// <summary>
        /// 新しい<see cref="AsyncWebResponse"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request">応答に対するリクエストのインスタンス。</param>
        /// <param name="response">リクエストに対する応答のインスタンス。</param>
        public AsyncWebResponse(AsyncWebRequest request, WebResponse response)
        {
            _request = request;
            _response = response;
        }

        #region プロパティ

        /// <summary>
        /// バックグラウンドでの処理の識別番号を取得します。
        /// </summary>
        /// <value>バックグラウンドでの処理の識別番号。</value>
        public int TaskId
        {
            get { return _request.TaskId; }
        }

        /// <summary>
        /// リクエストがユーザーによってキャンセルされたかどうかの値を取得します。
        /// </summary>
        /// <value>リクエストがユーザーによってキャンセルされた場合は<c>true</c>、それ以外の場合は<c>false</c>。</value>
        public bool Cancelled
        {
            get { return _request.Cancelled; }
        }

        /// <summary>
        /// 現在の<see cref="AsyncWebResponse"/>のバックグラウンドでの処理が完了しているかどうかの値を取得します。
        /// </summary>
        /// <value>
        /// 現在の<see cref="AsyncWebResponse"/>のバックグラウンドでの処理が完了している場合は<c>true</c>、それ以外の場合は<c>false</c>。
        /// </value>
        public bool IsCompleted
        {
            get { return _request.IsCompleted; }
        }

        /// <summary>
        /// 現在の<see cref="AsyncWebResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合は、その内容を<see cref="Exception"/>で取得します。
        /// </summary>
        /// <value>
        /// <see cref="AsyncWebResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合、その原因を格納する<see cref="Exception"/>。
        /// それ以外の場合は<c>null</c>。
        /// </value>
        public Exception Error
        {
            get { return _request.Error; }
        }

        /// <summary>
        /// 現在の<see cref="AsyncWebResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合は、その内容を<see cref="ExceptionInfo"/>で取得します。
        /// </summary>
        /// <value>
        /// <see cref="AsyncWebResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合、その原因を格納する<see cref="ExceptionInfo"/>。
        /// それ以外の場合は<c>null</c>。
        /// </value>
        ExceptionInfo IAsyncWebResponse.Error
        {
            get
            {
                if (_request.Error != null)
                {
                    return new ExceptionInfo(_request.Error);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 受信したデータのバイト数を取得します。
        /// </summary>
        /// <value>受信したデータのバイト数。</value>
        public long ContentLength
        {
            get
            {
                return RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;
            }
        }

        /// <summary>
        /// 受信したデータのバイト数を取得します。
        /// </summary>
        /// <value>受信したデータのバイト数。データが送信されない場合に考えられる値は 0 ですが、<c>-1</c> が返される場合もあります。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncWebRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。<br/>
        /// <see cref="AsyncWebResponse"/>は参照しているデータのバイト数が不明の場合、次の値を返します。
        /// <list type="table">
        /// <listheader>
        /// <term>オブジェクト</term>
        /// <description>条件</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="AsyncWebResponse"/></term>
        /// <description>
        /// データのバイト数が事前にわからない場合、またはインスタンスが参照しているデータにチャンク転送エンコードが使用されている場合
        /// </description>
        /// </item>
        /// </list>
        /// Webプロトコルがデータの送信に [Transfer-Encoding: chunked](http://tools.ietf.org/html/rfc2616#section-3.6.1) ヘッダー
        /// を使用して HTTP 1.1 で最初に導入されたチャンク転送エンコードをサポートしている場合、一部のサーバーはヘッダーで使用しているかどうかを知らせます。
        /// <br/><br/>
        /// 非同期リクエストの参照には<see cref="Error"/>プロパティを、処理が完了しているかどうかは<see cref="IsCompleted"/>プロパティを使用し、
        /// バックグラウンド処理の識別番号は<see cref="TaskId"/>プロパティを使用します。
        /// </remarks>
        int IAsyncWebResponse.ContentLength
        {
            get { return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength; }
        }

        /// <summary>
        /// 受信したコンテンツのタイプを取得します。
        /// </summary>
        /// <value>コンテンツのタイプ。コンテンツのタイプが不明の場合は、<c>null</c>。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncWebRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        public string ContentType
        {
            get
            {
                return RaiseExceptionIfNecessary<WebResponse>(_response).ContentType;
            }
        }

        /// <summary>
        /// ヘッダー情報を含むコレクションを取得します。
        /// </summary>
        /// <value><see cref="WebHeaderCollection"/>クラスのインスタンス。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncWebRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        public WebHeaderCollection Headers
        {
            get
            {
                return RaiseExceptionIfNecessary<WebResponse>(_response).Headers;
            }
        }

        /// <summary>
        /// ヘッダー情報を含むコレクションを取得します。
        /// このプロパティは<see cref="IAsyncWebResponse"/>で使用する場合にのみ、
        /// <see cref="WebHeaders"/>クラスを戻り値として返します。
        /// </summary>
        /// <value>ヘッダー情報を含むコレクション。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncWebRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        WebHeaders IAsyncWebResponse.Headers
        {
            get
            {
                return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
            }
        }

        /// <summary>
        /// 応答がインターネットリソースキャッシュから返されたかどうかの値を取得します。
        /// </summary>
        /// <value>現在の応答がインターネットリソースキャッシュから返された場合は<c>true</c>、それ以外の場合は<c>false</c>。</value>
        public bool IsFromCache
        {
            get
            {
                return RaiseExceptionIfNecessary<WebResponse>(_response).IsFromCache;
            }
        }

        /// <summary>
        /// サーバーが接続の認証に成功したかどうかの値を取得します。
        /// </summary>
        /// <value>サーバーが接続の認証に成功した場合は<c>true</c>、それ以外の場合は<c>false</c>。</value>
        public bool IsMutuallyAuthenticated
        {
            get { return RaiseExceptionIfNecessary<WebResponse>(_response).IsMutuallyAuthenticated; }
        }

        /// <summary>
        /// 処理しているサーバーリクエストのURIを取得します。
        /// </summary>
        /// <value>処理しているサーバーリクエストのURI。</value>
        public Uri ResponseUri
        {
            get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri; }
        }

        /// <summary>
        /// 処理しているサーバーリクエストのURIを取得します。
        /// </summary>
        /// <value>処理しているサーバーリクエストのURI。</value>
        /// <remarks>このプロパティは<see cref="IAsyncWebResponse"/>で使用する場合にのみ<see cref="Uri.AbsoluteUri"/>を戻り値として返します。</remarks>
        string IAsyncWebResponse.ResponseUri
        {
            get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
        }

        #endregion

        /// <summary>
        /// 指定したオブジェクトが<c>null</c>の場合は例外を発生させ、<c>null</c>でない場合は指定された型に変換して返します。
        /// </summary>
        /// <typeparam name="T">変換するオブジェクトの型。</typeparam>
        /// <param name="value">指定するオブジェクト。</param>
        /// <returns>指定されたオブジェクトを<typeparamref name="T"/>に変換して返します。変換できない場合は<c>null</c>。</returns>
        /// <exception cref="InvalidOperationException">指定した<paramref name="value"/>が<c>null</c>の場合。</exception>
        protected virtual T RaiseExceptionIfNecessary<T>(object value)
            where T : class
        {
            if (value == null)
            {
                throw new InvalidOperationException();
            }
            return value as T;
        }
    }
}
