using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのダウンロードの結果を格納する、<see cref="FtpDownloadFileRequest"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpResponse{TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpDownloadFileResponse)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileResponse : AsyncFtpResponse<FtpDownloadFileContents>, IFtpDownloadFileResponse
	{
		/// <summary>
		/// 指定したコンテンツの情報を用いて、<see cref="FtpDownloadFileResponse"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">要求を表す <see cref="FtpDownloadFileRequest"/> のインスタンス。</param>
		/// <param name="response">FTP 要求への応答を表す <see cref="WebResponse"/> のインスタンス。</param>
		/// <param name="contents">ダウンロードの情報を表す <see cref="FtpDownloadFileContents"/> のインスタンス。</param>
		public FtpDownloadFileResponse(AsyncWebRequest request, WebResponse response, FtpDownloadFileContents contents)
			: base(request, response, contents)
		{
		}

		#region IFtpDownloadFileResponse メンバ
		/// <summary>
		/// 処理中に発生した例外を取得します。
		/// </summary>
		ExceptionInfo IFtpDownloadFileResponse.Error => _request.Error != null ? new ExceptionInfo(_request.Error) : null;

		/// <summary>
		/// コンテンツのバイト数を取得します。
		/// </summary>
		Int32 IFtpDownloadFileResponse.ContentLength => (Int32)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;

		/// <summary>
		/// サーバーから返された関連ヘッダを格納しているコレクションを取得します。
		/// </summary>
		WebHeaders IFtpDownloadFileResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);

		/// <summary>
		/// 実際にこの応答データを送信してきたリソースの URI を取得します。
		/// </summary>
		String IFtpDownloadFileResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;

		/// <summary>
		/// サーバーから返された FTP ステータス コードを取得します。
		/// </summary>
		Int32 IFtpDownloadFileResponse.StatusCode => (Int32)RaiseExceptionIfNecessary<FtpWebResponse>(_response).StatusCode;
		#endregion
	}
}
