using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// FTP のディレクトリから取得したファイルの一覧のインターフェイスを表します。
    /// </summary>
    [Guid("491702CD-C4B1-477c-82F7-BC75503224C5")]
    public interface IFtpListEntries {
        [DispId(0)]
        FtpListEntry this[int index] { get; }

        [DispId(1)]
        int Count { get; }

        [DispId(2), Description("指定した名前のファイルが一覧に含まれているかどうかを判定します。")]
        bool Contains(string name);

        [DispId(3), Description("指定した名前のファイルの詳細を取得します。")]
        bool TryGetValue(string name, out FtpListEntry entry);

        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
