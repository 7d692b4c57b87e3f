using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画のファイルのダウンロードデータを保持する <see cref="DownloadVideoRequest"/> によって返されるレスポンスです。
	/// </summary>
	/// <inheritdoc cref="NicoHttpResponse{TContents}" />
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IDownloadVideoResponse)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DownloadVideoResponse : NicoHttpResponse<DownloadVideoContents>, IDownloadVideoResponse
	{
		/// <summary>
		/// 指定したコンテンツの情報を用いて、<see cref="DownloadVideoResponse"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="request">要求を表す <see cref="AsyncWebRequest"/> のインスタンス。</param>
		/// <param name="response">Web 要求への応答を表す <see cref="System.Net.WebResponse"/> のインスタンス。</param>
		/// <param name="contents">取得したコンテンツを表す <see cref="DownloadVideoContents"/> の情報。</param>
		public DownloadVideoResponse(AsyncWebRequest request, WebResponse response, DownloadVideoContents contents)
			: base(request, response, contents)
		{
		}

		#region IDownloadVideoResponse メンバ
		/// <summary>
		/// この API の呼び出しにエラーがあった場合
		/// </summary>
		ExceptionInfo IDownloadVideoResponse.Error
		{
			get
			{
				if (_request.Error != null)
					return new ExceptionInfo(_request.Error);
				return null;
			}
		}

		/// <summary>
		/// 取得したコンテンツを取得します。
		/// </summary>
		DownloadVideoContents IDownloadVideoResponse.Contents => _contents;

		/// <summary>
		/// コンテンツのバイト数を取得します。
		/// </summary>
		int IDownloadVideoResponse.ContentLength => (int)RaiseExceptionIfNecessary<WebResponse>(_response).ContentLength;

		/// <summary>
		/// このレスポンスに関連付けられているクッキーを取得します。
		/// </summary>
		WebCookieCollection IDownloadVideoResponse.Cookies => new WebCookieCollection(RaiseExceptionIfNecessary<HttpWebResponse>(_response).Cookies);

		/// <summary>
		/// サーバーから返された関連ヘッダを格納しているコレクションを取得します。
		/// </summary>
		WebHeaders IDownloadVideoResponse.Headers => new WebHeaders(RaiseExceptionIfNecessary<WebResponse>(_response).Headers);

		/// <summary>
		/// 応答上の使用されるプロトコルのバージョンを取得します。
		/// </summary>
		string IDownloadVideoResponse.ProtocolVersion => RaiseExceptionIfNecessary<HttpWebResponse>(_response).ProtocolVersion.ToString();

		/// <summary>
		/// 実際にこの応答データを送信してきたリソースの URI を取得します。
		/// </summary>
		string IDownloadVideoResponse.ResponseUri => RaiseExceptionIfNecessary<WebResponse>(_response).ResponseUri.AbsoluteUri;

		/// <summary>
		/// サーバーから返された HTTP ヘッダに含まれている値を取得します。
		/// </summary>
		int IDownloadVideoResponse.StatusCode => (int)RaiseExceptionIfNecessary<HttpWebResponse>(_response).StatusCode;
		#endregion
	}
}
