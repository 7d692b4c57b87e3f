namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;

    /// <summary>
    /// サムネイル API 処理の応答結果のインターフェイスを表します。
    /// </summary>
    [Guid("8E5367F2-8948-4626-8670-6BC8BC7AB364")]
    public interface IThumbnailInfoResponse
    {
        //========================================
        // WebResponse から
        //========================================
        /// <summary>
        /// タスク識別子を取得します。
        /// </summary>
        [DispId(1)]
        new int TaskId { get; }

        /// <summary>
        /// タスクの中止要求に成功したかどうかを取得します。
        /// </summary>
        [DispId(2)]
        new bool Cancelled { get; }

        /// <summary>
        /// タスクを完了したかどうかを取得します。
        /// </summary>
        [DispId(3)]
        new bool IsCompleted { get; }

        /// <summary>
        /// 処理中に発生した例外を取得します。
        /// </summary>
        [DispId(4)]
        new ExceptionInfo Error { get; }

        /// <summary>
        /// 要求の結果を取得します。
        /// </summary>
        [DispId(5)]
        new ThumbnailInfoContents Contents { get; }

        /// <summary>
        /// リクエストの文字エンコーディングの取得に使用します。
        /// </summary>
        [DispId(6)]
        new string CharacterSet { get; }

        /// <summary>
        /// 応答で返された Content-Disposition ヘッダーの値を取得します。
        /// </summary>
        [DispId(7)]
        new WebServiceClient.Net.ContentDisposition ContentDisposition { get; }

        /// <summary>
        /// 応答で返された Content-Encoding ヘッダーの値を取得します。
        /// </summary>
        [DispId(8)]
        new string ContentEncoding { get; }

        /// <summary>
        /// 取得したデータのバイト数からなる Content-Length ヘッダーの値を取得します。
        /// </summary>
        [DispId(9)]
        new int ContentLength { get; }

        /// <summary>
        /// 応答で返された Content-Type ヘッダーの値を取得します。
        /// </summary>
        [DispId(10)]
        new string ContentType { get; }

        /// <summary>
        /// 応答に関連付けられた Cookie を含む Cookie のコレクションを取得します。
        /// </summary>
        [DispId(11)]
        new WebServiceClient.Net.WebCookieCollection Cookies { get; }

        /// <summary>
        /// 応答に関連付けられている名前と値のペアからなるコレクションを取得します。
        /// </summary>
        [DispId(12)]
        new WebServiceClient.Net.WebHeaders Headers { get; }

        /// <summary>
        /// 応答がキャッシュからのものかどうかを示す値を取得します。
        /// </summary>
        [DispId(13)]
        new bool IsFromCache { get; }

        /// <summary>
        /// サーバー認証が相互かどうかを示す値を取得します。
        /// </summary>
        [DispId(14)]
        new bool IsMutuallyAuthenticated { get; }

        /// <summary>
        /// 応答に関連付けられている最終変更日を取得します。
        /// </summary>
        [DispId(15)]
        new DateTime LastModified { get; }

        /// <summary>
        /// 応答で返された方法を取得します。
        /// </summary>
        [DispId(16)]
        new string Method { get; }

        /// <summary>
        /// 応答で返されたプロトコルのバージョンを取得します。
        /// </summary>
        [DispId(17)]
        new string ProtocolVersion { get; }

        /// <summary>
        /// 応答で返されたリソースの URI を取得します。
        /// </summary>
        [DispId(18)]
        new string ResponseUri { get; }

        /// <summary>
        /// 応答に関連付けられているサーバーの名前を取得します。
        /// </summary>
        [DispId(19)]
        new string Server { get; }

        /// <summary>
        /// 応答の状態を取得します。
        /// </summary>
        [DispId(20)]
        new int StatusCode { get; }

        /// <summary>
        /// HTTP プロトコルの状態コードに関連付けられた説明を取得します。
        /// </summary>
        [DispId(21)]
        new string StatusDescription { get; }
        //========================================
        // NicoApiResponse から
        //========================================
        /// <summary>
        /// 処理に使用された Cookie 内のログイン状態が有効かどうかを取得します。
        /// </summary>
        [DispId(22)]
        new bool LoggedIn { get; }
    }
}
