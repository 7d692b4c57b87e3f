using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// Cookie のコレクションのインターフェイスを表します。
    /// </summary>
    [Guid("634D6CE8-9368-472c-AF94-BD1BFAA3B6DA")]
    public interface IWebCookieCollection {
        [DispId(1)]
        int Count { get; }

        [DispId(2), Description("指定したコレクション内の Cookie を追加します。")]
        void AddCookies(WebCookieCollection cookies);

        [DispId(3), Description("Cookie を追加します。")]
        void AddCookie(WebCookie cookie);
    }
}
