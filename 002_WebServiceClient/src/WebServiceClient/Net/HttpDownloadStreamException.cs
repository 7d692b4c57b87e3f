/*
 * Exception for the download-stream types, built on AsyncWebException. Constructors without a
 * message argument fall back to the fixed DefaultMessage text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace WebServiceClient.Net
{	
	[Serializable]
    [ComVisible(false)]
    public class HttpDownloadStreamException : AsyncWebException
	{
        protected const string DefaultMessage = "コンテンツをダウンロードできませんでした。";

        public HttpDownloadStreamException()
			: base(DefaultMessage)
		{
		}

        public HttpDownloadStreamException(string message)
			: base(message)
		{
		}

        public HttpDownloadStreamException(Exception innerException)
            : base(DefaultMessage, innerException)
		{
		}

        public HttpDownloadStreamException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

        /// <summary>
        /// Needed alongside [Serializable] so serialization can rebuild the exception from its
        /// stored data; it defers entirely to the base.
        /// </summary>
        protected HttpDownloadStreamException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { 
        }
	}
}
