/*
 * Carries the result of a request for information-provider data to COM clients. The base class
 * holds the response and parsed contents given to the constructor, and the explicit interface
 * member exposes the response's error as an ExceptionInfo.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Windows;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// <para>情報提供者が提供している情報を取得するリクエストの処理が完了したときに発生するイベントのイベントデータを格納します。</para>
	/// </summary>
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IGetSponsorCompletedEventArgs))]
	[ClassInterface(ClassInterfaceType.None)]
	public class GetSponsorCompletedEventArgs : AsyncHttpEventArgs<GetSponsorResponse, GetSponsorContents>, IGetSponsorCompletedEventArgs
	{
		#region Constructors
		
		/// <summary>
		/// <para>WebServiceClient.NicoVideo.GetSponsorCompletedEventArgsクラスの新しいインスタンスを初期化します。</para>
		/// </summary>
		public GetSponsorCompletedEventArgs(GetSponsorResponse response, GetSponsorContents contents)
			: base(response, contents)
		{
			
		}
		#endregion

		#region IGetSponsorCompletedEventArgs メンバ

		/// <summary>
		/// <para>リクエスト失敗した場合に、失敗の原因に関する情報を取得します。</para>
		/// </summary>
		ExceptionInfo IGetSponsorCompletedEventArgs.Error
		{
			get
			{
				// Unlike the response's own interface Error, which returns null when the request
				// has no error, this wraps the value in a new ExceptionInfo without checking it
				// for null first.
				return new ExceptionInfo(_response.Error);
			}
		}
		#endregion
	}
}
