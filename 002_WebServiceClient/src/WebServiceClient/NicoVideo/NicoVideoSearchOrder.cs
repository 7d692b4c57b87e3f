namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索の並び順を定義します。
    /// </summary>
    public enum NicoVideoSearchOrder
    {
        /// <summary>
        /// 並び替え対象の要素を昇順で並び替えます。
        /// </summary>
        Asc,
        /// <summary>
        /// 並び替え対象の要素を降順で並び替えます。
        /// </summary>
        Desc,
    }
}
