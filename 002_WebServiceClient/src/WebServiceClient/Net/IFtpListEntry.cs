using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のディレクトリの一覧に含まれるファイルの情報のインターフェイスを表します。
    /// </summary>
    [Guid("4BD31654-AA92-4BB5-9452-E60F386F687A")]
    public interface IFtpListEntry {
        [DispId(1)]
        string RemotePath { get; }

        [DispId(2)]
        string Name { get; }

        [DispId(3)]
        int Size { get; }

        [DispId(4)]
        string Attribute { get; }

        [DispId(5)]
        DateTime Timestamp { get; }

        [DispId(6)]
        bool IsDirectory { get; }
    }
}
