namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 装飾画面動画サムネイルHTMLデータ取得処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void ThumbnailHtmlCompletedEventHandler(NicoHttpRequest sender, ThumbnailHtmlCompletedEventArgs e);
}
