namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画API が行った取得処理の処理結果データのインターフェイスを表します。
    /// </summary>
    [Guid("B177ECD9-0451-4c90-9410-4BA4DCA83CE5")]
    public interface IVideoInfoCompletedEventArgs
    {
        /// <summary>
        /// 動画API の処理結果を取得します。
        /// </summary>
        [DispId(1)]
        VideoInfoResponse Response { get; }

        /// <summary>
        /// 動画の情報を取得します。
        /// </summary>
        [DispId(2)]
        VideoInfoContents Contents { get; }

        /// <summary>
        /// 処理に使用された Cookie 内のログイン状態が有効かどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
}
