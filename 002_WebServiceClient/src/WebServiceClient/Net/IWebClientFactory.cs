using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Web サービスのクライアントを作成します。
    /// </summary>
    [Guid("0E6C3B5D-1A2F-4C8E-B7D4-9F3A6E2C1B57")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWebClientFactory
    {
        [DispId(1), Description("クライアントを取得します。")]
        IWebClient Create();
    }
}
