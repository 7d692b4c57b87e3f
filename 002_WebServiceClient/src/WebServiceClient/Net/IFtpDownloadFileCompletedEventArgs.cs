using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのダウンロードの完了を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("56877B61-0946-4374-B96A-6B2D4F238E7C")]
    public interface IFtpDownloadFileCompletedEventArgs {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
