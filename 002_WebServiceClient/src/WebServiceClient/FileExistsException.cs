using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace WebServiceClient
{
	/// <summary>
	/// <para>ファイルが存在しているときに発生する例外です。</para>
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class FileExistsException : Exception
	{
		/// <summary>既定のメッセージを格納します。</summary>
		protected const string DefaultMessage = "ファイルは既に存在しています。";

		#region Constructor

		/// <summary>
		/// <para>WebServiceClient.FileExistsExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		public FileExistsException()
			: base(DefaultMessage)
		{
		
		}

		/// <summary>
		/// <para>指定したメッセージを使用して、WebServiceClient.FileExistsExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="message">例外を説明するメッセージです。</param>
		public FileExistsException(string message)
			: base(message)
		{
		
		}

		/// <summary>
		/// <para>指定した内部例外を使用して、WebServiceClient.FileExistsExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="innerException">内部例外です。</param>
		public FileExistsException(Exception innerException)
			: base(DefaultMessage, innerException)
		{
		
		}

		/// <summary>
		/// <para>指定したメッセージおよび内部例外を使用して、WebServiceClient.FileExistsExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="message">例外を説明するメッセージです。</param>
		/// <param name="innerException">内部例外です。</param>
		public FileExistsException(string message, Exception innerException)
			: base(message, innerException)
		{
		
		}

		/// <summary>
		/// <para>シリアル化したデータを使用して、WebServiceClient.FileExistsExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="info">オブジェクトに関する概要データです。</param>
		/// <param name="context">オブジェクトに関連付けられた転送元を含有している、コンテキスト情報です。</param>
		protected FileExistsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		
		}
		#endregion
	}
}
