using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期 HTTP リクエストに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("5434B66A-C392-46c7-A83A-CCBE3B671C0D")]
    public interface IAsyncHttpResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        string CharacterSet { get; }

        [DispId(6)]
        ContentDisposition ContentDisposition { get; }

        [DispId(7)]
        string ContentEncoding { get; }

        [DispId(8)]
        int ContentLength { get; }

        [DispId(9)]
        string ContentType { get; }

        [DispId(10)]
        WebCookieCollection Cookies { get; }

        [DispId(11)]
        WebHeaders Headers { get; }

        [DispId(12)]
        bool IsFromCache { get; }

        [DispId(13)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(14)]
        DateTime LastModified { get; }

        [DispId(15)]
        string Method { get; }

        [DispId(16)]
        string ProtocolVersion { get; }

        [DispId(17)]
        string ResponseUri { get; }

        [DispId(18)]
        string Server { get; }

        [DispId(19)]
        int StatusCode { get; }

        [DispId(20)]
        string StatusDescription { get; }
    }
}
