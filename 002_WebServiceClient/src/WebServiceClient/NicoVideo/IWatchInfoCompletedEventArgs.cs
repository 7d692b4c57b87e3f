namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画視聴ページ情報 API の処理結果データのインターフェイスを表す
    /// </summary>
    [Guid("9D2FF75F-E0D6-4882-9346-C8F28C149046")]
    public interface IWatchInfoCompletedEventArgs
    {
        /// <summary>
        /// 動画視聴ページ情報 API の処理結果を取得します。
        /// </summary>
        [DispId(1)]
        WatchInfoResponse Response { get; }

        /// <summary>
        /// 動画視聴ページ情報 API の応答情報を取得します。
        /// </summary>
        [DispId(2)]
        WatchInfoContents Contents { get; }

        /// <summary>
        /// 処理に使用された Cookie 内のログイン状態が有効かどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
}
