namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// オススメ動画取得処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void GetRelationCompletedEventHandler(NicoHttpRequest sender, GetRelationCompletedEventArgs e);
}
