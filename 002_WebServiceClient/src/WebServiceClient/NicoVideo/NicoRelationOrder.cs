namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画リスト のソートの順序を定義します。
    /// </summary>
    public enum NicoRelationOrder
    {
        /// <summary>
        /// 昇順。
        /// </summary>
        Asc,
        /// <summary>
        /// 降順。
        /// </summary>
        Desc,
    }
}
