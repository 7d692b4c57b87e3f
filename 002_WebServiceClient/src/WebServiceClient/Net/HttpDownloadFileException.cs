using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// HTTP通信を用いて指定したファイルをダウンロードする際、
    /// 何らかの例外が発生した場合に対処するための
    /// 例外クラスを表します。
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public class HttpDownloadFileException : AsyncWebException
    {
        #region Constructors

        /// <summary>
        /// 既定のメッセージを設定して、
        /// <see cref="HttpDownloadFileException"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public HttpDownloadFileException()
            : base(DefaultMessage) { }

        /// <summary>
        /// 指定したメッセージを設定して、
        /// <see cref="HttpDownloadFileException"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラー情報を説明するメッセージ。</param>
        public HttpDownloadFileException(string message)
            : base(message) { }

        /// <summary>
        /// 指定した原因 (別の <see cref="Exception"/>) を設定して、
        /// <see cref="HttpDownloadFileException"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">
        /// 現在の例外の原因である <see cref="Exception"/>。
        /// </param>
        public HttpDownloadFileException(Exception innerException)
            : base(DefaultMessage, innerException) { }

        /// <summary>
        /// 指定したメッセージと、指定した原因エラー (別の <see cref="Exception"/>) を設定して、
        /// <see cref="HttpDownloadFileException"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">エラー情報を説明するメッセージ。</param>
        /// <param name="innerException">
        /// 現在の例外の原因である <see cref="Exception"/>。
        /// </param>
        public HttpDownloadFileException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// シリアル化したデータを使用して、
        /// <see cref="HttpDownloadFileException"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化したオブジェクトのデータを保持する <see cref="SerializationInfo"/>。</param>
        /// <param name="context">
        /// シリアル化したオブジェクトの転送元または転送先を表す情報を含む
        /// <see cref="StreamingContext"/>。
        /// </param>
        protected HttpDownloadFileException(
            SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        #endregion

        /// <summary>
        /// 例外の既定のメッセージを表す定数です。
        /// </summary>
        protected const string DefaultMessage
            = "ファイルをダウンロードできませんでした。";
    }
}
