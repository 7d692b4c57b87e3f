/*
 * Provides an abstract base for web API exceptions that is hidden from COM, with the standard
 * exception constructors, a default message when none is given, and a serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


namespace WebServiceClient.Net {
	[ComVisible(false)]
	public abstract class AsyncWebException : Exception, ISerializable {
		private const string DefaultMessage = "Web API で例外が発生しました。";

		public AsyncWebException() : base(DefaultMessage) {}
		public AsyncWebException(string message) : base(message) {}
		public AsyncWebException(Exception innerException) : base(DefaultMessage, innerException) {}
		public AsyncWebException(string message, Exception innerException) : base(message, innerException) {}
		protected AsyncWebException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Follows the InnerException chain to its last link; with no inner exception, returns this
		/// exception itself.
		/// </summary>
		public Exception DeepestException {
			get {
				Exception exception = this;

				while (exception.InnerException != null) {
					exception = exception.InnerException;
				}

				return exception;
			}
		}
	}

}
