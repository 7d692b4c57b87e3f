using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using WebServiceClient.Net;


namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// WebServiceClient.NicoVideo 名前空間で使用される、全動画情報関連のレスポンスで発生した例外を表します。
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class AllVideoInfoException : AsyncWebException
	{
		protected const string DefaultMessage = "全動画情報を取得できませんでした。";

		/// <summary>
		/// <see cref="AllVideoInfoException">AllVideoInfoException</see> クラスの新しいインスタンスで初期化されます。
		/// </summary>
		public AllVideoInfoException()
			: base(DefaultMessage)
		{
		}
		/// <summary>
		/// 指定したエラーメッセージで <see cref="AllVideoInfoException">AllVideoInfoException</see> クラスの新しいインスタンスで初期化されます。
		/// </summary>
		/// <param name="message">例外を説明するエラーメッセージ</param>
		public AllVideoInfoException(string message)
			: base(message)
		{
		}
		/// <summary>
		/// 指定した内部例外で <see cref="AllVideoInfoException">AllVideoInfoException</see> クラスの新しいインスタンスで初期化されます。
		/// </summary>
		/// <param name="innerException">発生させた <see cref="Exception">Exception</see></param>
		public AllVideoInfoException(Exception innerException)
			: base(DefaultMessage, innerException)
		{
		}
		/// <summary>
		/// 指定したエラーメッセージと内部例外を含む、<see cref="AllVideoInfoException">AllVideoInfoException</see> クラスの新しいインスタンスで初期化されます。
		/// </summary>
		/// <param name="message">例外を説明するエラーメッセージ</param>
		/// <param name="innerException">発生させた <see cref="Exception">Exception</see></param>
		public AllVideoInfoException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		/// <summary>
		/// 指定した <see cref="SerializationInfo">SerializationInfo</see> および <see cref="StreamingContext">StreamingContext</see>
		/// を含む、<see cref="AllVideoInfoException">AllVideoInfoException</see> クラスの新しいインスタンスで初期化されます。
		/// </summary>
		/// <param name="info">例外に関する直列化オブジェクト データを含んだ <see cref="SerializationInfo">SerializationInfo</see></param>
		/// <param name="context">転送元または転送先に関する文脈情報を含む <see cref="StreamingContext">StreamingContext</see> インスタンス</param>
		protected AllVideoInfoException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
