using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのアップロードの結果を格納する、<see cref="FtpUploadFileRequest"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpResponse{TContents}"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpUploadFileResponse)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileResponse : AsyncFtpResponse<FtpUploadFileContents>, IFtpUploadFileResponse
	{
		/// <summary>
		/// 指定したコンテンツの情報を用いて、<see cref="FtpUploadFileResponse"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">要求を表す <see cref="FtpUploadFileRequest"/> のインスタンス。</param>
		/// <param name="response">FTP 要求への応答を表す <see cref="WebResponse"/> のインスタンス。</param>
		/// <param name="contents">アップロードの情報を表す <see cref="FtpUploadFileContents"/> のインスタンス。</param>
		public FtpUploadFileResponse(AsyncWebRequest request, WebResponse response, FtpUploadFileContents contents)
			: base(request, response, contents)
		{
		}

		#region IFtpUploadFileResponse メンバ
		/// <summary>
		/// 処理中に発生した例外を取得します。
		/// </summary>
		ExceptionInfo IFtpUploadFileResponse.Error => _request.Error != null ? new ExceptionInfo(_request.Error) : null;

		/// <summary>
		/// コンテンツのバイト数を取得します。
		/// </summary>
		Int32 IFtpUploadFileResponse.ContentLength => (Int32)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;

		/// <summary>
		/// サーバーから返された関連ヘッダを格納しているコレクションを取得します。
		/// </summary>
		WebHeaders IFtpUploadFileResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);

		/// <summary>
		/// 実際にこの応答データを送信してきたリソースの URI を取得します。
		/// </summary>
		String IFtpUploadFileResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;

		/// <summary>
		/// サーバーから返された FTP ステータス コードを取得します。
		/// </summary>
		Int32 IFtpUploadFileResponse.StatusCode => (Int32)RaiseExceptionIfNecessary<FtpWebResponse>(_response).StatusCode;
		#endregion
	}
}
