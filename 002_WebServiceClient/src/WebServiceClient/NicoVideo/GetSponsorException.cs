using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>提供情報の取得処理に失敗したときに発生する例外です。</para>
	/// </summary>
	[ComVisible(false)]
	[Serializable]
	public class GetSponsorException : AsyncWebException
	{
		/// <summary>既定のメッセージを格納します。</summary>
		protected const string DefaultMessage = "提供情報を取得できませんでした。";

		#region Constructors
		
		/// <summary>
		/// <para>WebServiceClient.NicoVideo.GetSponsorExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		public GetSponsorException()
			: base(DefaultMessage)
		{

		}

		/// <summary>
		/// <para>指定したメッセージを使用して、WebServiceClient.NicoVideo.GetSponsorExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="message">例外を説明するメッセージです。</param>
		public GetSponsorException(string message)
			: base(message)
		{
			
		}

		/// <summary>
		/// <para>指定した内部例外を使用して、WebServiceClient.NicoVideo.GetSponsorExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="innerException">内部例外です。</param>
		public GetSponsorException(Exception innerException)
			: base(DefaultMessage, innerException)
		{
			
		}

		/// <summary>
		/// <para>指定したメッセージおよび内部例外を使用して、WebServiceClient.NicoVideo.GetSponsorExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="message">例外を説明するメッセージです。</param>
		/// <param name="innerException">内部例外です。</param>
		public GetSponsorException(string message, Exception innerException)
			: base(message, innerException)
		{
			
		}

		/// <summary>
		/// <para>シリアル化したデータを使用して、WebServiceClient.NicoVideo.GetSponsorExceptionクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		/// <param name="info">オブジェクトに関する概要データです。</param>
		/// <param name="context">オブジェクトに関連付けられた転送元を含有している、コンテキスト情報です。</param>
		protected GetSponsorException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			
		}
		#endregion
	}
}
