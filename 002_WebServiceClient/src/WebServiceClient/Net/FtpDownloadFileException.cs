using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace WebServiceClient.Net
{
	/// <summary>
	/// <see cref="FtpDownloadFileRequest"/> によるファイルのダウンロード中に例外が発生した場合にスローされる例外です。
	/// 原因となった例外は <see cref="Exception.InnerException"/> に格納されます。
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public class FtpDownloadFileException : AsyncWebException
	{
		/// <summary>
		/// 例外の既定のメッセージを表す定数です。
		/// </summary>
		protected const String DefaultMessage = "ファイルをダウンロードできませんでした。";

		/// <summary>
		/// 既定のメッセージを使用して、<see cref="FtpDownloadFileException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FtpDownloadFileException()
			: base(DefaultMessage)
		{
		}

		/// <summary>
		/// 指定したメッセージを使用して、<see cref="FtpDownloadFileException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーを説明するメッセージ。</param>
		public FtpDownloadFileException(String message)
			: base(message)
		{
		}

		/// <summary>
		/// 原因となった例外を使用して、<see cref="FtpDownloadFileException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">現在の例外の原因である <see cref="Exception"/>。</param>
		public FtpDownloadFileException(Exception innerException)
			: base(DefaultMessage, innerException)
		{
		}

		/// <summary>
		/// 指定したメッセージと原因となった例外を使用して、<see cref="FtpDownloadFileException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">エラーを説明するメッセージ。</param>
		/// <param name="innerException">現在の例外の原因である <see cref="Exception"/>。</param>
		public FtpDownloadFileException(String message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// シリアル化したデータを使用して、<see cref="FtpDownloadFileException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info">シリアル化したオブジェクトのデータを保持する <see cref="SerializationInfo"/>。</param>
		/// <param name="context">転送元または転送先に関するコンテキスト情報を含む <see cref="StreamingContext"/>。</param>
		protected FtpDownloadFileException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
