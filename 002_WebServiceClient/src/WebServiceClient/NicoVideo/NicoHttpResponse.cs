using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// ニコニコ動画サイトからの応答を格納し、処理の状態を確認するためのメソッドを提供します。
    /// </summary>
    /// <typeparam name="TContents">ストリーム中のすべてのデータのコンテンツを表すデータ構造。</typeparam>
    [ComVisible(false)]
    public abstract class NicoHttpResponse<TContents> : AsyncHttpResponse<TContents>
    {
        /// <summary>
        /// 新しい<see cref="NicoHttpResponse{TContents}"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="request"><see cref="NicoHttpResponse{TContents}"/>に対するリクエストのインスタンス。</param>
        /// <param name="response">リクエストに対する応答のインスタンス。</param>
        /// <param name="contents">応答から取得した<typeparamref name="TContents"/>。</param>
        public NicoHttpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
            : base(request, response, contents)
        {
        }
    }
}
