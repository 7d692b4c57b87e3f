using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// テキストのダウンロードに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("534CB535-760F-44a9-BC35-5C4ECFA03D7F")]
    public interface IHttpDownloadTextResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        HttpDownloadTextContents Contents { get; }

        [DispId(6)]
        string CharacterSet { get; }

        [DispId(7)]
        ContentDisposition ContentDisposition { get; }

        [DispId(8)]
        string ContentEncoding { get; }

        [DispId(9)]
        int ContentLength { get; }

        [DispId(10)]
        string ContentType { get; }

        [DispId(11)]
        WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebHeaders Headers { get; }

        [DispId(13)]
        bool IsFromCache { get; }

        [DispId(14)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(15)]
        DateTime LastModified { get; }

        [DispId(16)]
        string Method { get; }

        [DispId(17)]
        string ProtocolVersion { get; }

        [DispId(18)]
        string ResponseUri { get; }

        [DispId(19)]
        string Server { get; }

        [DispId(20)]
        int StatusCode { get; }

        [DispId(21)]
        string StatusDescription { get; }
    }
}
