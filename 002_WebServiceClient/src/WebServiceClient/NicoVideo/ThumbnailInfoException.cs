/*
 * Exception raised when thumbnail information cannot be fetched, built on AsyncWebException.
 */
using System;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[Serializable, ComVisible(false)]
	public class ThumbnailInfoException : AsyncWebException
	{
		#region 定数の定義
		/// <summary>
		/// Fallback message for the constructors that take no message argument.
		/// </summary>
		protected const string DefaultMessage = "サムネイル情報を取得できませんでした。";
		#endregion
		#region コンストラクタ
		public ThumbnailInfoException() : base(DefaultMessage) { }
		public ThumbnailInfoException(string message) : base(message) { }
		public ThumbnailInfoException(Exception innerException) : base(DefaultMessage, innerException) { }
		public ThumbnailInfoException(string message, Exception innerException) : base(message, innerException) { }
		/// <summary>
		/// Serialization constructor, which lets a Serializable exception be rebuilt when
		/// deserialized.
		/// </summary>
		protected ThumbnailInfoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		#endregion
	}
}
