namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索の検索対象のタイプを定義します。
    /// </summary>
    public enum NicoVideoSearchTarget
    {
        /// <summary>
        /// キーワードによる検索です。
        /// </summary>
        Keyword,
        /// <summary>
        /// タグによる検索です。
        /// </summary>
        Tag,
    }
}
