using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Web サービスのクライアントを表します。
    /// </summary>
    [Guid("5B0E2A4C-7D3E-4F7B-9C61-2E8A4F1D6B03")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWebClient
    {
        [DispId(1)]
        int MaxExecution { get; set; }
        [DispId(2)]
        int Requests { get; }
        [DispId(3)]
        int Interval { get; set; }
        [DispId(4), Description("指定のタスクを中止します。")]
        bool Cancel(int taskId);
        [DispId(5), Description("指定の種類のタスクを中止します。")]
        bool CancelType(int typeId);
        [DispId(6), Description("すべてのタスクを中止します。")]
        void CancelAll();
        [DispId(7), Description("全種類のタスク実行時の待機時間を設定します。")]
        void SetTaskWaitTimeAll(int waitTime);
        [DispId(8), Description("全種類のリクエスト実行時の待機時間を設定します。")]
        void SetRequestWaitTimeAll(int waitTime);
    }
}
