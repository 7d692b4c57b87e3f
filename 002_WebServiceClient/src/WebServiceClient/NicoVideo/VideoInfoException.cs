/*
 * Exception for failures to obtain video information, derived from AsyncWebException, with the
 * usual message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using WebServiceClient.Net;


namespace WebServiceClient.NicoVideo {
#region VideoInfoException

	[ComVisible(false)]
	[Serializable]
	public class VideoInfoException : AsyncWebException {
		/// <summary>
		/// Japanese text meaning the video information could not be obtained; used when no message
		/// is passed.
		/// </summary>
		protected const string DefaultMessage = "動画情報を取得できませんでした。";

		public VideoInfoException() : base(DefaultMessage) {}
		public VideoInfoException(string message) : base(message) {}
		public VideoInfoException(Exception innerException) : base(DefaultMessage, innerException) {}
		public VideoInfoException(string message, Exception innerException) : base(message, innerException) {}
		protected VideoInfoException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

#endregion

}
