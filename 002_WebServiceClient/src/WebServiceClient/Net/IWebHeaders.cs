using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダのフィールドのコレクションのインターフェイスを表します。
    /// </summary>
    [Guid("AEA5E0D1-7A3A-45bc-9DF8-A216210C2565")]
    public interface IWebHeaders {
        [DispId(0)]
        HeaderNameValue this[int index] { get; }

        [DispId(1)]
        int Count { get; }

        [DispId(2), Description("ヘッダ フィールドが含まれているかどうかを判定します。")]
        bool Contains(string name);

        [DispId(3), Description("指定したヘッダ フィールドの値を取得します。")]
        string GetValue(string name);

        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }
}
