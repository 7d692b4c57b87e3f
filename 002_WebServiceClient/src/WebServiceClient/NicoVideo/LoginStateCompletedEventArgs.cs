/*
 * Declares the handler signature for a finished login-state check and the COM-visible event data
 * it receives. The data pairs the state response with its contents through the shared base class
 * and adds a logged-in flag.
 */
namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ログイン状態の取得処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void LoginStateCompletedEventHandler(NicoHttpRequest sender, LoginStateCompletedEventArgs e);
}

namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;
    using WebServiceClient.Net;

    /// <summary>
    /// ログイン状態の確認の完了を通知するイベントのデータです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ILoginStateCompletedEventArgs))]
    [ComVisible(true)]
    public class LoginStateCompletedEventArgs : AsyncHttpEventArgs<LoginStateResponse, LoginStateContents>, ILoginStateCompletedEventArgs
    {
        public LoginStateCompletedEventArgs(LoginStateResponse response, LoginStateContents contents) : base(response, contents) { }

        public virtual bool LoggedIn
        {
            // Comes from the contents object held by the base class, so it reports the state that
            // the check returned.
            get { return _contents.LoggedIn; }
        }
    }
}
