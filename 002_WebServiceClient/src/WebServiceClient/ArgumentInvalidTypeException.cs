using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace WebServiceClient
{
	/// <summary>
	/// 使用できるデータ型でない引数をメソッドに渡したときにスローされる例外です。
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public class ArgumentInvalidTypeException : ArgumentException
	{
		protected const string DefaultMessage = "指定された引数{0}のデータ型はサポートされていません。";

		/// <summary>
		/// ArgumentInvalidTypeException クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ArgumentInvalidTypeException() : base (String.Format (DefaultMessage, ""))
		{ }

		/// <summary>
		/// 引数名を指定して ArgumentInvalidTypeException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="paramName">無効な引数の名前。</param>
		public ArgumentInvalidTypeException(string paramName) : base (String.Format (DefaultMessage, paramName.Length > 0 ? " " + paramName + " " : ""))
		{ }

		/// <summary>
		/// エラー メッセージおよび無効な引数の名前を指定して
		///  ArgumentInvalidTypeException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外の原因を説明するエラー メッセージ。</param>
		/// <param name="paramName">無効な引数の名前。</param>
		public ArgumentInvalidTypeException(string message, string paramName) : base (message, paramName)
		{ }

		/// <summary>
		/// エラー メッセージ、無効な引数の名前、および内部例外への参照を指定して
		/// ArgumentInvalidTypeException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">現在の例外の原因を説明するエラー メッセージ。</param>
		/// <param name="paramName">無効な引数の名前。</param>
		/// <param name="innerException">内部例外。</param>
		public ArgumentInvalidTypeException(string message, string paramName, Exception innerException) : base (message, paramName, innerException)
		{ }

		/// <summary>
		/// シリアル化した際のデータを使用して ArgumentInvalidTypeException クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">スローされる例外に関するシリアル化済みのオブジェクト データを保持する SerializationInfo。</param>
		/// <param name="context">転送元または転送先のコンテキストに関する情報を含む StreamingContext。</param>
		protected ArgumentInvalidTypeException (SerializationInfo info, StreamingContext context) : base (info, context)
		{ }
	}
}
