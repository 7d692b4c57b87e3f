namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ログイン状態の取得処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void LoginStateCompletedEventHandler(NicoHttpRequest sender, LoginStateCompletedEventArgs e);
}
