using System.Runtime.InteropServices;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダのフィールド名と値のインターフェイスを表します。
    /// </summary>
    [Guid("E370E082-06CA-4367-A2C3-F00FA6B71CE2")]
    public interface IHeaderNameValue {
        [DispId(1)]
        string Name { get; }

        [DispId(2)]
        string Value { get; }
    }
}
