/*
 * Reports that a stream cannot be resumed, as an Exception subclass marked serializable and hidden
 * from COM. The parameterless and inner-exception-only constructors fall back to DefaultMessage,
 * while the others pass the caller's message straight to Exception. The protected
 * SerializationInfo constructor lets the runtime rebuild an instance during deserialization, which
 * a serializable exception needs.
 */
using System;
using System.Runtime.Serialization;

namespace WebServiceClient
{
    /// <summary>
    /// ストリームがリジュームをサポートしていない場合にスローされます。
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IOResumeException : Exception
    {
        /// <summary>
        /// Protected so derived exceptions can reuse the same text; being const, its value is
        /// copied into any assembly that reads it at compile time, so editing it means recompiling
        /// those readers.
        /// </summary>
        protected const string DefaultMessage = "ストリームはリジュームをサポートしていません。";

        /// <summary>
        /// <see cref="IOResumeException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public IOResumeException()
            : base(DefaultMessage)
        {
        }

        /// <summary>
        /// 例外を生じる原因となったエラーを説明するエラー メッセージを使って、<see cref="IOResumeException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        public IOResumeException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="IOResumeException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public IOResumeException(Exception innerException)
            : base(DefaultMessage, innerException)
        {
        }

        /// <summary>
        /// 指定した内部例外を使って、<see cref="IOResumeException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="message">例外の原因となったエラーを説明するエラー メッセージ。文字列は、システムまたは呼び出し側のコードによって理解できる形式にする必要があります。</param>
        /// <param name="innerException">現在の例外の原因である例外。<b>null</b>参照が指定されている場合、現在の例外は内部例外を指定せずに発生します。</param>
        public IOResumeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// シリアル化したデータを使用して、<see cref="IOResumeException"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化オブジェクト データを保持するオブジェクトを格納するオブジェクト。</param>
        /// <param name="context">転送元または転送先を含むコンテキスト情報。</param>
        protected IOResumeException(SerializationInfo info, StreamingContext context) : base(info,context)
        {
        }
    }
}
