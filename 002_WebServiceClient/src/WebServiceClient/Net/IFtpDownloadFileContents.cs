using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのダウンロードの情報のインターフェイスを表します。
    /// </summary>
    [Guid("8CDF1384-0863-4008-ADA3-D615B4A5C81B")]
    public interface IFtpDownloadFileContents {
        [DispId(1)]
        string LocalPath { get; }

        [DispId(2)]
        string RemotePath { get; }

        [DispId(3)]
        bool UseBinary { get; }

        [DispId(4)]
        int Resume { get; }

        [DispId(5)]
        int Size { get; }

        [DispId(6)]
        int Download { get; }

        [DispId(7)]
        int Milliseconds { get; }
    }
}
