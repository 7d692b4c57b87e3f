namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// ニコニコボタン集計の並び替え種別を定義します。
    /// </summary>
    public enum NicoButtonSort
    {
        /// <summary>
        /// 登録日時が古い順に返します。
        /// </summary>
        NoAsc,
        /// <summary>
        /// 登録日時が新しい順に返します。
        /// </summary>
        NoDesc,
        /// <summary>
        /// 数の多い順に返します。
        /// </summary>
        CountAsc,
        /// <summary>
        /// 数の少ない順に返します。
        /// </summary>
        CountDesc,
    }
}
