namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 以前の応答に含まれるスレッドのマージ・オプションを定義します。
    /// </summary>
    public enum ThreadMargeOptions
    {
        /// <summary>
        /// 自動で判定します。
        /// </summary>
        Auto,
        /// <summary>
        /// 以前の応答と同じスレッドを追加します。
        /// </summary>
        SameThread,
        /// <summary>
        /// 以前の応答と違うスレッドを追加します。
        /// </summary>
        Differthread,
    }
}
