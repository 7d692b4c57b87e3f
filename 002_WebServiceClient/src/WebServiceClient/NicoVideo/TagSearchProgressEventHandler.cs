namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// タグ検索処理の処理結果取得処理を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void TagSearchProgressEventHandler(NicoHttpRequest sender, TagSearchProgressEventArgs e);
}
