namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// ニコニコ動画への要求を種別を定義します。
    /// </summary>
    public enum NicoRequestType : uint
    {
        /// <summary>
        /// よく分からない要求。
        /// </summary>
        Unknown             = 0u,

        /// <summary>
        /// テキストファイルの取得。
        /// </summary>
        DownloadText        = 1u,
        /// <summary>
        /// ストリームの取得。
        /// </summary>
        DownloadStream      = 2u,
        /// <summary>
        /// ファイルの取得。
        /// </summary>
        DownloadFile        = 3u,
        /// <summary>
        /// ログイン。
        /// </summary>
        Login               = 4u,
        /// <summary>
        /// ログイン状態の取得。
        /// </summary>
        LoginState          = 5u,
        /// <summary>
        /// サムネイルを取得。
        /// </summary>
        ThumbnailInfo       = 6u,
        /// <summary>
        /// サムネイルHTMLを取得。
        /// </summary>
        ThumbnailHtml       = 7u,
        /// <summary>
        /// 動画視聴ページ情報を取得。
        /// </summary>
        WatchInfo           = 8u,
        /// <summary>
        /// 動画の情報を取得。
        /// </summary>
        VideoInfo           = 9u,
        /// <summary>
        /// コメントの取得。
        /// </summary>
        GetComment          = 10u,
        /// <summary>
        /// コメントの投稿。
        /// </summary>
        PostComment         = 11u,
        /// <summary>
        /// 関連アイテムの取得。
        /// </summary>
        GetRelation         = 12u,
        /// <summary>
        /// 動画のダウンロード。
        /// </summary>
        DownloadVideo       = 13u,
        /// <summary>
        /// ランキング動画一覧の取得。
        /// </summary>
        AllVideoInfo        = 14u,
        /// <summary>
        /// 動画の検索。
        /// </summary>
        VideoSearch         = 15u,
        /// <summary>
        /// タグの検索。
        /// </summary>
        TagSearch           = 16u,
        /// <summary>
        /// 広告素材の取得。
        /// </summary>
        GetAdvertisement    = 17u,
        /// <summary>
        /// スポンサーリンク素材の取得。
        /// </summary>
        GetSponsor          = 18u,
        /// <summary>
        /// 投稿者再生数確率素材の取得。
        /// </summary>
        GetProbability      = 19u,
    }
}
