using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのアップロードの進行状況を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("DE5DD7B6-64BA-49F2-A757-1F5FDEC1B73A")]
    public interface IFtpUploadFileProgressEventArgs {
        [DispId(1)]
        FtpUploadFileResponse Response { get; }

        [DispId(2)]
        FtpUploadFileContents Contents { get; }
    }
}
