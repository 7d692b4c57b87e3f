namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ニコニコ動画が取得するコメントの種類を定義します。
    /// </summary>
    [Flags]
    public enum NicoThreadType : uint
    {
        /// <summary>
        /// コメントを取得しません。
        /// </summary>
        None = 0u,
        /// <summary>
        /// かんたんコメントを取得します。
        /// </summary>
        Fork = 1u,
        /// <summary>
        /// フルコメントを取得します。
        /// </summary>
        Comment = 2u,
        /// <summary>
        /// ニコスクリプトを取得します。
        /// </summary>
        NicoScript = 8u,
        /// <summary>
        /// オプションコメントを取得します。
        /// </summary>
        Optional = 4u,
        /// <summary>
        /// 初期値（かんたんコメント/フルコメント/オプションコメント）。
        /// </summary>
        Default = 7u,
        /// <summary>
        /// 全コメント。
        /// </summary>
        All = 15u,
    }
}
