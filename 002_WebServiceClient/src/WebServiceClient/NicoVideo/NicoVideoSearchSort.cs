namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索のソート方法を定義します。
    /// </summary>
    public enum NicoVideoSearchSort
    {
        /// <summary>
        /// 投稿日時順です。
        /// </summary>
        FirstRetrieve,
        /// <summary>
        /// 再生数順です。
        /// </summary>
        View,
        /// <summary>
        /// 最終コメント日時順です。
        /// </summary>
        LastComment,
        /// <summary>
        /// コメント数順です。
        /// </summary>
        Comments,
        /// <summary>
        /// マイリスト数順です。
        /// </summary>
        Mylist,
        /// <summary>
        /// 再生時間順です。
        /// </summary>
        PlayTime,
    }
}
