using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 非同期HTTPリクエストに対するレスポンスを格納し、処理の状態を確認するためのメソッドを提供します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IAsyncHttpResponse))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("ContentType = {ContentType}, ContentLength = {ContentLength}")]
    public class AsyncHttpResponse : AsyncWebResponse, IAsyncHttpResponse
    {
        #region フィールド

        /// <summary>
        /// HTTP GETリクエストの場合、<c>Content</c>に書き込まれるデータに付与されるヘッダーです。
        /// </summary>
        protected ContentDisposition _contentDisposition;

        #endregion

        /// <summary>
        /// 新しい<see cref="AsyncHttpResponse"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request">応答に対するリクエストのインスタンス。</param>
        /// <param name="response">リクエストに対する応答のインスタンス。</param>
        public AsyncHttpResponse(AsyncWebRequest request, WebResponse response)
            : base(request, response)
        {
        }

        #region プロパティ

        /// <summary>
        /// 現在の<see cref="AsyncHttpResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合は、その内容を<see cref="ExceptionInfo"/>で取得します。
        /// </summary>
        /// <value>
        /// <see cref="AsyncHttpResponse"/>のリクエストまたは応答処理中に、
        /// その処理をキャンセルせざる得ない例外エラーが発生した場合、その原因を格納する<see cref="ExceptionInfo"/>。
        /// それ以外の場合は<c>null</c>。
        /// </value>
        ExceptionInfo IAsyncHttpResponse.Error
        {
            get
            {
                if (_request.Error == null)
                {
                    return null;
                }
                return new ExceptionInfo(_request.Error);
            }
        }

        /// <summary>
        /// 受信したデータのバイト数を取得します。
        /// </summary>
        /// <value>受信したデータのバイト数。データが送信されない場合に考えられる値は 0 ですが、<c>-1</c> が返される場合もあります。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest{TRequest, TResponse, TResult}.BeginGetResponse"/>メソッドまたは
        /// <see cref="AsyncWebRequest{TRequest, TResponse, TResult}.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncHttpResponse"/>の場合のみに限られます。<br/>
        /// <see cref="AsyncHttpResponse"/>は参照しているデータのバイト数が不明の場合、次の値を返します。
        /// <list type="table">
        /// <listheader>
        /// <term>オブジェクト</term>
        /// <description>条件</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="AsyncHttpResponse"/></term>
        /// <description>
        /// データのバイト数が事前にわからない場合、またはインスタンスが参照しているデータにチャンク転送エンコードが使用されている場合
        /// </description>
        /// </item>
        /// </list>
        /// Webプロトコルがデータの送信に [Transfer-Encoding: chunked](http://tools.ietf.org/html/rfc2616#section-3.6.1) ヘッダー
        /// を使用して HTTP 1.1 で最初に導入されたチャンク転送エンコードをサポートしている場合、一部のサーバーはヘッダーで使用しているかどうかを知らせます。
        /// <br/><br/>
        /// 非同期リクエストの参照には<see cref="IAsyncHttpResponse.Error"/>プロパティを、処理が完了しているかどうかは<see cref="IAsyncHttpResponse.IsCompleted"/>プロパティを使用し、
        /// バックグラウンド処理の識別番号は<see cref="IAsyncHttpResponse.TaskId"/>プロパティを使用します。
        /// </remarks>
        int IAsyncHttpResponse.ContentLength
        {
            get
            {
                return (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;
            }
        }

        /// <summary>
        /// ヘッダー情報を含むコレクションを取得します。
        /// このプロパティは<see cref="IAsyncHttpResponse"/>で使用する場合にのみ、
        /// <see cref="WebHeaders"/>クラスを戻り値として返します。
        /// </summary>
        /// <value>ヘッダー情報を含むコレクション。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncWebRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncWebRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        WebHeaders IAsyncHttpResponse.Headers
        {
            get
            {
                return new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);
            }
        }

        /// <summary>
        /// HTTP GET リクエストの場合、<c>Content</c>に書き込まれるデータに付与されるヘッダーを取得します。
        /// </summary>
        /// <value><c>Content</c>に書き込まれるデータに付与される<see cref="ContentDisposition"/>クラスのインスタンス。ヘッダーが存在しない場合は<c>null</c>。</value>
        public ContentDisposition ContentDisposition
        {
            get { return GetContentDisposition(); }
        }

        /// <summary>
        /// 処理しているサーバーリクエストのURIを取得します。
        /// </summary>
        /// <value>処理しているサーバーリクエストのURI。</value>
        string IAsyncHttpResponse.ResponseUri
        {
            get { return RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri; }
        }

        /// <summary>
        /// サーバーによって返されたコンテンツの文字セットを取得します。
        /// </summary>
        /// <value>応答の文字セット。文字セットが不明の場合、<c>null</c>。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncHttpRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncHttpRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        public string CharacterSet
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).CharacterSet;
            }
        }

        /// <summary>
        /// サーバーによって返されたコンテンツのエンコード形式を取得します。
        /// </summary>
        /// <value>応答のエンコード形式。</value>
        /// <remarks>
        /// このプロパティにアクセスすることが出来るのは、
        /// <see cref="AsyncHttpRequest.BeginGetResponse"/>メソッドまたは<see cref="AsyncHttpRequest.EndGetResponse"/>メソッドの
        /// コールバックメソッドに渡される<see cref="AsyncWebResponse"/>の場合のみに限られます。
        /// </remarks>
        public string ContentEncoding
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ContentEncoding;
            }
        }

        /// <summary>
        /// 応答に関連付けられている<see cref="CookieCollection"/>クラスのインスタンスを取得します。
        /// </summary>
        /// <value>このインスタンスに保存されている<see cref="CookieCollection"/>クラスのインスタンス。</value>
        public CookieCollection Cookies
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies;
            }
        }

        /// <summary>
        /// 応答に関連付けられている<see cref="CookieCollection"/>クラスのインスタンスを取得します。
        /// このプロパティは<see cref="IAsyncHttpResponse"/>で使用する場合にのみ、
        /// <see cref="WebCookieCollection"/>クラスを戻り値として返します。
        /// </summary>
        /// <value>このインスタンスに保存されている<see cref="CookieCollection"/>クラスのインスタンス。</value>
        WebCookieCollection IAsyncHttpResponse.Cookies
        {
            get
            {
                return new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);
            }
        }

        /// <summary>
        /// HTTP <c>Last-Modified</c> ヘッダー値を取得します。
        /// </summary>
        /// <value><c>Last-Modified</c> が返す<see cref="DateTime"/>。</value>
        public DateTime LastModified
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).LastModified;
            }
        }

        /// <summary>
        /// 応答を返すために使用される HTTP メソッドを取得します。
        /// </summary>
        /// <value>応答を返すために使用される HTTP メソッド。</value>
        public string Method
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).Method;
            }
        }

        /// <summary>
        /// サーバーが返す HTTP プロトコルのバージョンを取得します。
        /// </summary>
        /// <value>サーバーの HTTP バージョン。</value>
        public Version ProtocolVersion
        {
            get
            {
                return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion;
            }
        }

        /// <summary>
        /// サーバーが返す HTTP プロトコルのバージョンを取得します。
        /// このプロパティは<see cref="IAsyncHttpResponse"/>で使用する場合にのみ、
        /// サーバーの HTTP バージョンを<see cref="Version.ToString()"/>で返します。
        /// </summary>
        /// <value>サーバーの HTTP バージョンの文字列値。</value>
        string IAsyncHttpResponse.ProtocolVersion
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString(); }
        }

        /// <summary>
        /// 応答を処理するサーバーの名前を取得します。
        /// </summary>
        /// <value>応答を処理するサーバーの名前。</value>
        public string Server
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).Server; }
        }

        /// <summary>
        /// 応答のステータスコードを表す<see cref="HttpStatusCode"/>を取得します。
        /// </summary>
        /// <value>応答のステータスコードを表す<see cref="HttpStatusCode"/>。</value>
        public HttpStatusCode StatusCode
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode; }
        }

        /// <summary>
        /// 応答のステータスコードを取得します。
        /// このプロパティは<see cref="IAsyncHttpResponse"/>で使用する場合にのみ<see cref="int"/>に変換して返します。
        /// </summary>
        /// <value>応答のステータスコードを格納した<see cref="int"/>。</value>
        int IAsyncHttpResponse.StatusCode
        {
            get
            {
                return (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;
            }
        }

        /// <summary>
        /// 応答に関連付けられている HTTP ステータス コード のテキストを取得します。
        /// </summary>
        /// <value>応答に関連付けられているテキスト。</value>
        public string StatusDescription
        {
            get { return RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusDescription; }
        }

        #endregion

        #region プロパティの情報取得メソッド

        /// <summary>
        /// HTTP GET リクエストの場合、<c>Content</c>に書き込まれるデータに付与される<see cref="ContentDisposition"/>を取得します。
        /// </summary>
        /// <returns><c>Content</c>に書き込まれるデータに付与される<see cref="ContentDisposition"/>クラスのインスタンス。ヘッダーが存在しない場合は<c>null</c>。</returns>
        private ContentDisposition GetContentDisposition()
        {
            if (_contentDisposition == null)
            {
                var value = _response.Headers["Content-Disposition"];
                if (value != null)
                {
                    _contentDisposition = new ContentDisposition(value);
                }
            }
            return _contentDisposition;
        }

        #endregion
    }
}
