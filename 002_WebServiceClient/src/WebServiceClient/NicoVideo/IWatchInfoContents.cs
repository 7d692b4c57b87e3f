namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画視聴ページ情報データのインターフェイスを表します。
    /// </summary>
    [Guid("6A5B29F6-102F-417a-9961-A95B793C3AC3")]
    public interface IWatchInfoContents
    {
        /// <summary>
        /// 処理された日時を取得します。
        /// </summary>
        [DispId(1)]
        DateTime ApiAccessTime { get; }

        /// <summary>
        /// 動画の削除状態を取得します。
        /// </summary>
        [DispId(2)]
        NicoDeletedStatus Deleted { get; }

        /// <summary>
        /// ビデオ識別子を取得します。
        /// </summary>
        [DispId(3)]
        string VideoId { get; }

        /// <summary>
        /// スレッド識別子を取得します。
        /// </summary>
        [DispId(4)]
        string ThreadId { get; }

        /// <summary>
        /// ニコワリID を取得します。
        /// </summary>
        [DispId(5)]
        string NicowariId { get; }

        /// <summary>
        /// 投稿先コミュニティの識別子を取得します。
        /// </summary>
        [DispId(6)]
        string CommunityId { get; }

        /// <summary>
        /// 投稿先コミュニティのグローバル識別子を取得します。
        /// </summary>
        [DispId(7)]
        string CommunityGlobalId { get; }

        /// <summary>
        /// タイトルを取得します。
        /// </summary>
        [DispId(8)]
        string Title { get; }

        /// <summary>
        /// 動画の説明を取得します。
        /// </summary>
        [DispId(9)]
        string Description { get; }

        /// <summary>
        /// 再生フォーマットの種類を取得します。
        /// </summary>
        [DispId(10)]
        string Type { get; }

        /// <summary>
        /// 動画の長さを取得します。
        /// </summary>
        [DispId(11)]
        int Length { get; }

        /// <summary>
        /// 初回再生日時を取得します。
        /// </summary>
        [DispId(12)]
        DateTime FirstRetrieve { get; }

        /// <summary>
        /// カテゴリを取得します。
        /// </summary>
        [DispId(13)]
        string Category { get; }

        /// <summary>
        /// 動画情報の所有者かどうかを取得します。
        /// </summary>
        [DispId(14)]
        bool IsOwnerThread { get; }

        /// <summary>
        /// マイメモリー動画かどうかを取得します。
        /// </summary>
        [DispId(15)]
        bool IsMymemory { get; }

        /// <summary>
        /// 広告で収益化している動画かどうかを取得します。
        /// </summary>
        [DispId(16)]
        bool IsMonetized { get; }

        /// <summary>
        /// メッセンジャー動画かどうかを取得します。
        /// </summary>
        [DispId(17)]
        bool IsMessenger { get; }

        /// <summary>
        /// R18 動画かどうかを取得します。
        /// </summary>
        [DispId(18)]
        bool IsR18 { get; }

        /// <summary>
        /// コミュニティ動画かどうかを取得します。
        /// </summary>
        [DispId(19)]
        bool IsCommunityVideo { get; }

        /// <summary>
        /// コミュニティスレッドかどうかを取得します。
        /// </summary>
        [DispId(20)]
        bool IsCommunityThread { get; }

        /// <summary>
        /// コミュニティメンバー向け動画かどうかを取得します。
        /// </summary>
        [DispId(21)]
        bool IsCommunityMember { get; }

        /// <summary>
        /// 一般公開動画かどうかを取得します。
        /// </summary>
        [DispId(22)]
        bool ThreadPublic { get; }

        /// <summary>
        /// チャンネル動画かどうかを取得します。
        /// </summary>
        [DispId(23)]
        bool IsChannel { get; }

        /// <summary>
        /// ニコワリ動画かどうかを取得します。
        /// </summary>
        [DispId(24)]
        bool IsNicowari { get; }

        /// <summary>
        /// 関連動画かどうかを取得します。
        /// </summary>
        [DispId(25)]
        bool IsRelatedVideo { get; }

        /// <summary>
        /// サムネイルアドレスを取得します。
        /// </summary>
        [DispId(26)]
        string ThumbnailUrl { get; }

        /// <summary>
        /// 再生回数を取得します。
        /// </summary>
        [DispId(27)]
        int ViewCount { get; }

        /// <summary>
        /// マイリスト数を取得します。
        /// </summary>
        [DispId(28)]
        int MylistCount { get; }

        /// <summary>
        /// 動画のタグを取得します。
        /// </summary>
        [DispId(29)]
        NicoTags Tags { get; }

        /// <summary>
        /// CsrfToken の取得。
        /// </summary>
        [DispId(30)]
        string CsrfToken { get; }

        /// <summary>
        /// マイリストの内容を取得します。
        /// </summary>
        [DispId(31)]
        NicoMylists Mylists { get; }
    }
}
