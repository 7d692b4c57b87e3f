/*
 * Adds a typed contents object to the HTTP response wrapper, given once at construction alongside
 * the request and response. The request and response go to the base class, which answers status
 * and header queries from the wrapped response, while the contents are kept here and returned
 * unchanged.
 */
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// 非同期HTTPリクエストに対するレスポンスを格納し、処理の状態を確認するためのメソッドを提供します。
    /// </summary>
    /// <typeparam name="TContents">ストリーム中のすべてのデータのコンテンツを表すクラスの型。</typeparam>
    [ComVisible(false)]
    public abstract class AsyncHttpResponse<TContents> : AsyncHttpResponse
    {
        #region フィールド

        /// <summary>
        /// ストリーム中のすべてのデータのコンテンツを表すクラスのインスタンスです。
        /// </summary>
        protected TContents _contents;

        #endregion

        /// <summary>
        /// 新しい<see cref="AsyncHttpResponse{TContents}"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request">応答に対するリクエストのインスタンス。</param>
        /// <param name="response">リクエストに対する応答のインスタンス。</param>
        /// <param name="contents">応答から取得した<typeparamref name="TContents"/>。</param>
        public AsyncHttpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
            : base(request, response)
        {
            // Stored without any check, so a null or default TContents is kept as is and later
            // returned by Contents.
            _contents = contents;
        }

        #region プロパティ

        /// <summary>
        /// ストリーム中のすべてのデータのコンテンツを表すクラス<typeparamref name="TContents"/>を取得します。
        /// </summary>
        /// <value>ストリーム中のすべてのデータのコンテンツを表すクラス<typeparamref name="TContents"/>。</value>
        public TContents Contents
        {
            // Unlike the base properties, which throw InvalidOperationException through
            // RaiseExceptionIfNecessary when the response is null, this getter returns the stored
            // value directly and works even without a response.
            get { return _contents; }
        }

        #endregion
    }
}
