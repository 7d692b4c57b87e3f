using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のディレクトリの一覧の取得に対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("A60DFEDE-B422-4c74-9FA0-E4C16CABA46F")]
    public interface IFtpListDirectoryResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        FtpListDirectoryContents Contents { get; }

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
