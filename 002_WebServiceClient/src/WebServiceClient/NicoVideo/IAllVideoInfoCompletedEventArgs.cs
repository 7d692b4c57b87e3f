namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 全動画情報の取得の完了を通知するイベントのデータです。
    /// </summary>
    [Guid("6D3F8B21-94C7-4E0A-B5D2-7A1C9E3F4B68")]
    public interface IAllVideoInfoCompletedEventArgs
    {
        [DispId(1)]
        AllVideoInfoResponse Response { get; }
        [DispId(2)]
        AllVideoInfoContents Contents { get; }
        [DispId(3)]
        bool LoggedIn { get; }
    }
}
