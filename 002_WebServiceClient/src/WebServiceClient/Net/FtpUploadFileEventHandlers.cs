using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのアップロードの開始を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpUploadFileBeginEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpUploadFileBeginEventHandler(AsyncFtpRequest sender, FtpUploadFileBeginEventArgs e);

	/// <summary>
	/// ファイルのアップロードの進行状況を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpUploadFileProgressEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpUploadFileProgressEventHandler(AsyncFtpRequest sender, FtpUploadFileProgressEventArgs e);

	/// <summary>
	/// ファイルのアップロードの完了を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpUploadFileCompletedEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpUploadFileCompletedEventHandler(AsyncFtpRequest sender, FtpUploadFileCompletedEventArgs e);
}
