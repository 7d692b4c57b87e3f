/*
 * Declares four serializable exception types that derive from AsyncWebException. Each has a fixed
 * default message, used whenever a constructor gets no message, and the usual message,
 * inner-exception and serialization constructors. PostCommentRequest uses PostCommentException to
 * wrap any failure while posting, and raises AnonymousPostException before it sends anything.
 * DeletedVideoException also carries a deletion status, an error code and a description as
 * read-only properties.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;

using WebServiceClient.Collections;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[Serializable]	[ComVisible(false)]
	public class PostCommentException : AsyncWebException
	{
		/// <summary>
		/// The parameterless constructor and the inner-exception-only constructor both use this
		/// text.
		/// </summary>
		protected const string DefaultMessage = "コメントを投稿出来ませんでした。";

		public PostCommentException() : base(DefaultMessage)
		{
		}

		public PostCommentException(string message) : base(message)
		{
		}

		/// <summary>
		/// RequestWorker uses this form, so the real cause of a failed post is in InnerException
		/// and the message stays the default one.
		/// </summary>
		public PostCommentException(Exception innerException) :
			base(DefaultMessage, innerException)
		{
		}

		public PostCommentException(string message, Exception innerException) :
			base(message, innerException)
		{
		}

		/// <summary>
		/// Restores only what the base exception serialized, because this type adds no fields.
		/// </summary>
		protected PostCommentException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// Has the same constructor set as PostCommentException, with its own default message.
	/// </summary>
	[Serializable]	[ComVisible(false)]
	public class AccessLockedException : AsyncWebException
	{
		protected const string DefaultMessage = "短時間の連続アクセスによりリクエストを拒否されました。";

		public AccessLockedException() : base(DefaultMessage)
		{
		}

		public AccessLockedException(string message) : base(message)
		{
		}

		public AccessLockedException(Exception innerException) :
			base(DefaultMessage, innerException)
		{
		}

		public AccessLockedException(string message, Exception innerException) :
			base(message, innerException)
		{
		}

		protected AccessLockedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	[Serializable]	[ComVisible(false)]
	public class DeletedVideoException : AsyncWebException
	{
		protected const string DefaultMessage = "動画ファイルは削除されました。";

		/// <summary>
		/// These three fields are set only by the three-argument constructor; every other
		/// constructor leaves them at their default values, null for the strings.
		/// </summary>
		protected NicoDeletedStatus _deletedStatus;
		protected string _errorCode;
		protected string _description;

		public DeletedVideoException() : base(DefaultMessage)
		{
			// NOP
		}

		/// <summary>
		/// Keeps the default message and records the structured details that Deleted, ErrorCode and
		/// Description return.
		/// </summary>
		public DeletedVideoException(NicoDeletedStatus deletedStatus, string errorCode, string description) : base(DefaultMessage)
		{
			_deletedStatus = deletedStatus;
			_errorCode = errorCode;
			_description = description;
		}

		public DeletedVideoException(string message) : base(message)
		{
			// NOP
		}

		public DeletedVideoException(Exception innerException) :
			base(DefaultMessage, innerException)
		{
			// NOP
		}

		public DeletedVideoException(string message, Exception innerException) :
			base(message, innerException)
		{
			// NOP
		}

		protected DeletedVideoException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// NOP
		}

		public NicoDeletedStatus Deleted { get { return _deletedStatus; } }

		public string ErrorCode { get { return _errorCode; } }

		public string Description { get { return _description; } }
	}

	/// <summary>
	/// RequestWorker throws this when an anonymous post targets a community video. The catch block
	/// there wraps it in PostCommentException.
	/// </summary>
	[Serializable]	[ComVisible(false)]
	public class AnonymousPostException : AsyncWebException
	{
		protected const string DefaultMessage = "コミュニティ動画に匿名でコメントを投稿することはできません。";

		public AnonymousPostException() : base(DefaultMessage)
		{
		}

		public AnonymousPostException(string message) : base(message)
		{
		}

		public AnonymousPostException(Exception innerException) :
			base(DefaultMessage, innerException)
		{
		}

		public AnonymousPostException(string message, Exception innerException) :
			base(message, innerException)
		{
		}

		protected AnonymousPostException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
