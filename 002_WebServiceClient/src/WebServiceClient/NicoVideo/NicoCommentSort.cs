namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// コメントの並び替え種別を定義します。
    /// </summary>
    public enum NicoCommentSort
    {
        /// <summary>
        /// コメント番号の小さい順に返します。
        /// </summary>
        NoAsc,
        /// <summary>
        /// コメント番号の大きい順に返します。
        /// </summary>
        NoDesc,
        /// <summary>
        /// 動画の先頭からの経過時間が小さい順に返します。
        /// </summary>
        PositonAsc,
        /// <summary>
        /// 動画の先頭からの経過時間が大きい順に返します。
        /// </summary>
        PositonDesc,
        /// <summary>
        /// 投稿日時の古い順に返します。
        /// </summary>
        DateAsc,
        /// <summary>
        /// 投稿日時の新しい順に返します。
        /// </summary>
        DateDesc,
    }
}
