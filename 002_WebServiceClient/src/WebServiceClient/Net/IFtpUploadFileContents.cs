using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のファイルのアップロードの情報のインターフェイスを表します。
    /// </summary>
    [Guid("0E3A10CC-465E-4030-9FAF-06CAB7605D40")]
    public interface IFtpUploadFileContents {
        [DispId(1)]
        string LocalPath { get; }

        [DispId(2)]
        string RemotePath { get; }

        [DispId(3)]
        bool UseBinary { get; }

        [DispId(4)]
        bool IsCreateNew { get; }

        [DispId(5)]
        int Resume { get; }

        [DispId(6)]
        int Size { get; }

        [DispId(7)]
        int Upload { get; }

        [DispId(8)]
        int Milliseconds { get; }
    }
}
