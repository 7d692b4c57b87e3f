using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダの Content-Disposition のインターフェイスを表します。
    /// </summary>
    [Guid("7402F78D-B11B-46d6-BBAC-EAFE61C8CB64")]
    public interface IContentDisposition {
        [DispId(0)]
        string this[string name] { get; }

        [DispId(1)]
        int Count { get; }

        [DispId(2)]
        string DispositionType { get; }

        [DispId(3)]
        string Filename { get; }

        [DispId(4)]
        int Size { get; }

        [DispId(5)]
        DateTime CreationDate { get; }

        [DispId(6)]
        DateTime ModificationDate { get; }

        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
