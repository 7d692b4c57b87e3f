namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 関連動画のソート方法を定義します。
    /// </summary>
    public enum NicoRelationSort
    {
        /// <summary>
        /// 関連順です。
        /// </summary>
        Relation,
        /// <summary>
        /// 再生数順です。
        /// </summary>
        Views,
        /// <summary>
        /// コメント数順です。
        /// </summary>
        Comments,
        /// <summary>
        /// マイリスト数順です。
        /// </summary>
        Mylists,
        /// <summary>
        /// 投稿日時順です。
        /// </summary>
        FirstRetrieve,
    }
}
