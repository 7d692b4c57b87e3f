using System.Runtime.InteropServices;
using WebServiceClient.Text;

namespace WebServiceClient.Net {
    /// <summary>
    /// テキストのダウンロード結果のインターフェイスを表します。
    /// </summary>
    [Guid("880F3309-F563-4e68-AEC2-A54F80F04A8C")]
    public interface IHttpDownloadTextContents {
        [DispId(1)]
        string Url { get; }

        [DispId(2)]
        string Referer { get; }

        [DispId(3)]
        string Param { get; }

        [DispId(4)]
        ReadOnlyMultiLineString MultiLine { get; }

        [DispId(5)]
        string Text { get; }
    }
}
