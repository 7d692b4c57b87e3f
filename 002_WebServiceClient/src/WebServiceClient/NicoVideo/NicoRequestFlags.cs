namespace WebServiceClient.NicoVideo
{
    using System;

    /// <summary>
    /// ニコニコ動画への要求を示すフラグを定義します。
    /// </summary>
    [Flags]
    public enum NicoRequestFlags : uint
    {
        /// <summary>
        /// よく分からない要求。
        /// </summary>
        None                    = 0,

        /// <summary>
        /// テキストファイルの取得。
        /// </summary>
        DownloadText            = 1u << 9,
        /// <summary>
        /// ストリームの取得。
        /// </summary>
        DownloadStream          = 1u << 10,
        /// <summary>
        /// ファイルの取得。
        /// </summary>
        DownloadFile            = 1u << 11,
        /// <summary>
        /// ログイン。
        /// </summary>
        Login                   = 1u << 0,
        /// <summary>
        /// ログイン状態の取得。
        /// </summary>
        LoginState              = 1u << 1,
        /// <summary>
        /// サムネイルを取得。
        /// </summary>
        ThumbnailInfo           = 1u << 2,
        /// <summary>
        /// サムネイルHTMLを取得。
        /// </summary>
        ThumbnailHtml           = 1u << 3,
        /// <summary>
        /// 動画視聴ページ情報を取得。
        /// </summary>
        WatchInfo               = 1u << 4,
        /// <summary>
        /// 動画の情報を取得。
        /// </summary>
        VideoInfo               = 1u << 5,
        /// <summary>
        /// コメントの取得。
        /// </summary>
        GetComment              = 1u << 6,
        /// <summary>
        /// コメントの投稿。
        /// </summary>
        PostComment             = 1u << 7,
        /// <summary>
        /// 関連アイテムの取得。
        /// </summary>
        GetRelation             = 1u << 8,
        /// <summary>
        /// 動画のダウンロード。
        /// </summary>
        DownloadVideo           = 1u << 12,
        /// <summary>
        /// ランキング動画一覧の取得。
        /// </summary>
        AllVideoInfo            = 1u << 13,
        /// <summary>
        /// 動画の検索。
        /// </summary>
        VideoSearch             = 1u << 14,
        /// <summary>
        /// タグの検索。
        /// </summary>
        TagSearch               = 1u << 15,
        /// <summary>
        /// 広告素材の取得。
        /// </summary>
        GetAdvertisement        = 1u << 16,
        /// <summary>
        /// スポンサーリンク素材の取得。
        /// </summary>
        GetSponsor              = 1u << 17,
    }
}
