namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ログイン処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void LoginCompletedEventHandler(NicoHttpRequest sender, LoginCompletedEventArgs e);
}
