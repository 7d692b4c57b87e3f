using System;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期 FTP リクエストに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("F3B996D4-981D-4e2c-98AE-D792BF0DF2F4")]
    public interface IAsyncFtpResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        string BannerMessage { get; }

        [DispId(6)]
        int ContentLength { get; }

        [DispId(7)]
        string ContentType { get; }

        [DispId(8)]
        string ExitMessage { get; }

        [DispId(9)]
        WebHeaders Headers { get; }

        [DispId(10)]
        bool IsFromCache { get; }

        [DispId(11)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(12)]
        DateTime LastModified { get; }

        [DispId(13)]
        string ResponseUri { get; }

        [DispId(14)]
        FtpStatusCode StatusCode { get; }

        [DispId(15)]
        string StatusDescription { get; }

        [DispId(16)]
        string WelcomeMessage { get; }
    }
}
