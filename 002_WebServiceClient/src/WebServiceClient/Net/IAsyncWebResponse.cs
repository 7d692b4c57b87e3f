using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期リクエストに対する応答のインターフェイスを表します。
    /// </summary>
    [Guid("38199072-0A9B-4a5b-BECC-07392611BEB1")]
    public interface IAsyncWebResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        int ContentLength { get; }

        [DispId(6)]
        string ContentType { get; }

        [DispId(7)]
        WebHeaders Headers { get; }

        [DispId(8)]
        bool IsFromCache { get; }

        [DispId(9)]
        bool IsMutuallyAuthenticated { get; }

        [DispId(10)]
        string ResponseUri { get; }
    }
}
