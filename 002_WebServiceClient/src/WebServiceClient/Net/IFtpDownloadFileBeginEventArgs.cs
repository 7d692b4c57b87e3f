using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのダウンロードの開始を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("D89F002B-9FD9-4d9e-95D6-EEE91F9FA69B")]
    public interface IFtpDownloadFileBeginEventArgs {
        [DispId(1)]
        FtpDownloadFileResponse Response { get; }

        [DispId(2)]
        FtpDownloadFileContents Contents { get; }
    }
}
