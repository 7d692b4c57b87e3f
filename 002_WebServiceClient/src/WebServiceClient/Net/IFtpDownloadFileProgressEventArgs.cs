using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのダウンロードの進行状況を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("16C1E384-5536-4a75-A9D1-E7E1FF6C8800")]
    public interface IFtpDownloadFileProgressEventArgs {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
