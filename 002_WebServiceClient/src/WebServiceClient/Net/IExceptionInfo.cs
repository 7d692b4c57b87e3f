using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// 例外情報のインターフェイスを表します。
    /// </summary>
    [Guid("6079B60B-F048-42d6-A75D-79738CA29C19")]
    public interface IExceptionInfo {
        [DispId(1)]
        string Type { get; }

        [DispId(2)]
        string HelpLink { get; }

        [DispId(3)]
        ExceptionInfo InnerException { get; }

        [DispId(4)]
        string Message { get; }

        [DispId(5)]
        string Source { get; }

        [DispId(6)]
        string StackTrace { get; }
    }
}
