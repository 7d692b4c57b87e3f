namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// タグ検索処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void TagSearchCompletedEventHandler(NicoHttpRequest sender, TagSearchCompletedEventArgs e);
}
