namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// コメント投稿処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void PostCommentCompletedEventHandler(NicoHttpRequest sender, PostCommentCompletedEventArgs e);
}
