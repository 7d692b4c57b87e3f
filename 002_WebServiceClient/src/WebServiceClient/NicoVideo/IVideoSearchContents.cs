namespace WebServiceClient.NicoVideo
{
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 動画検索データのインターフェイスを表します。
    /// </summary>
    [Guid("0CFE5C3A-483A-4597-A2C4-F9CB76F7996C")]
    public interface IVideoSearchContents
    {
        /// <summary>
        /// 処理対象となったキーワードを取得します。
        /// </summary>
        [DispId(1)]
        string Keyword { get; }

        /// <summary>
        /// 処理対象となった検索対象を取得します。
        /// </summary>
        [DispId(2)]
        NicoVideoSearchTarget Target { get; }

        /// <summary>
        /// 処理対象となったソート方法を取得します。
        /// </summary>
        [DispId(3)]
        NicoVideoSearchSort Sort { get; }

        /// <summary>
        /// 処理対象となったソートの順序を取得します。
        /// </summary>
        [DispId(4)]
        NicoVideoSearchOrder Order { get; }

        /// <summary>
        /// 処理対象となった開始位置を取得します。
        /// </summary>
        [DispId(5)]
        int Start { get; }

        /// <summary>
        /// 取得完了したページ数を取得します。
        /// </summary>
        [DispId(6)]
        int Pages { get; }

        /// <summary>
        /// 取得完了したページを取得します。
        /// </summary>
        [DispId(7)]
        int CurrentPage { get; }

        /// <summary>
        /// 取得完了したアイテムの位置を取得します。
        /// </summary>
        [DispId(8)]
        int CurrentIndex { get; }

        /// <summary>
        /// 動画検索結果を取得します。
        /// </summary>
        [DispId(9)]
        NicoThumbnails Thumbnails { get; }
    }
}
