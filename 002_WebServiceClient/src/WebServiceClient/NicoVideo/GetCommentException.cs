/*
 * Reports a failure to fetch comments as an AsyncWebException subtype. Constructors given no
 * message use the fixed default message, and the protected constructor restores the exception
 * during serialization.
 */
using System;
using System.Runtime.Serialization;


namespace WebServiceClient.NicoVideo
{
   [Serializable]
   [System.Runtime.InteropServices.ComVisible(false)]
   public class GetCommentException : Net.AsyncWebException
   {
      protected const string DefaultMessage = "コメントを取得出来ませんでした。";

      public GetCommentException() : base(DefaultMessage) { }
      public GetCommentException(string message) : base(message) { }
      public GetCommentException(Exception innerException) : base(DefaultMessage, innerException) { }
      public GetCommentException(string message, Exception innerException) : base(message, innerException) { }
      protected GetCommentException(SerializationInfo info, StreamingContext context) : base(info, context) { /* nop */ }

   }


}
