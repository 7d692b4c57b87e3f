using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのダウンロードに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("D32FA6AD-A766-4B5E-9EE4-5B3392833732")]
    public interface IFtpDownloadFileResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        FtpDownloadFileContents Contents { get; }

        [DispId(6)]
        string BannerMessage { get; }

        [DispId(7)]
        int ContentLength { get; }

        [DispId(8)]
        string ContentType { get; }

        [DispId(9)]
        string ExitMessage { get; }

        [DispId(10)]
        WebHeaders Headers { get; }

        [DispId(11)]
        bool IsFromCache { get; }

        [DispId(12)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(13)]
        DateTime LastModified { get; }

        [DispId(14)]
        string ResponseUri { get; }

        [DispId(15)]
        int StatusCode { get; }

        [DispId(16)]
        string StatusDescription { get; }

        [DispId(17)]
        string WelcomeMessage { get; }
    }
}
