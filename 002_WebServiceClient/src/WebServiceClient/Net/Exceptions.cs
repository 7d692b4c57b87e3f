using System;
using System.Runtime.Serialization;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Web 要求がキャンセルされています。
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AbortRequestException : AsyncWebException
    {
        protected const string DefaultMessage = "要求は中止されました: 要求がキャンセルされました。";

        /// <summary>
        /// <see cref="AbortRequestException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public AbortRequestException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        /// 例外を生じる原因となったエラーを説明するエラー メッセージを使って、<see cref="AbortRequestException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        public AbortRequestException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="AbortRequestException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public AbortRequestException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="AbortRequestException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public AbortRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、<see cref="AbortRequestException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化オブジェクト データを保持するオブジェクトを格納するオブジェクト。</param>
        /// <param name="context">転送元または転送先を含むコンテキスト情報。</param>
        protected AbortRequestException(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }
    }

    /// <summary>
    /// Web アクセスでセッションが無効です。
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class InvalidSessionException : AsyncWebException
    {
        protected const string DefaultMessage = "ログインしていないかセッションが無効です。";

        /// <summary>
        /// <see cref="InvalidSessionException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public InvalidSessionException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        /// 例外を生じる原因となったエラーを説明するエラー メッセージを使って、<see cref="InvalidSessionException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        public InvalidSessionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="InvalidSessionException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public InvalidSessionException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="InvalidSessionException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public InvalidSessionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、<see cref="InvalidSessionException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化オブジェクト データを保持するオブジェクトを格納するオブジェクト。</param>
        /// <param name="context">転送元または転送先を含むコンテキスト情報。</param>
        protected InvalidSessionException(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }
    }

}
