using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのアップロードの開始状況を伝えるデータを保持する <see cref="FtpUploadFileRequest.FtpUploadFileBegin"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpUploadFileBeginEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileBeginEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileBeginEventArgs
	{
		/// <summary>
		/// アップロードの開始状況を通知する <see cref="FtpUploadFileBeginEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのアップロードを表す <see cref="FtpUploadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpUploadFileContents"/> の情報。</param>
		public FtpUploadFileBeginEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ファイルのアップロードの進行状況を伝えるデータを保持する <see cref="FtpUploadFileRequest.FtpUploadFileProgress"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpUploadFileProgressEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileProgressEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileProgressEventArgs
	{
		/// <summary>
		/// アップロードの進行状況を通知する <see cref="FtpUploadFileProgressEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのアップロードを表す <see cref="FtpUploadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpUploadFileContents"/> の情報。</param>
		public FtpUploadFileProgressEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
			: base(response, contents)
		{
		}
	}

	/// <summary>
	/// ファイルのアップロードの完了状況を伝えるデータを保持する <see cref="FtpUploadFileRequest.FtpUploadFileCompleted"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpEventArgs{TResponse, TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpUploadFileCompletedEventArgs)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileCompletedEventArgs : AsyncFtpEventArgs<FtpUploadFileResponse, FtpUploadFileContents>, IFtpUploadFileCompletedEventArgs
	{
		/// <summary>
		/// アップロードの完了状況を通知する <see cref="FtpUploadFileCompletedEventArgs"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="response">非同期のファイルのアップロードを表す <see cref="FtpUploadFileResponse"/> の情報。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="FtpUploadFileContents"/> の情報。</param>
		public FtpUploadFileCompletedEventArgs(FtpUploadFileResponse response, FtpUploadFileContents contents)
			: base(response, contents)
		{
		}
	}
}
