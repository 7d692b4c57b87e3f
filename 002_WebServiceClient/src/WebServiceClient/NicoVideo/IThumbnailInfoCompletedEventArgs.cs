namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// サムネイル API の処理結果データのインターフェイスを表します。
    /// </summary>
    [Guid("FA73DDFB-063A-4cc9-BF42-13619C7EC471")]
    public interface IThumbnailInfoCompletedEventArgs
    {
        /// <summary>
        /// サムネイル API の処理結果を取得します。
        /// </summary>
        [DispId(1)]
        ThumbnailInfoResponse Response { get; }

        /// <summary>
        /// サムネイル情報を取得します。
        /// </summary>
        [DispId(2)]
        ThumbnailInfoContents Contents { get; }

        /// <summary>
        /// 処理に使用された Cookie 内のログイン状態が有効かどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
}
