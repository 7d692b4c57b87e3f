using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのアップロードに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("465B3685-FEB7-4A6E-A62B-921D1E55BAD7")]
    public interface IFtpUploadFileResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        FtpUploadFileContents Contents { get; }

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
