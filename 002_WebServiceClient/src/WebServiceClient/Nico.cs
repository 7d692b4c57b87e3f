/*
 * Declares the COM-visible contract of a video-site API client, its event sink, and the data
 * objects its results expose. Only interfaces live here, so every Guid, DispId and member order is
 * part of the binary contract that COM callers bind to. INicoApiClient offers each remote
 * operation twice: a blocking form that returns a Boolean or a typed response object, and an Async
 * form that returns an int. Tasks are identified by an int in Cancel and in the responses' TaskId.
 * Asynchronous outcomes come back through INicoApiClientEvent as the originating request object
 * plus an event-args object, with Begin, Progress and Completed events for long-running work. The
 * remaining interfaces describe login responses, advertisement lists, and comment and button
 * entries held in collections keyed by a number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Security.Principal;
using System.Web;
using System.Xml.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient {
namespace NicoVideo {
    #region 実装クラス/アプリケーション

    /// <summary>
    /// ニコニコ動画 API クライアント
    /// </summary>
    [Guid("129C06D9-7423-4a70-A6C0-29C84AE4A13E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INicoApiClient {
        /// <summary>
        /// Late-bound callers such as scripts resolve member names to these DispIds, which run from
        /// 1 to 47 here. Renumbering or reusing an ID breaks callers that cached the old values, so
        /// a new member should take 48. Because the interface is dual, member order also fixes the
        /// vtable slots that early-bound clients use, so reordering members breaks them too. Only a
        /// getter is declared, so callers cannot replace the HTTP configuration object through this
        /// interface; they can only use the one returned.
        /// </summary>
        [DispId(1)]
        WebServiceClient.Net.HttpConfigration Http { get; }

        /// <summary>
        /// Read-only like Http, so the FTP configuration object itself cannot be swapped through
        /// COM.
        /// </summary>
        [DispId(2)]
        WebServiceClient.Net.FtpConfigration Ftp { get; }

        /// <summary>
        /// Declared read-write with no unit or range stated, so any validation belongs to the
        /// implementing class.
        /// </summary>
        [DispId(3)]
        int Interval { get; set; }

        /// <summary>
        /// Read-write like Interval; the interface places no bound on the value a caller may
        /// assign.
        /// </summary>
        [DispId(4)]
        int MaxExecution { get; set; }

        /// <summary>
        /// Getter only, so COM callers can observe this count but not reset it.
        /// </summary>
        [DispId(5)]
        int Requests { get; }

        /// <summary>
        /// Read-only. LoginState, Login and Relogin are the members declared here that deal with
        /// login state, and they take a tag argument.
        /// </summary>
        [DispId(6)]
        bool LoggedIn { get; }

        /// <summary>
        /// Client-wide locale property. Most request methods below also take their own LocaleCode
        /// argument; which value takes precedence is decided by the implementation.
        /// </summary>
        [DispId(7)]
        LocaleCode Locale { get; set; }

        /// <summary>
        /// Read-only string; ILoginStateContents exposes a UserId of the same type.
        /// </summary>
        [DispId(8)]
        string UserId { get; }

        /// <summary>
        /// 指定のタスクを中止します。
        /// </summary>
        /// <param name="taskId">タスク ID</param>
        /// <returns>ユーザー操作により中断されたらTrue、そうでない場合はFalse</returns>
        /// <remarks>中断したことが認識されない場合もあります。中断完了は DataReceived イベントで確認してください。</remarks>
        [DispId(9), Description("指定のタスクを中止します。")]
        bool Cancel(int taskId);

        /// <summary>
        /// 指定のタスクを中止します。
        /// </summary>
        /// <param name="typeId">タスク種類 ID</param>
        /// <returns>ユーザー操作により中断されたタスクが1つでもあればTrue、そうでない場合はFalse</returns>
        /// <remarks>中断したことが認識されない場合もあります。中断完了は DataReceived イベントで確認してください。</remarks>
        [DispId(10), Description("指定のタスクを中止します。")]
        bool CancelType(int typeId);

        /// <summary>
        /// すべてのタスクを中止します。
        /// </summary>
        /// <remarks>中断したことが認識されない場合もあります。中断完了は DataReceived イベントで確認してください。</remarks>
        [DispId(11), Description("すべてのタスクを中止します。")]
        void CancelAll();

        /// <summary>
        /// Takes a single count with no NicoRequestType, unlike SetTaskExecution below, which
        /// targets one request type.
        /// </summary>
        [DispId(12), Description("種類ごとの並列実行可能なタスク数を設定します。")]
        void SetTaskExecutionAll(int count);

        /// <summary>
        /// Per-type counterpart of SetTaskExecutionAll; the type is chosen by the NicoRequestType
        /// enum.
        /// </summary>
        [DispId(13), Description("種類ごとの並列実行可能なタスク数を設定します。")]
        void SetTaskExecution(NicoRequestType requestType, int count);

        /// <summary>
        /// Task-level and request-level wait times are set separately, each through an All variant
        /// and a per-type variant. The result is six setters in three pairs; no time unit is
        /// stated.
        /// </summary>
        [DispId(14), Description("全種類のタスク実行時の待機時間を設定します。")]
        void SetTaskWaitTimeAll(int waitTime);

        /// <summary>
        /// Per-type task wait time; the All variant above applies one value to every request type.
        /// </summary>
        [DispId(15), Description("種類ごとのタスク実行時の待機時間を設定します。")]
        void SetTaskWaitTime(NicoRequestType requestType, int waitTime);

        /// <summary>
        /// Request-level wait time for all types, which is separate from the task-level wait set by
        /// SetTaskWaitTimeAll.
        /// </summary>
        [DispId(16), Description("全種類のリクエスト実行時の待機時間を設定します。")]
        void SetRequestWaitTimeAll(int waitTime);

        /// <summary>
        /// Per-type request wait time, the fourth setter in the wait-time group.
        /// </summary>
        [DispId(17), Description("種類ごとのリクエスト実行時の待機時間を設定します。")]
        void SetRequestWaitTime(NicoRequestType requestType, int waitTime);

        /// <summary>
        /// Every operation from here through TagSearchAsync takes an object tag as its last
        /// parameter, which this interface treats as opaque. The blocking login members return
        /// Boolean rather than a response object.
        /// </summary>
        [DispId(18), Description("ニコニコ動画にログインしているか確認します。")]
        Boolean LoginState(object tag);

        /// <summary>
        /// Returns an int rather than the Boolean result. According to its summary, the outcome
        /// arrives through the LoginStateCompleted event.
        /// </summary>
        [DispId(19), Description("ニコニコ動画にログインしているか確認します。")]
        int LoginStateAsync(object tag);

        /// <summary>
        /// Blocking login that returns Boolean. LoginAsync's completion is reported by the
        /// LoginCompleted event.
        /// </summary>
        [DispId(20), Description("ニコニコ動画にログインします。")]
        Boolean Login(string mail, string password, object tag);

        /// <summary>
        /// Async twin of Login, with the same mail, password and tag arguments.
        /// </summary>
        [DispId(21), Description("ニコニコ動画にログインします。")]
        int LoginAsync(string mail, string password, object tag);

        /// <summary>
        /// Takes no credentials, only the tag. The event interface declares no Relogin-specific
        /// Completed event.
        /// </summary>
        [DispId(22), Description("ニコニコ動画に再ログインします。")]
        Boolean Relogin(object tag);

        /// <summary>
        /// Returns an int like the other Async forms.
        /// </summary>
        [DispId(23), Description("ニコニコ動画に再ログインします。")]
        int ReloginAsync(object tag);

        /// <summary>
        /// From here through AllVideoInfo, each operation takes a LocaleCode and a videoId. The
        /// blocking forms return typed Response objects.
        /// </summary>
        [DispId(24), Description("サムネイル情報を取得します。")]
        ThumbnailInfoResponse ThumbnailInfo(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Async twin; completion is reported by ThumbnailInfoCompleted.
        /// </summary>
        [DispId(25), Description("サムネイル情報を取得します。")]
        int ThumbnailInfoAsync(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Returns ThumbnailHtmlResponse; its async completion is reported by
        /// ThumbnailHtmlCompleted.
        /// </summary>
        [DispId(26), Description("サムネイルタグを取得します。")]
        ThumbnailHtmlResponse ThumbnailHtml(LocaleCode locale, string videoId, object tag);

        [DispId(27), Description("サムネイルタグを取得します。")]
        int ThumbnailHtmlAsync(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Returns WatchInfoResponse; the matching event is WatchInfoCompleted.
        /// </summary>
        [DispId(28), Description("視聴ページ情報を取得します。")]
        WatchInfoResponse WatchInfo(LocaleCode locale, string videoId, object tag);

        [DispId(29), Description("視聴ページ情報を取得します。")]
        int WatchInfoAsync(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Returns VideoInfoResponse; the matching event is VideoInfoCompleted.
        /// </summary>
        [DispId(30), Description("動画情報を取得します。")]
        VideoInfoResponse VideoInfo(LocaleCode locale, string videoId, object tag);

        [DispId(31), Description("動画情報を取得します。")]
        int VideoInfoAsync(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Among the videoId operations, only GetComment and DownloadVideo have a Progress event as
        /// well as a Completed event.
        /// </summary>
        [DispId(32), Description("コメントを取得します。")]
        GetCommentResponse GetComment(LocaleCode locale, string videoId, DateTime when, int resFrom, NicoThreadType threadType, object tag);

        /// <summary>
        /// Async twin whose progress arrives through GetCommentProgress before GetCommentCompleted.
        /// </summary>
        [DispId(33), Description("コメントを取得します。")]
        int GetCommentAsync(LocaleCode locale, string videoId, DateTime when, int resFrom, NicoThreadType threadType, object tag);

        /// <summary>
        /// The position, anonymous, command and comment arguments parallel the Position, Anonymous,
        /// Command and Comment properties of INicoCommentEntry.
        /// </summary>
        [DispId(34), Description("コメントを投稿します。")]
        PostCommentResponse PostComment(LocaleCode locale, string videoId, int position, bool anonymous, string command, string comment, object tag);

        [DispId(35), Description("コメントを投稿します。")]
        int PostCommentAsync(LocaleCode locale, string videoId, int position, bool anonymous, string command, string comment, object tag);

        /// <summary>
        /// Sort and order are separate enums, and paging is selected by the int page argument.
        /// </summary>
        [DispId(36), Description("オススメ動画を取得します。")]
        GetRelationResponse GetRelation(LocaleCode locale, string videoId, NicoRelationSort sort, NicoRelationOrder order, int page, object tag);

        [DispId(37), Description("オススメ動画を取得します。")]
        int GetRelationAsync(LocaleCode locale, string videoId, NicoRelationSort sort, NicoRelationOrder order, int page, object tag);

        /// <summary>
        /// Adds an int count to the usual locale, videoId and tag arguments.
        /// </summary>
        [DispId(38), Description("提供情報を取得します。")]
        GetSponsorResponse GetSponsor(LocaleCode locale, string videoId, int count, object tag);

        [DispId(39), Description("提供情報を取得します。")]
        int GetSponsorAsync(LocaleCode locale, string videoId, int count, object tag);

        /// <summary>
        /// Writes to the caller-given fullPath. Its async form raises DownloadVideoBegin, then
        /// DownloadVideoProgress at intervals, then DownloadVideoCompleted. These are distinct from
        /// the generic DownloadFile events.
        /// </summary>
        [DispId(40), Description("動画ファイルを取得します。")]
        DownloadVideoResponse DownloadVideo(LocaleCode locale, string videoId, string fullPath, NicoThreadType threadType, bool resume, bool useCache, object tag);

        [DispId(41), Description("動画ファイルを取得します。")]
        int DownloadVideoAsync(LocaleCode locale, string videoId, string fullPath, NicoThreadType threadType, bool resume, bool useCache, object tag);

        /// <summary>
        /// Per its Completed event's summary, this covers both watch-page and video information in
        /// one call.
        /// </summary>
        [DispId(42), Description("全動画情報を取得します。")]
        AllVideoInfoResponse AllVideoInfo(LocaleCode locale, string videoId, object tag);

        [DispId(43), Description("全動画情報を取得します。")]
        int AllVideoInfoAsync(LocaleCode locale, string videoId, object tag);

        /// <summary>
        /// Takes a keyword instead of a videoId. Start and pages are both ints, and the async form
        /// reports VideoSearchProgress before VideoSearchCompleted.
        /// </summary>
        [DispId(44), Description("動画を指定の条件で検索します。")]
        VideoSearchResponse VideoSearch(LocaleCode locale, string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage, object tag);

        [DispId(45), Description("動画を指定の条件で検索します。")]
        int VideoSearchAsync(LocaleCode locale, string keyword, NicoVideoSearchTarget target, NicoVideoSearchSort sort, NicoVideoSearchOrder order, int start, int pages, bool getImage, object tag);

        /// <summary>
        /// Narrower than VideoSearch: it takes a keyword, start and pages, with no target, sort,
        /// order or image flag.
        /// </summary>
        [DispId(46), Description("タグを指定の条件で検索します。")]
        TagSearchResponse TagSearch(LocaleCode locale, string keyword, int start, int pages, object tag);

        /// <summary>
        /// Async twin reporting TagSearchProgress and then TagSearchCompleted.
        /// </summary>
        [DispId(47), Description("タグを指定の条件で検索します。")]
        int TagSearchAsync(LocaleCode locale, string keyword, int start, int pages, object tag);
    }

    /// <summary>
    /// Dispatch-only sink, so each event is fired by its DispId through IDispatch. The IDs run
    /// consecutively from 0x60020000 to 0x60020018, which is 25 events; for example, 0x6002000a is
    /// base plus 10, the eleventh, WatchInfoCompleted. A new event would take 0x60020019. The first
    /// event's sender type is AsyncWebRequest, the DownloadText and DownloadFile events use
    /// AsyncHttpRequest, and the operation-specific events from LoginStateCompleted onward use
    /// NicoHttpRequest.
    /// </summary>
    [Guid("F3223919-4028-47af-AB1F-1AF3AEDD7F8E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface INicoApiClientEvent {
        /// <summary>
        /// ｴﾗｰが発生した原因となる<see cref="System.Net.WebRequest" />オブジェクトと例外情報。
        /// </summary>
        /// <param name="sender">ｴﾗｰが発生した原因となる<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">ｴﾗｰの原因となる例外情報。</param>
        [DispId(0x60020000), Description("タスク実行中の例外を通知します。")]
        void TaskException(AsyncWebRequest sender, AsyncWebExceptionEventArgs e);

        /// <summary>
        /// 処理に関する情報。
        /// </summary>
        /// <param name="sender">処理の原因となる<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に関する情報。</param>
        [DispId(0x60020001), Description("リクエストの実行情報を通知します。")]
        void RequestTrace(AsyncWebRequest sender, RequestTraceEventArgs e);

        /// <summary>
        /// 永続的なレスポンスストリームの読み込み終了、または ネットワークとの接続の切断を通知します。
        /// </summary>
        /// <param name="sender">完了を通知する<see cref="HttpWebRequest" />オブジェクト。</param>
        /// <param name="e">完了情報、応答内容。</param>
        [DispId(0x60020002), Description("DownloadText / DownloadTextAsync の完了または中止を通知します。")]
        void DownloadTextCompleted(AsyncHttpRequest sender, HttpDownloadTextCompletedEventArgs e);

        /// <summary>
        /// 永続的なレスポンスストリームのヘッダーの読み込み開始を通知します。
        /// </summary>
        /// <param name="sender">開始を通知する<see cref="HttpFileRequest" />オブジェクト。</param>
        /// <param name="e">レスポンスストリームの開始から直近のレスポンスストリームの読み込みまでの間の情報。</param>
        [DispId(0x60020003), Description("DownloadFile / DownloadFileAsync の開始を通知します。")]
        void DownloadFileBegin(AsyncHttpRequest sender, HttpDownloadFileBeginEventArgs e);

        /// <summary>
        /// 永続的なレスポンスストリームの読み込み情報を通知します。
        /// </summary>
        /// <param name="sender">ﾚｽﾎﾟﾝｽの読み込みを通知する<see cref="HttpFileRequest" />オブジェクト。</param>
        /// <param name="e">レスポンスストリームの開始から直近のレスポンスストリームの読み込みまでの間の情報。</param>
        [DispId(0x60020004), Description("DownloadFile / DownloadFileAsync の進捗状況を通知します。")]
        void DownloadFileProgress(AsyncHttpRequest sender, HttpDownloadFileProgressEventArgs e);

        /// <summary>
        /// 永続的なレスポンスストリームのヘッダーの読み込み終了を通知します。
        /// </summary>
        /// <param name="sender">終了を通知する<see cref="HttpFileRequest" />オブジェクト。</param>
        /// <param name="e">レスポンスストリームの開始から直近のレスポンスストリームの読み込みまでの間の情報。</param>
        [DispId(0x60020005), Description("DownloadFile / DownloadFileAsync の完了または中止を通知します。")]
        void DownloadFileCompleted(AsyncHttpRequest sender, HttpDownloadFileCompletedEventArgs e);

        /// <summary>
        /// 指定の LoginStateAsync メソッド呼び出しに対する処理が完了したときに発生します。
        /// </summary>
        /// <param name="sender">ﾕｰｻﾞｰにログインを促すために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020006), Description("LoginState / LoginStateAsync の完了または中止を通知します。")]
        void LoginStateCompleted(NicoHttpRequest sender, LoginStateCompletedEventArgs e);

        /// <summary>
        /// 指定の LoginAsync メソッド呼び出しに対する処理が完了したときに発生します。
        /// </summary>
        /// <param name="sender">ﾕｰｻﾞｰ情報を送信するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020007), Description("Login / LoginAsync の完了または中止を通知します。")]
        void LoginCompleted(NicoHttpRequest sender, LoginCompletedEventArgs e);

        /// <summary>
        /// 指定の ThumbnailInfoAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">ｻﾑﾈｲﾙ情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020008), Description("ThumbnailInfo / ThumbnailInfoAsync の完了または中止を通知します。")]
        void ThumbnailInfoCompleted(NicoHttpRequest sender, ThumbnailInfoCompletedEventArgs e);

        /// <summary>
        /// 指定の ThumbnailHtmlAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">ｻﾑﾈｲﾙﾀｸﾞを取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020009), Description("ThumbnailHtml / ThumbnailHtmlAsync の完了または中止を通知します。")]
        void ThumbnailHtmlCompleted(NicoHttpRequest sender, ThumbnailHtmlCompletedEventArgs e);

        /// <summary>
        /// 指定の WatchInfoAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">視聴ﾍﾟｰｼﾞ情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x6002000a), Description("")]
        void WatchInfoCompleted(NicoHttpRequest sender, WatchInfoCompletedEventArgs e);

        /// <summary>
        /// 指定の VideoInfoAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">動画情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x6002000b), Description("VideoInfo / VideoInfoAsync の完了または中止を通知します。")]
        void VideoInfoCompleted(NicoHttpRequest sender, VideoInfoCompletedEventArgs e);

        /// <summary>
        /// コメント取得ﾀｽｸの進捗を通知します。
        /// </summary>
        /// <param name="sender">ｺﾒﾝﾄを要求する<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">呼び出し情報 及び ﾚｽﾎﾟﾝｽ</param>
        [DispId(0x6002000c), Description("GetComment / GetCommentAsync の進捗状況を通知します。")]
        void GetCommentProgress(NicoHttpRequest sender, GetCommentProgressEventArgs e);

        /// <summary>
        /// 指定の GetCommentAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">ｺﾒﾝﾄを要求する<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">呼び出し情報 及び ﾚｽﾎﾟﾝｽ</param>
        [DispId(0x6002000d), Description("GetComment / GetCommentAsync の完了または中止を通知します。")]
        void GetCommentCompleted(NicoHttpRequest sender, GetCommentCompletedEventArgs e);

        /// <summary>
        /// 指定の PostCommentAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">ｺﾒﾝﾄを要求する<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、ｵﾌﾟｼｮﾝ引数処理が中止された場合は True、処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x6002000e), Description("PostComment / PostCommentAsync の完了または中止を通知します。")]
        void PostCommentCompleted(NicoHttpRequest sender, PostCommentCompletedEventArgs e);

        /// <summary>
        /// 指定の GetRelationAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">動画情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x6002000f), Description("GetRelation / GetRelationAsync の完了または中止を通知します。")]
        void GetRelationCompleted(NicoHttpRequest sender, GetRelationCompletedEventArgs e);

        /// <summary>
        /// 指定の GetSponsorAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">動画情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020010), Description("GetSponsor / GetSponsorAsync の完了または中止を通知します。")]
        void GetSponsorCompleted(NicoHttpRequest sender, GetSponsorCompletedEventArgs e);

        /// <summary>
        /// 指定の DownloadVideoAsync メソッド呼び出しで、ダウンロードが開始した時に発生します。
        /// </summary>
        /// <param name="sender">動画を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">オプション引数、開始した時刻。</param>
        [DispId(0x60020011), Description("DownloadVideo / DownloadVideoAsync の開始時に発生します。")]
        void DownloadVideoBegin(NicoHttpRequest sender, DownloadVideoBeginEventArgs e);

        /// <summary>
        /// 指定の DownloadVideoAsync メソッド呼び出しで、ダウンロードの進捗情報を通知します。
        /// </summary>
        /// <param name="sender">動画を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">オプション引数、取得サイズ、経過時間。</param>
        [DispId(0x60020012), Description("DownloadVideo / DownloadVideoAsync の実行中に一定間隔で発生します。")]
        void DownloadVideoProgress(NicoHttpRequest sender, DownloadVideoProgressEventArgs e);

        /// <summary>
        /// 指定の DownloadVideoAsync メソッド呼び出しで、ﾀﾞｳﾝﾛｰﾄﾞが完了したときに発生します。
        /// </summary>
        /// <param name="sender">動画を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020013), Description("DownloadVideo / DownloadVideoAsync の完了または中止を通知します。")]
        void DownloadVideoCompleted(NicoHttpRequest sender, DownloadVideoCompletedEventArgs e);

        /// <summary>
        /// 指定の AllVideoInfoAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">視聴ﾍﾟｰｼﾞ情報、動画情報を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020014), Description("AllVideoInfo / AllVideoInfoAsync の完了または中止を通知します。")]
        void AllVideoInfoCompleted(NicoHttpRequest sender, AllVideoInfoCompletedEventArgs e);

        /// <summary>
        /// Search counterpart of the GetComment and DownloadVideo progress events, paired with
        /// VideoSearchCompleted below.
        /// </summary>
        [DispId(0x60020015), Description("VideoSearch / VideoSearchAsync の実行中に一定間隔で発生します。")]
        void VideoSearchProgress(NicoHttpRequest sender, VideoSearchProgressEventArgs e);

        /// <summary>
        /// 指定の VideoSearchAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">動画を取得するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020016), Description("VideoSearch / VideoSearchAsync の完了または中止を通知します。")]
        void VideoSearchCompleted(NicoHttpRequest sender, VideoSearchCompletedEventArgs e);

        /// <summary>
        /// 指定の TagSearchAsync メソッド呼び出しの実行中に一定間隔で発生します。
        /// </summary>
        /// <param name="sender">タグを検索するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理の進捗情報。</param>
        [DispId(0x60020017), Description("TagSearch / TagSearchAsync の実行中に一定間隔で発生します。")]
        void TagSearchProgress(NicoHttpRequest sender, TagSearchProgressEventArgs e);

        /// <summary>
        /// 指定の TagSearchAsync メソッド呼び出しが完了したときに発生します。
        /// </summary>
        /// <param name="sender">タグを検索するために必要な情報を含む<see cref="System.Net.WebRequest" />オブジェクト。</param>
        /// <param name="e">処理に成功した場合は、オプション引数、処理が中止された場合は True、および処理が完了した場合は成功を示す True、ｴﾗｰが発生した場合は例外。</param>
        [DispId(0x60020018), Description("TagSearch / TagSearchAsync の完了または中止を通知します。")]
        void TagSearchCompleted(NicoHttpRequest sender, TagSearchCompletedEventArgs e);
    }

    /// <summary>
    /// No InterfaceType attribute is given, so the .NET default, a dual interface, applies. All
    /// four members are read-only.
    /// </summary>
    [Guid("E1EE8CC5-DD58-4a54-A566-2A79EA94BC4D")]
    public interface INicoAdvertisement {
        /// <summary>
        /// Video identifier string; INicoAdvertisements uses the same kind of string for
        /// ContainsKey and FindValue.
        /// </summary>
        [DispId(1)]
        String VideoId { get; }

        /// <summary>
        /// Int properties Point and Level carry no stated unit or range.
        /// </summary>
        [DispId(2)]
        int Point { get; }

        [DispId(3)]
        String Catchphrase { get; }

        [DispId(4)]
        int Level { get; }
    }

    /// <summary>
    /// Offers two lookups: the default indexer by position and FindValue by video ID.
    /// </summary>
    [Guid("276679E3-0AAC-4675-B4B3-E91341430EC7")]
    public interface INicoAdvertisements {
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers can write
        /// collection(i) without naming a property.
        /// </summary>
        [DispId(0)]
        NicoAdvertisement this[int index] { get; }

        [DispId(1)]
        int Count { get; }

        /// <summary>
        /// Use this before FindValue to test whether a video ID is present, because the interface
        /// does not state what FindValue returns for a missing ID.
        /// </summary>
        [DispId(2), Description("指定の動画 ID が広告情報に含まれているかどうかを取得します。")]
        bool ContainsKey(String videoId);

        [DispId(3), Description("動画 ID に対応する広告情報を取得します。")]
        NicoAdvertisement FindValue(String videoId);

        /// <summary>
        /// DispId -4 is the standard enumerator ID that lets For Each loops in COM clients iterate
        /// the collection.
        /// </summary>
        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Its DispIds 1 to 22 follow the same layout as ILoginStateResponse, differing only in the
    /// Contents type, so a change to one should be mirrored in the other.
    /// </summary>
    [Guid("1AC78535-654E-49f9-9ED6-14F9A8626C22")]
    public interface ILoginResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        /// <summary>
        /// The error is exposed as an ExceptionInfo object rather than a .NET exception, so COM
        /// callers read it like any other property.
        /// </summary>
        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        LoginContents Contents { get; }


        /// <summary>
        /// DispIds 6 to 21 expose HTTP response metadata, from CharacterSet through
        /// StatusDescription.
        /// </summary>
        [DispId(6)]
        String CharacterSet { get; }


        [DispId(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition { get; }


        [DispId(8)]
        String ContentEncoding { get; }


        /// <summary>
        /// Declared as Int32.
        /// </summary>
        [DispId(9)]
        Int32 ContentLength { get; }


        [DispId(10)]
        String ContentType { get; }


        /// <summary>
        /// Cookies and Headers return the library's own wrapper types from WebServiceClient.Net.
        /// </summary>
        [DispId(11)]
        WebServiceClient.Net.WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebServiceClient.Net.WebHeaders Headers { get; }


        [DispId(13)]
        Boolean IsFromCache { get; }


        [DispId(14)]
        Boolean IsMutuallyAuthenticated { get; }


        [DispId(15)]
        DateTime LastModified { get; }


        [DispId(16)]
        String Method { get; }


        [DispId(17)]
        String ProtocolVersion { get; }


        [DispId(18)]
        String ResponseUri { get; }


        [DispId(19)]
        String Server { get; }


        /// <summary>
        /// Status code is exposed as a plain int.
        /// </summary>
        [DispId(20)]
        int StatusCode { get; }


        [DispId(21)]
        String StatusDescription { get; }


        /// <summary>
        /// A login result flag exposed at the top level of the response.
        /// </summary>
        [DispId(22)]
        Boolean LoggedIn { get; }

    }

    /// <summary>
    /// Offers Response, Contents and LoggedIn side by side, so handlers can read the flag without
    /// going through the response.
    /// </summary>
    [Guid("7591130E-2240-47f1-B01D-F7CE6C1B4E3F")]
    public interface ILoginStateCompletedEventArgs {
        [DispId(1)]
        LoginStateResponse Response { get; }
        [DispId(2)]
        LoginStateContents Contents { get; }
        [DispId(3)]
        Boolean LoggedIn { get; }
    }

    /// <summary>
    /// The smallest contents shape declared here, with just LoggedIn and UserId.
    /// </summary>
    [Guid("65ACCDC6-70A8-431b-AC3D-BF473656F9EF")]
    public interface ILoginStateContents {
        [DispId(1)]
        Boolean LoggedIn { get; }
        [DispId(2)]
        String UserId { get; }
    }

    /// <summary>
    /// Same layout as ILoginResponse, with Contents typed as LoginStateContents.
    /// </summary>
    [Guid("C87947FA-3965-4c7d-BBA9-B452ACC69257")]
    public interface ILoginStateResponse {
        [DispId(1)]
        int TaskId { get; }

        [DispId(2)]
        bool Cancelled { get; }

        [DispId(3)]
        bool IsCompleted { get; }

        [DispId(4)]
        ExceptionInfo Error { get; }

        [DispId(5)]
        LoginStateContents Contents { get; }


        [DispId(6)]
        String CharacterSet { get; }


        [DispId(7)]
        WebServiceClient.Net.ContentDisposition ContentDisposition { get; }


        [DispId(8)]
        String ContentEncoding { get; }


        [DispId(9)]
        Int32 ContentLength { get; }


        [DispId(10)]
        String ContentType { get; }


        [DispId(11)]
        WebServiceClient.Net.WebCookieCollection Cookies { get; }

        [DispId(12)]
        WebServiceClient.Net.WebHeaders Headers { get; }


        [DispId(13)]
        Boolean IsFromCache { get; }


        [DispId(14)]
        Boolean IsMutuallyAuthenticated { get; }


        [DispId(15)]
        DateTime LastModified { get; }


        [DispId(16)]
        String Method { get; }


        [DispId(17)]
        String ProtocolVersion { get; }


        [DispId(18)]
        String ResponseUri { get; }


        [DispId(19)]
        String Server { get; }


        [DispId(20)]
        int StatusCode { get; }


        [DispId(21)]
        String StatusDescription { get; }


        /// <summary>
        /// DispId 22, matching ILoginResponse's LoggedIn slot.
        /// </summary>
        [DispId(22)]
        Boolean LoggedIn { get; }


    }

    /// <summary>
    /// GetXmlString gives a string form of the entry.
    /// </summary>
    [Guid("BF454BD8-E9D9-42ab-9BE4-24594CF4AE2F")]
    public interface INicoButtonEntry {
        [DispId(1)]
        int No { get; }

        [DispId(2)]
        String ThreadId { get; }

        [DispId(3)]
        int Count { get; }

        [DispId(4), Description("オブジェクトの内容を XML の文字列に変換します。")]
        String GetXmlString();
    }

    /// <summary>
    /// Same shape as INicoCommentEntries but holds NicoButtonEntry. By parameter name, the indexer
    /// and Remove use the entry number that Add takes, while GetValueOfIndex takes a positional
    /// index. MinNo and MaxNo bound the numbers held.
    /// </summary>
    [Guid("77E5D9EF-7EC1-4d11-9309-1AB229789A9A")]
    public interface INicoButtonEntries {
        [DispId(0)]
        NicoButtonEntry this[int no] { get; }

        [DispId(1)]
        int MinNo { get; }

        [DispId(2)]
        int MaxNo { get; }

        [DispId(3)]
        NicoButtonEntry FirstComment { get; }

        [DispId(4)]
        NicoButtonEntry LastComment { get; }

        /// <summary>
        /// Takes the key number and the entry separately and returns an int.
        /// </summary>
        [DispId(5), Description("ボタン情報を追加します。")]
        int Add(int no, NicoButtonEntry value);

        [DispId(6), Description("指定のインデックスに対応するボタン情報を取得します。")]
        NicoButtonEntry GetValueOfIndex(int index);

        [DispId(7), Description("ボタン情報を削除します。")]
        Boolean Remove(int no);

        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();

    }

    /// <summary>
    /// Deleted is an int, not a bool, while IsFork, IsPremium and Anonymous are bools.
    /// </summary>
    [Guid("A9C05DA1-8312-4577-815B-31DC0A1378D3")]
    public interface INicoCommentEntry {
        [DispId(1)]
        int No { get; }

        [DispId(2)]
        String ThreadId { get; }

        [DispId(3)]
        bool IsFork { get; }

        [DispId(4)]
        String UserId { get; }

        [DispId(5)]
        bool IsPremium { get; }

        [DispId(6)]
        bool Anonymous { get; }

        [DispId(7)]
        int Deleted { get; }

        [DispId(8)]
        int Position { get; }

        [DispId(9)]
        String Command { get; }

        [DispId(10)]
        String Comment { get; }

        [DispId(11)]
        DateTime Date { get; }

        [DispId(12), Description("オブジェクトの内容をXMLの文字列に変換します。")]
        String GetXmlString();
    }

    /// <summary>
    /// Keyed by comment number: the indexer and Remove take a no, Add takes a no plus the entry,
    /// and GetValueOfIndex takes a position. FirstComment and LastComment sit alongside MinNo and
    /// MaxNo.
    /// </summary>
    [Guid("C1FC7E7B-B295-4ee5-89C0-C6630EED94ED")]
    public interface INicoCommentEntries {
        [DispId(0)]
        NicoCommentEntry this[int no] { get; }

        [DispId(1)]
        int MinNo { get; }

        [DispId(2)]
        int MaxNo { get; }

        [DispId(3)]
        NicoCommentEntry FirstComment { get; }

        [DispId(4)]
        NicoCommentEntry LastComment { get; }

        [DispId(5), Description("コメント情報を追加します。")]
        int Add(int no, NicoCommentEntry value);

        [DispId(6), Description("指定のインデックスに対応するコメント情報を取得します。")]
        NicoCommentEntry GetValueOfIndex(int index);

        [DispId(7), Description("コメント情報を削除します。")]
        Boolean Remove(int no);

        /// <summary>
        /// DispId -4 again exposes the enumerator so COM For Each works over the entries.
        /// </summary>
        [DispId(-4), Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();

    }

    #endregion
}
}
