using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画の動画ファイルのダウンロードの開始状況を伝えるデータを保持する <see cref="DownloadVideoBegin"/> によって渡されるデータです。
	/// </summary>
	/// <inheritdoc cref="AsyncHttpEventArgs{TResponse, TContents}" />
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IDownloadVideoBeginEventArgs)), ComVisible(true)]
	public class DownloadVideoBeginEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoBeginEventArgs
	{
		/// <summary>
		/// ダウンロードの開始状況を通知する <see cref="DownloadVideoBeginEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期の動画ファイルのダウンロードを表す <see cref="DownloadVideoResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="DownloadVideoContents"/> の情報。</param>
		public DownloadVideoBeginEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ニコニコ動画の動画ファイルのダウンロードの進行状況を伝えるデータを保持する <see cref="DownloadVideoProgress"/> によって渡されるデータです。
	/// </summary>
	/// <inheritdoc cref="AsyncHttpEventArgs{TResponse, TContents}" />
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IDownloadVideoProgressEventArgs)), ComVisible(true)]
	public class DownloadVideoProgressEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoProgressEventArgs
	{
		/// <summary>
		/// ダウンロードの進行状況を通知する <see cref="DownloadVideoProgressEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期の動画ファイルのダウンロードを表す <see cref="DownloadVideoResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="DownloadVideoContents"/> の情報。</param>
		public DownloadVideoProgressEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ニコニコ動画の動画ファイルのダウンロードの完了状況を伝えるデータを保持する <see cref="DownloadVideoCompleted"/> によって渡されるデータです。
	/// </summary>
	/// <inheritdoc cref="AsyncHttpEventArgs{TResponse, TContents}" />
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IDownloadVideoCompletedEventArgs)), ComVisible(true)]
	public class DownloadVideoCompletedEventArgs : AsyncHttpEventArgs<DownloadVideoResponse, DownloadVideoContents>, IDownloadVideoCompletedEventArgs
	{
		/// <summary>
		/// ダウンロードの完了状況を通知する <see cref="DownloadVideoCompletedEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期の動画ファイルのダウンロードを表す <see cref="DownloadVideoResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="DownloadVideoContents"/> の情報。</param>
		public DownloadVideoCompletedEventArgs(DownloadVideoResponse response, DownloadVideoContents contents)
			: base(response, contents)
		{
		}
	}
}
