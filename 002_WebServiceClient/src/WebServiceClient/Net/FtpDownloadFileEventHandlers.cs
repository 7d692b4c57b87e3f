using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのダウンロードの開始を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpDownloadFileBeginEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpDownloadFileBeginEventHandler(AsyncFtpRequest sender, FtpDownloadFileBeginEventArgs e);

	/// <summary>
	/// ファイルのダウンロードの進行状況を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpDownloadFileProgressEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpDownloadFileProgressEventHandler(AsyncFtpRequest sender, FtpDownloadFileProgressEventArgs e);

	/// <summary>
	/// ファイルのダウンロードの完了を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpDownloadFileCompletedEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpDownloadFileCompletedEventHandler(AsyncFtpRequest sender, FtpDownloadFileCompletedEventArgs e);
}
