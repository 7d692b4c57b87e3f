using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 認証に使用する資格情報のインターフェイスを表します。
    /// </summary>
    [Guid("B3D077DB-DFDE-496e-82D4-F3F2BA103761")]
    public interface INetCredential {
        [DispId(1)]
        string Domain { get; set; }

        [DispId(2)]
        string UserName { get; set; }

        [DispId(3)]
        string Password { get; set; }

        [DispId(4), Description("指定した URI と認証の種類に対する資格情報を取得します。")]
        NetCredential GetCredential(string url, string authType);

        [DispId(5), Description("指定したホスト、ポートおよび認証の種類に対する資格情報を取得します。")]
        NetCredential GetCredential(string host, int port, string authType);
    }
}
