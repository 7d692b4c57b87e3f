namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画検索 API の処理結果データのインターフェイスを表します。
    /// </summary>
    [Guid("EDABE9C9-540C-42c8-9E11-58F0B7DDED90")]
    public interface IVideoSearchCompletedEventArgs
    {
        /// <summary>
        /// 動画検索 API の処理結果を取得します。
        /// </summary>
        [DispId(1)]
        VideoSearchResponse Response { get; }

        /// <summary>
        /// 動画検索トピックを取得します。
        /// </summary>
        [DispId(2)]
        VideoSearchContents Contents { get; }

        /// <summary>
        /// 処理に使用された Cookie 内のログイン状態が有効かどうかを取得します。
        /// </summary>
        [DispId(3)]
        bool LoggedIn { get; }
    }
}
