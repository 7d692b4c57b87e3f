using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// リクエストへの FTP の応答を表す非同期レスポンスを保持する <see cref="AsyncFtpRequest"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="AsyncWebResponse"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncFtpResponse)), ComVisible(true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("ContentType = {ContentType}, ContentLength = {ContentLength}")]
	public class AsyncFtpResponse : AsyncWebResponse, IAsyncFtpResponse
	{
		/// <summary>
		/// <see cref="AsyncFtpResponse"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">要求を表す <see cref="AsyncFtpRequest"/> のインスタンス。</param>
		/// <param name="response">Web 要求への応答を表す <see cref="System.Net.WebResponse"/> のインスタンス。</param>
		public AsyncFtpResponse(AsyncWebRequest request, WebResponse response)
			: base(request, response)
		{
		}

		#region IAsyncFtpResponseHeader メンバ
		/// <inheritdoc/>
		ExceptionInfo IAsyncFtpResponse.Error => _request.Error != null ? new ExceptionInfo(_request.Error) : null;

		/// <summary>
		/// コンテンツのバイト数を取得します。
		/// </summary>
		Int32 IAsyncFtpResponse.ContentLength => (Int32)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;

		/// <summary>
		/// サーバーから返された関連ヘッダを格納しているコレクションを取得します。
		/// </summary>
		WebHeaders IAsyncFtpResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);

		/// <summary>
		/// 実際にこの応答データを送信してきたリソースの URI を取得します。
		/// </summary>
		String IAsyncFtpResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;

		/// <summary>
		/// FTP サーバーによって送信される、ログインのステータスに関連付けられているバナーを取得します。
		/// </summary>
		public String BannerMessage => RaiseExceptionIfNecessary<FtpWebResponse>(_response).BannerMessage;

		/// <summary>
		/// FTP サーバーによって送信される、サービス ポイントからのログオフに関連付けられているメッセージを取得します。
		/// </summary>
		public String ExitMessage => RaiseExceptionIfNecessary<FtpWebResponse>(_response).ExitMessage;

		/// <summary>
		/// 返されたファイルが変更された日時を表す、UTC 形式の DateTime を取得します。
		/// </summary>
		public DateTime LastModified => RaiseExceptionIfNecessary<FtpWebResponse>(_response).LastModified;

		/// <summary>
		/// サーバーから返された FTP ステータス コードを取得します。
		/// </summary>
		public FtpStatusCode StatusCode => RaiseExceptionIfNecessary<FtpWebResponse>(_response).StatusCode;

		/// <summary>
		/// FTP サーバーから返されたステータス コードにつながるテキストを取得します。
		/// </summary>
		public String StatusDescription => RaiseExceptionIfNecessary<FtpWebResponse>(_response).StatusDescription;

		/// <summary>
		/// ログイン時に FTP サーバーによって送信されるウェルカム メッセージを格納します。
		/// </summary>
		public String WelcomeMessage => RaiseExceptionIfNecessary<FtpWebResponse>(_response).WelcomeMessage;

		#endregion
	}

	/// <summary>
	/// リクエストへの FTP の応答を表す非同期レスポンスを保持する <see cref="AsyncFtpRequest"/> によって返されるレスポンスです。
	/// このクラスはジェネリッククラスです。"TContentsType" に "コンテンツのクラスの型" を指定する必要があります。
	/// <br/>
	/// [汎用パラメータ情報]
	/// <br/>
	///		TContents:クラス "TContents"@ref 固定値
	/// <br/>
	/// [継承元情報]
	/// <br/>
	///		クラス "System.Object"@ref 
	/// <br/>
	///		クラス "WebServiceClient.Net.AsyncWebResponse"@ref 
	/// </summary>
	/// <typeparam name="TContents">コンテンツの型。</typeparam>
	/// <inheritdoc cref="AsyncFtpResponse"/>
	[ComVisible(false)]
	public abstract class AsyncFtpResponse<TContents> : AsyncFtpResponse
	{
		/// <summary>
		/// 取得したコンテンツの情報を表します。
		/// </summary>
		protected TContents _contents;

		/// <summary>
		/// 指定したコンテンツの情報を用いて、<see cref="AsyncFtpResponse{TContents}"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">要求を表す <see cref="AsyncFtpRequest"/> のインスタンス。</param>
		/// <param name="response">Web 要求への応答を表す <see cref="System.Net.WebResponse"/> のインスタンス。</param>
		/// <param name="contents">取得したコンテンツを表す <typeparamref name="TContents"/> の情報。</param>
		public AsyncFtpResponse(AsyncWebRequest request, WebResponse response, TContents contents)
			: base(request, response)
		{
			// The contents object is stored as given, not copied. The download request passes the
			// same InternalContents every time and updates it during progress, so any response
			// built from it reads the current Download, Milliseconds and Length.
			_contents = contents;
		}

		/// <summary>
		/// 取得したコンテンツを取得します。
		/// </summary>
		public TContents Contents => _contents;
	}
}
