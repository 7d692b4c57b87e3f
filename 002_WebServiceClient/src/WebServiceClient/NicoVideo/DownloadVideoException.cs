using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画ファイルのダウンロード中に Web 例外が発生した場合の例外です。
	/// </summary>
	/// <inheritdoc cref="AsyncWebException"/>
	[Serializable]
	[ComVisible(false)]
	public class DownloadVideoException : AsyncWebException
	{
		/// <summary>
		/// 動画ファイルのダウンロード中に Web 例外が発生した場合の例外の既定のメッセージ テキストを表します。このフィールドは定数です。
		/// </summary>
		protected const string DefaultMessage = "動画ファイルをダウンロードできませんでした。";

		/// <summary>
		/// <see cref="DownloadVideoException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public DownloadVideoException()
			: base(DefaultMessage)
		{
		}

		/// <summary>
		/// 指定したエラー メッセージを使用して、<see cref="DownloadVideoException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外について説明するメッセージ。</param>
		public DownloadVideoException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// 指定した内部例外を使用して、<see cref="DownloadVideoException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="innerException">現在の例外の原因であるエラーを示す例外。</param>
		public DownloadVideoException(Exception innerException)
			: base(DefaultMessage, innerException)
		{
		}

		/// <summary>
		/// 指定したエラー メッセージと、この例外の原因である内部例外を使用して、<see cref="DownloadVideoException"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="message">例外の原因を説明するエラー メッセージ。</param>
		/// <param name="innerException">現在の例外を引き起こした例外。innerException パラメーターが指定されていない場合は null 参照。</param>
		public DownloadVideoException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// シリアル化したデータを使用して、クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> オブジェクト。</param>
		/// <param name="context"><see cref="StreamingContext"/> オブジェクト。</param>
		protected DownloadVideoException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
