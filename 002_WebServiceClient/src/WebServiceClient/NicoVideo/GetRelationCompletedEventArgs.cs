using System.Runtime.InteropServices;

using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// GetRelationの非同期応答を処理する関数へ渡すデータを格納するクラスです。
	/// </summary>
	/// <seealso cref="GetRelation.Do&lt;T&gt;(string, NicoRelationSort, NicoRelationOrder, int, GetRelationCompletedCallback&lt;T&gt;, T)"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IGetRelationCompletedEventArgs))]
	[ComVisible(true)]
	public class GetRelationCompletedEventArgs : AsyncHttpEventArgs<GetRelationResponse, GetRelationContents>, IGetRelationCompletedEventArgs
	{
		/// <summary>
		///  GetRelationCompletedEventArgs クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">WebServiceClient.NicoVideo.GetRelationResponse クラスのインスタンス。</param>
		/// <param name="contents">WebServiceClient.NicoVideo.GetRelationContents クラスのインスタンス。</param>
		public GetRelationCompletedEventArgs(GetRelationResponse response, GetRelationContents contents) : base (response, contents)
		{ }

		/// <summary>
		/// 要求を送信した時のログイン状態を取得します。
		/// </summary>
		/// <returns>ログインしている場合は true、ログイン前の場合は false。</returns>
		public virtual bool LoggedIn
		{
			get { return NicoSessionInfo.IsLoggedIn (_response.Headers); }
		}
	}
}
