/*
 * Declares the handler signature for a finished login and the COM-visible event data it receives.
 * The data holds the response and its contents through the shared base class.
 */
namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ログイン処理の処理完了を通知するイベントに関するデータを定義します。
    /// </summary>
    [ComVisible(false)]
    public delegate void LoginCompletedEventHandler(NicoHttpRequest sender, LoginCompletedEventArgs e);
}

namespace WebServiceClient.NicoVideo
{
    using System.Runtime.InteropServices;
    using WebServiceClient.Net;

    /// <summary>
    /// ログイン処理の完了を通知するイベントのデータです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ILoginCompletedEventArgs))]
    [ComVisible(true)]
    public class LoginCompletedEventArgs : AsyncHttpEventArgs<LoginResponse, LoginContents>, ILoginCompletedEventArgs
    {
        public LoginCompletedEventArgs(LoginResponse response, LoginContents contents) : base(response, contents) { }

        public virtual bool LoggedIn
        {
            // Reads the flag from the contents object held by the base class, not from response
            // headers.
            get { return _contents.LoggedIn; }
        }
    }
}
