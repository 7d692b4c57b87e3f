using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期 HTTP リクエストのインターフェイスを表します。
    /// </summary>
    [Guid("C6B71E39-459A-412b-95AE-050C09A01CE9")]
    public interface IAsyncHttpRequest {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool IsCompleted { get; }

        [DispId(3)]
        bool Cancelled { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5), Description("タスクを中止します。")]
        void Cancel();
    }
}
