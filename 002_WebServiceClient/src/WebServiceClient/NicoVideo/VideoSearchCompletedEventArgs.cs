namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画検索処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void VideoSearchCompletedEventHandler(NicoHttpRequest sender, VideoSearchCompletedEventArgs e);
}
