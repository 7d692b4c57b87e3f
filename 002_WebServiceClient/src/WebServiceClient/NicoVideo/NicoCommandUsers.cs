namespace WebServiceClient.NicoVideo
{
    using System;

    /// <summary>
    /// コマンドを付与できるユーザー種別を定義します。
    /// </summary>
    [Flags]
    public enum NicoCommandUsers : uint
    {
        /// <summary>
        /// なし。
        /// </summary>
        None        = 0u,
        /// <summary>
        /// 一般のユーザー。
        /// </summary>
        User        = 1u << 0,
        /// <summary>
        /// プレミアム会員。
        /// </summary>
        Premium     = 1u << 1,
        /// <summary>
        /// コメントを投稿したユーザ。
        ///     ※ ニコニコボタン集計を含みます。
        /// </summary>
        Fork        = 1u << 2,
    }
}
