using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 非同期 FTP リクエストのインターフェイスを表します。
    /// </summary>
    [Guid("CA6A1ED4-21FC-4af9-B578-8C0FABF43BA4")]
    public interface IAsyncFtpRequest {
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
