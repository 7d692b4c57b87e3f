using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期アクセスの例外を通知するデータのインターフェイスを表します。
    /// </summary>
    [Guid("19A6B4DE-ABCB-4d59-82F4-9804EF458C14")]
    public interface IAsyncWebExceptionEventArgs {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        ExceptionInfo Error { get; }
    }
}
