using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのアップロードの開始を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("E4D9893A-97E6-4588-A074-03E4756163FC")]
    public interface IFtpUploadFileBeginEventArgs {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
