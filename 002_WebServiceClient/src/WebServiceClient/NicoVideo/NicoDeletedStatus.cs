namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画の削除状態を定義します。
    /// </summary>
    public enum NicoDeletedStatus
    {
        /// <summary>
        /// 削除されていません。
        /// </summary>
        Living = 0,
        /// <summary>
        /// 投稿者による削除
        /// </summary>
        User = 1,
        /// <summary>
        /// 運営による削除
        /// </summary>
        Administrator = 2,
        /// <summary>
        /// 権利者からの指摘による削除
        /// </summary>
        Copyright = 3,
        /// <summary>
        /// 不明な理由による削除
        /// </summary>
        Unknown = 7,
        /// <summary>
        /// 非表示
        /// </summary>
        Hide = 8,
        /// <summary>
        /// アカウント取り消し
        /// </summary>
        AcountStop = 11,
        /// <summary>
        /// 状態なし
        /// </summary>
        None = 100,
    }
}
