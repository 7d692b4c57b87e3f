using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのダウンロードの開始状況を伝えるデータを保持する <see cref="FtpDownloadFileRequest.FtpDownloadFileBegin"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpDownloadFileBeginEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileBeginEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileBeginEventArgs
	{
		/// <summary>
		/// ダウンロードの開始状況を通知する <see cref="FtpDownloadFileBeginEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのダウンロードを表す <see cref="FtpDownloadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpDownloadFileContents"/> の情報。</param>
		public FtpDownloadFileBeginEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ファイルのダウンロードの進行状況を伝えるデータを保持する <see cref="FtpDownloadFileRequest.FtpDownloadFileProgress"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpDownloadFileProgressEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileProgressEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileProgressEventArgs
	{
		/// <summary>
		/// ダウンロードの進行状況を通知する <see cref="FtpDownloadFileProgressEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのダウンロードを表す <see cref="FtpDownloadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpDownloadFileContents"/> の情報。</param>
		public FtpDownloadFileProgressEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ファイルのダウンロードの完了状況を伝えるデータを保持する <see cref="FtpDownloadFileRequest.FtpDownloadFileCompleted"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpDownloadFileCompletedEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileCompletedEventArgs : AsyncFtpEventArgs<FtpDownloadFileResponse, FtpDownloadFileContents>, IFtpDownloadFileCompletedEventArgs
	{
		/// <summary>
		/// ダウンロードの完了状況を通知する <see cref="FtpDownloadFileCompletedEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのダウンロードを表す <see cref="FtpDownloadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpDownloadFileContents"/> の情報。</param>
		public FtpDownloadFileCompletedEventArgs(FtpDownloadFileResponse response, FtpDownloadFileContents contents)
			: base(response, contents)
		{
		}
	}
}
