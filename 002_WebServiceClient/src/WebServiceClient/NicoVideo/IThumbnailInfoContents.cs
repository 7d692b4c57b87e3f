namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// サムネイル情報データのインターフェイスを表します。
    /// </summary>
    [Guid("152A4883-234C-4ae5-9CA2-62B400B09020")]
    public interface IThumbnailInfoContents
    {
        /// <summary>
        /// サムネイル API の処理結果を表す XML 形式の文字列を取得します。
        /// </summary>
        [DispId(1)]
        string RawData { get; }

        /// <summary>
        /// エラー コードを取得します。
        /// </summary>
        [DispId(2)]
        string ErrorCode { get; }

        /// <summary>
        /// エラーの説明を取得します。
        /// </summary>
        [DispId(3)]
        string ErrorDescription { get; }

        /// <summary>
        /// 動画の削除状態を取得します。
        /// </summary>
        [DispId(4)]
        NicoDeletedStatus Deleted { get; }

        /// <summary>
        /// ビデオ識別子を取得します。
        /// </summary>
        [DispId(5)]
        string VideoId { get; }

        /// <summary>
        /// スレッド識別子を取得します。
        /// </summary>
        [DispId(6)]
        string ThreadId { get; }

        /// <summary>
        /// タイトルを取得します。
        /// </summary>
        [DispId(7)]
        string Title { get; }

        /// <summary>
        /// 説明文を取得します。
        /// </summary>
        [DispId(8)]
        string Description { get; }

        /// <summary>
        /// 種別を取得します。
        /// </summary>
        [DispId(9)]
        string Type { get; }

        /// <summary>
        /// 動画の長さを取得します。
        /// </summary>
        [DispId(10)]
        int Length { get; }

        /// <summary>
        /// ニコニコ動画が動画を確認した日時を取得します。
        /// </summary>
        [DispId(11)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// 最新コメントの本体を取得します。
        /// </summary>
        [DispId(12)]
        string LastResBody { get; }

        /// <summary>
        /// 視聴ページアドレスを取得します。
        /// </summary>
        [DispId(13)]
        string WatchUrl { get; }

        /// <summary>
        /// サムネイルアドレスを取得します。
        /// </summary>
        [DispId(14)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// 再生回数を取得します。
        /// </summary>
        [DispId(15)]
        int ViewCount { get; }

        /// <summary>
        /// コメント数を取得します。
        /// </summary>
        [DispId(16)]
        int CommentCount { get; }

        /// <summary>
        /// マイリスト数を取得します。
        /// </summary>
        [DispId(17)]
        int MylistCount { get; }

        /// <summary>
        /// 動画のタグを取得します。
        /// </summary>
        [DispId(18)]
        NicoTags Tags { get; }

        /// <summary>
        /// 埋め込みの再生可否を取得します。
        /// </summary>
        [DispId(19)]
        bool Embeddable { get; }
    }
}
