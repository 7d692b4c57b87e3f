using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のディレクトリの一覧のインターフェイスを表します。
    /// </summary>
    [Guid("B5A78488-8C2E-4541-A1BB-DBFEEEA5F7A0")]
    public interface IFtpListDirectoryContents {
        [DispId(1)]
        string RemotePath { get; }

        [DispId(2)]
        bool IsDetails { get; }

        [DispId(3)]
        FtpListEntries Entries { get; }
    }
}
