using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のディレクトリの一覧の取得の完了を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("8CD48EA5-75C7-40c5-8A72-762CB8725F10")]
    public interface IFtpListDirectoryCompletedEventArgs {
        [DispId(1)]
        FtpListDirectoryResponse Response { get; }

        [DispId(2)]
        FtpListDirectoryContents Contents { get; }
    }
}
