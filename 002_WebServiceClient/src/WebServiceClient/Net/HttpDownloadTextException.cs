/*
 * Exception for a failed text download, derived from AsyncWebException. Constructors that take no
 * message use the fixed DefaultMessage.
 */
using System;
using System.Runtime.Serialization;


namespace WebServiceClient.Net
{
   [Serializable]
   [System.Runtime.InteropServices.ComVisible(false)]
   public class HttpDownloadTextException : AsyncWebException
   {
      protected const string DefaultMessage = "レスポンスヘッダをダウンロードできませんでした。";

      public HttpDownloadTextException() : base(DefaultMessage) { }
      public HttpDownloadTextException(string message) : base(message) { }
      public HttpDownloadTextException(Exception innerException) : base(DefaultMessage, innerException) { }
      public HttpDownloadTextException(string message, Exception innerException) : base(message, innerException) { }
      /// <summary>
      /// Needed so this [Serializable] exception can be rebuilt from serialized data; all restoring
      /// is left to the base.
      /// </summary>
      protected HttpDownloadTextException(SerializationInfo info, StreamingContext context) : base(info, context) { /* nop */ }

   }


}
