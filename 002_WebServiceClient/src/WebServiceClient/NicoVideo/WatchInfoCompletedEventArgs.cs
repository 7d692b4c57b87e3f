/*
 * Event data for a finished watch-info HTTP request: the base class carries the response and its
 * parsed contents, and this class adds a login check.
 */
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IWatchInfoCompletedEventArgs))]
    [ComVisible(true)]
    public class WatchInfoCompletedEventArgs : AsyncHttpEventArgs<WatchInfoResponse, WatchInfoContents>, IWatchInfoCompletedEventArgs
    {
        #region コンストラクタ
        public WatchInfoCompletedEventArgs(WatchInfoResponse response, WatchInfoContents contents)
            : base(response, contents)
        {
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ログインフラグを取得
        /// </summary>
        public virtual bool LoggedIn 
        {
            // The login state is worked out from the response headers on every read rather than
            // being stored.
            get{return NicoSessionInfo.IsLoggedIn(_response.Headers);}
        }
        #endregion
    }
}
