using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのアップロードの完了を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("5E557955-D0F0-458F-AAAE-3F79AA1D7D88")]
    public interface IFtpUploadFileCompletedEventArgs {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
