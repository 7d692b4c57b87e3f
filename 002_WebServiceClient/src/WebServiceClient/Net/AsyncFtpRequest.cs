using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using WebServiceClient.Text;

namespace WebServiceClient.Net
{
	/// <summary>
	/// Uniform Resource Identifier (URI) を使って　FTP サーバにリクエストを送信する抽象クラスです。
	/// </summary>
	/// <inheritdoc cref="AsyncWebRequest" />
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncFtpRequest)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncFtpRequest : AsyncWebRequest, IAsyncFtpRequest
	{
		#region フィールド
		/// <summary>
		/// FTPセッションに関する情報を表すオブジェクトを表します。
		/// </summary>
		protected FtpConfigration _ftpSession;
		#endregion

		/// <summary>
		/// <see cref="AsyncWebRequest.AsyncRequestInfo"/> および <see cref="SessionInfo"/> を使用して、<see cref="AsyncFtpRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="initializer">非同期の Web リクエストの種類、データ、サーバ、ネットワーク、セッションに対して <see cref="AsyncWebRequest.AsyncRequestInfo"/>。</param>
		/// <param name="sessionInfo">現在の Web セッションに対して <see cref="WebServiceClient.Net.SessionInfo"/>。</param>
		protected AsyncFtpRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
			: base(initializer, sessionInfo)
		{
			// Holds the FTP settings from the given session. All later requests from this instance
			// read the host, proxy, timeout, credentials, SSL and passive mode from these
			// settings.
			_ftpSession = sessionInfo.Ftp;
		}

		/// <summary>
		/// 呼び出し元が <see cref="OpenChildRequest{T}"/> メソッドを使用して <see cref="AsyncFtpRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncWebRequest(AsyncWebRequest, bool)" select="param" />
		/// <exception cref="ArgumentNullException">parent には null を指定できません。</exception> 
		internal AsyncFtpRequest(AsyncWebRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
			// No SessionInfo is passed to this constructor, so the FTP settings come from the
			// session already stored by the base constructor.
			_ftpSession = _sessionInfo.Ftp;
		}

		#region AsyncWebRequest メンバ
		/// <inheritdoc/>
		public override void Dispose()
		{
			// The _disposing check makes repeated Dispose calls do nothing. Clearing under
			// _syncTask means code that takes the same lock never sees a half-disposed request.
			if (!_disposing)
			{
				lock (_syncTask)
				{
					_sessionInfo = null;
					base.Dispose();
				}
			}
		}
		#endregion
		#region IAsyncFtpRequest メンバ
		/// <summary>
		/// この API の呼び出しにエラーがあった場合
		/// </summary>
		ExceptionInfo IAsyncFtpRequest.Error => Error != null ? new ExceptionInfo(Error) : null;

		/// <summary>
		/// <see cref="FtpWebRequest"/> のインスタンスを保持する
		/// </summary>
		/// <param name="serverPath">Ftp サーバ上のパスを表す <see cref="string"/> のインスタンス。</param>
		protected virtual FtpWebRequest FtpGetRequest(string serverPath)
		{
			var request = WebRequest.Create(new Uri(@"ftp://" + _ftpSession.ServerName + serverPath)) as FtpWebRequest;
			request.Proxy = _ftpSession.WebProxy;
			request.Timeout = _ftpSession.Timeout;
			// With no configured credential, the request logs in as the anonymous user.
			request.Credentials = _ftpSession.Credential ?? new NetworkCredential("anonymous", "anonymous@");
			// KeepAlive leaves the control connection open after the request, so later requests to
			// the same server, such as the child listing, can reuse it.
			request.KeepAlive = true;
			request.EnableSsl = _ftpSession.EnableSsl;
			request.UsePassive = _ftpSession.UsePassive;
			return request;
		}

		/// <summary>
		/// <see cref="WebResponse"/> のインスタンスを保持する
		/// </summary>
		/// <param name="remotePath">Ftp サーバ上のパスを表す <see cref="string"/> のインスタンス。</param>
		/// <param name="method">使用するコマンドを表す <see cref="string"/> のインスタンス。</param>
		/// <param name="useBinary">通信方式を表す <see cref="bool"/> 値。</param>
		/// <param name="start">位置を表す <see cref="long"/> のインスタンス。</param>
		protected virtual void FtpGetResponse(string remotePath, string method, bool useBinary, long start)
		{
			FtpWebRequest request = FtpGetRequest(remotePath);
			_request = request;
			request.Method = method;
			request.UseBinary = useBinary;
			// ContentOffset makes the server start the transfer at this byte. A value of 0
			// transfers from the beginning.
			request.ContentOffset = start;
			// GetResponse blocks until the server replies. The reply is kept in _response for
			// GetResponseStream, GetResponseText and CreateResponse.
			_response = _request.GetResponse();
		}

		/// <summary>
		/// <see cref="Stream"/> のレスポンスを設定する
		/// </summary>
		/// <param name="writeStream">保存先のストリームを表す <see cref="Stream"/> のインスタンス。</param>
		/// <param name="start">移動位置を表す <see cref="long"/> のインスタンス。</param>
		/// <param name="length">バイト数を表す <see cref="long"/> のインスタンス。</param>
		/// <exception cref="ArgumentNullException">writeStream に null を指定できません。</exception> 
		/// <exception cref="FtpWebException">クライアントのリクエストが不正。</exception> 
		/// <exception cref="InvalidOperationException">BinaryだけがFtpWebRequest. WebRequestMethods. Ftp. UploadFileによって実行できます。</exception> 
		/// <exception cref="ObjectDisposedException">同時にライトストリームと通信できません。</exception> 
		/// <exception cref="NotSupportedException">ReadTimeoutプロパティ値が無効。</exception> 
		protected virtual void GetResponseStream(Stream writeStream, long start, long length)
		{
			// FtpGetResponse must have run first, because this casts _response to FtpWebResponse.
			using (Stream responseStream = (_response as FtpWebResponse).GetResponseStream())
			{
				// ReadTimeout is set only when the stream supports timeouts, because setting it on
				// other streams throws.
				if (responseStream.CanTimeout)
					responseStream.ReadTimeout = _ftpSession.Timeout;
				CopyStreamData(responseStream, writeStream, start, length);
			}
		}

		/// <summary>
		/// <see cref="string"/> のレスポンスを設定する
		/// </summary>
		/// <exception cref="FtpWebException">クライアントのリクエストが不正。</exception> 
		/// <exception cref="InvalidOperationException">BinaryだけがFtpWebRequest. WebRequestMethods. Ftp. UploadFileによって実行できます。</exception> 
		/// <exception cref="ObjectDisposedException">同時にライトストリームと通信できません。</exception> 
		/// <exception cref="NotSupportedException">ReadTimeoutプロパティ値が無効。</exception> 
		protected virtual MultiLineString GetResponseText()
		{
			return GetResponseText(_ftpSession.DownloadEncoder);
		}

		/// <summary>
		/// <see cref="string"/> のレスポンスを設定する
		/// </summary>
		/// <param name="encoder">文字コードを表す <see cref="Encoding"/> のインスタンス。</param>
		/// <exception cref="ArgumentNullException">encoding に null を指定できません。</exception> 
		/// <exception cref="ArgumentOutOfRangeException">count は 0 以上でなければなりません。\nindex は 0 以上でなければなりません。</exception> 
		/// <exception cref="ArgumentException">index と count をあわせた数が、バッファー内の文字数を超えています。</exception> 
		/// <exception cref="ObjectDisposedException">TextReader は閉じられています。</exception> 
		/// <exception cref="OutOfMemoryException">バッファーを割り当てるのに十分なメモリーがありません。</exception> 
		/// <exception cref="ArgumentNullException">buffer に null を指定できません。</exception> 
		/// <exception cref="FtpWebException">クライアントのリクエストが不正。</exception> 
		/// <exception cref="InvalidOperationException">BinaryだけがFtpWebRequest. WebRequestMethods. Ftp. UploadFileによって実行できます。</exception> 
		/// <exception cref="ObjectDisposedException">同時にライトストリームと通信できません。</exception> 
		/// <exception cref="NotSupportedException">ReadTimeoutプロパティ値が無効。</exception> 
		protected virtual MultiLineString GetResponseText(Encoding encoder)
		{
			MultiLineString text = new MultiLineString();
			using (Stream responseStream = _response.GetResponseStream())
			using (StreamReader reader = new StreamReader(responseStream, encoder))
			{
				if (responseStream.CanTimeout)
					responseStream.ReadTimeout = _ftpSession.Timeout;
				// Mono の FTP データ ストリームは終端の後に読むと例外になるため、終端まで一度に読み取ります
				text.Append(reader.ReadToEnd());
			}
			return text;
		}

		/// <summary>
		/// <see cref="Stream"/> の読み取りを行う
		/// </summary>
		/// <param name="readStream">読み取り先のストリームを表す <see cref="Stream"/> のインスタンス。</param>
		/// <param name="start">移動位置を表す <see cref="long"/> のインスタンス。</param>
		/// <param name="length">バイト数を表す <see cref="long"/> のインスタンス。</param>
		/// <exception cref="ArgumentNullException">writeStream に null を指定できません。</exception> 
		/// <exception cref="FtpWebException">クライアントのリクエストが不正。</exception> 
		/// <exception cref="InvalidOperationException">BinaryだけがFtpWebRequest. WebRequestMethods. Ftp. UploadFileによって実行できます。</exception> 
		/// <exception cref="ObjectDisposedException">同時にライトストリームと通信できません。</exception> 
		/// <exception cref="NotSupportedException">ReadTimeoutプロパティ値が無効。</exception> 
		protected virtual void PutResponseStream(Stream readStream, long start, long length)
		{
			// This needs _request to already hold an FtpWebRequest. The request stream is disposed
			// at the end of the block, which finishes the upload data.
			using (Stream requestStream = (_request as FtpWebRequest).GetRequestStream())
			{
				if (requestStream.CanTimeout)
					requestStream.WriteTimeout = _ftpSession.Timeout;
				CopyStreamData(readStream, requestStream, start, length);
			}
		}

		/// <summary>
		/// FTP ディレクトリの情報の取得する
		/// </summary>
		/// <param name="remoteDir">取得するディレクトリを表す <see cref="string"/> のインスタンス。</param>
		/// <param name="isDetails">詳しい情報を取得するか否かを表す <see cref="bool"/> 値。</param>
		/// <returns>
		/// 指定されたディレクトリの情報を格納している辞書。
		/// </returns>
		protected FtpListEntries GetListDirectory(string remoteDir, bool isDetails)
		{
			// The child listing request is opened with raiseCompleted false and is disposed here,
			// so it raises no completion of its own.
			using (var request = OpenChildRequest<FtpListDirectoryRequest>(this, false))
			{
				request.SetParam(remoteDir, isDetails);
				var response = request.GetResponse() as FtpListDirectoryResponse;
				// The response is checked before reading Contents, so a failed listing throws
				// instead of returning partial entries.
				RaiseExceptionIfImpracticality(response);
				return response.Contents.Entries;
			}
		}
		#endregion
	}
}
