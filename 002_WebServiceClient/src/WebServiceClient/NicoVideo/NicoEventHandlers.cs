namespace WebServiceClient.NicoVideo
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using WebServiceClient.Net;

    /// <summary>
    /// 全動画情報の取得の完了を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void AllVideoInfoCompletedEventHandler(NicoHttpRequest sender, AllVideoInfoCompletedEventArgs e);
    /// <summary>
    /// コメントの取得の開始を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void GetCommentBeginEventHandler(NicoHttpRequest sender, GetCommentBeginEventArgs e);
    /// <summary>
    /// コメントの取得の進捗を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void GetCommentProgressEventHandler(NicoHttpRequest sender, GetCommentProgressEventArgs e);
    /// <summary>
    /// コメントの取得の完了を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void GetCommentCompletedEventHandler(NicoHttpRequest sender, GetCommentCompletedEventArgs e);
    /// <summary>
    /// 動画ファイルのダウンロードの開始を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void DownloadVideoBeginEventHandler(NicoHttpRequest sender, DownloadVideoBeginEventArgs e);
    /// <summary>
    /// 動画ファイルのダウンロードの進捗を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void DownloadVideoProgressEventHandler(NicoHttpRequest sender, DownloadVideoProgressEventArgs e);
    /// <summary>
    /// 動画ファイルのダウンロードの完了を通知するイベントを処理します。
    /// </summary>
    [ComVisible(false)]
    public delegate void DownloadVideoCompletedEventHandler(NicoHttpRequest sender, DownloadVideoCompletedEventArgs e);

    /// <summary>
    /// コメントの取得の完了を通知するイベントのデータです。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IGetCommentCompletedEventArgs))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GetCommentCompletedEventArgs : AsyncHttpEventArgs<GetCommentResponse, GetCommentContents>, IGetCommentCompletedEventArgs
    {
        public GetCommentCompletedEventArgs(GetCommentResponse response, GetCommentContents contents) : base(response, contents) { }
    }
}
