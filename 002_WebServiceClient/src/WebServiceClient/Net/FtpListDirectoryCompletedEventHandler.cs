using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ディレクトリの一覧の取得の完了を通知するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの発生元である <see cref="AsyncFtpRequest"/> のインスタンス。</param>
	/// <param name="e">イベントのデータを格納している <see cref="FtpListDirectoryCompletedEventArgs"/> のインスタンス。</param>
	[ComVisible(false)]
	public delegate void FtpListDirectoryCompletedEventHandler(AsyncFtpRequest sender, FtpListDirectoryCompletedEventArgs e);
}
