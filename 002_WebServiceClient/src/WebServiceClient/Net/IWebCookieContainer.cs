using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// Cookie のコンテナのインターフェイスを表します。
    /// </summary>
    [Guid("4D1B0E41-D63B-4429-97D7-11511EFF7E20")]
    public interface IWebCookieContainer {
        [DispId(1)]
        int Count { get; }

        [DispId(2), Description("指定した URI に対する HTTP Cookie ヘッダを取得します。")]
        string GetCookieHeader(string url);

        [DispId(3), Description("指定した URI の Cookie を取得します。")]
        WebCookieCollection GetCookies(string url);

        [DispId(4), Description("指定した URI の HTTP Cookie ヘッダの値を追加します。")]
        void SetCookies(string url, string cookieHeader);

        [DispId(5), Description("指定した URI の Cookie のコレクションを追加します。")]
        void AddCookies(string url, WebCookieCollection cookies);

        [DispId(6), Description("指定した URI の Cookie を追加します。")]
        void AddCookie(string url, WebCookie cookie);
    }
}
