namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画視聴ページ情報取得処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void WatchInfoCompletedEventHandler(NicoHttpRequest sender, WatchInfoCompletedEventArgs e);
}
