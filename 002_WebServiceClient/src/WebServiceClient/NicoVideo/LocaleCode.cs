namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 地域コードを定義します。
    /// </summary>
    public enum LocaleCode : uint
    {
        /// <summary>
        /// 日本を指定します。
        /// </summary>
        Default = 0u,
        /// <summary>
        /// 日本を指定します。
        /// </summary>
        Japan = 0u,
        /// <summary>
        /// 台湾を指定します。
        /// </summary>
        Taiwan = 1u,
        /// <summary>
        /// スペインを指定します。
        /// </summary>
        Spanien = 2u,
        /// <summary>
        /// ドイツを指定します。
        /// </summary>
        Germany = 3u,
    }
}
