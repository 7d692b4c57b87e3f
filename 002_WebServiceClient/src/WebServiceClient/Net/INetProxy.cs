using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// インターネット要求のためのプロキシサーバー情報のインターフェイスを表します。
    /// </summary>
    [Guid("4375A79E-6C45-4d90-B5DA-80569C007FA6")]
    public interface INetProxy {
        [DispId(1)]
        string Address { get; set; }

        [DispId(2)]
        string[] BypassList { get; set; }

        [DispId(3)]
        bool BypassProxyOnLocal { get; set; }

        [DispId(4)]
        NetCredential Credentials { get; set; }

        [DispId(5)]
        bool UseDefaultCredentials { get; set; }

        [DispId(6), Description("指定した URI への要求に使用するプロキシの URI を取得します。")]
        string GetProxy(string destination);

        [DispId(7), Description("指定した URI でプロキシ サーバーを使用しないかどうかを取得します。")]
        bool IsBypassed(string host);
    }
}
