using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのアップロードに関する Uniform Resource Identifier (URI) を使って　Ftp サーバにリクエストを送信するクラスです。
	/// 新しいファイルを作成する (STOR) か、リモートのファイルに追記 (APPE) します。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpRequest"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncFtpRequest)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileRequest : AsyncFtpRequest
	{
		#region フィールド
		/// <summary>
		/// コンテンツを格納してあるクラスを表します。
		/// </summary>
		protected InternalContents _contents;
		#endregion

		/// <summary>
		/// 非同期の Web リクエストの種類、データ、サーバ、ネットワーク、セッションを <see cref="AsyncWebRequest.AsyncRequestInfo"/> および <see cref="SessionInfo"/> を使用して、<see cref="FtpUploadFileRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncRequestInfo, SessionInfo)" select="param" />
		public FtpUploadFileRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
			: base(initializer, sessionInfo)
		{
		}

		/// <summary>
		/// 呼び出し元が <see cref="OpenChildRequest{T}"/> メソッドを使用して <see cref="FtpUploadFileRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncWebRequest, bool)" select="param" />
		/// <exception cref="ArgumentNullException">parent には null を指定できません。</exception> 
		public FtpUploadFileRequest(AsyncWebRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
		}

		#region AsyncWebRequest メンバ
		/// <inheritdoc/>
		public override void Dispose()
		{
			// Dispose clears the contents under _syncTask, the lock that the completion handler
			// holds while it builds its event args.
			if (!_disposing)
			{
				lock (_syncTask)
				{
					_contents = null;
					base.Dispose();
				}
			}
		}

		/// <summary>
		/// アップロードの開始を通知する場合に発生するイベント
		/// </summary>
		public event FtpUploadFileBeginEventHandler FtpUploadFileBegin
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpUploadFileBegin += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpUploadFileBegin -= value; }
		}
		FtpUploadFileBeginEventHandler _FtpUploadFileBegin;

		/// <summary>
		/// アップロードの進捗状況を通知する場合に発生するイベント
		/// </summary>
		public event FtpUploadFileProgressEventHandler FtpUploadFileProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpUploadFileProgress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpUploadFileProgress -= value; }
		}
		FtpUploadFileProgressEventHandler _FtpUploadFileProgress;

		/// <summary>
		/// アップロードの完了状況を通知する場合に発生するイベント
		/// </summary>
		public event FtpUploadFileCompletedEventHandler FtpUploadFileCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpUploadFileCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpUploadFileCompleted -= value; }
		}
		FtpUploadFileCompletedEventHandler _FtpUploadFileCompleted;

		/// <summary>
		/// このリクエストが、どの非同期の Web リクエストであるかを識別する ID を返します。
		/// </summary>
		public override Int32 TypeId => 6;
		#endregion

		#region Request メンバ
		/// <summary>
		/// 設定したパラメータを使用して、ファイルのアップロードのリクエスト データを初期化する
		/// </summary>
		/// <param name="localPath">アップロードするローカルのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="remotePath">リモートのファイルのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="useBinary">バイナリで転送するか否かを表す <see cref="Boolean"/> 値。</param>
		/// <param name="isCreateNew">新しいファイルを作成する (STOR) か、リモートのファイルに追記する (APPE) かを表す <see cref="Boolean"/> 値。</param>
		/// <param name="start">ローカルファイルの開始位置を表す <see cref="Int64"/> のインスタンス。</param>
		/// <param name="length">アップロードするバイト数を表す <see cref="Int64"/> のインスタンス。負の値はファイルの終わりまで。</param>
		internal void SetParam(String localPath, String remotePath, Boolean useBinary, Boolean isCreateNew, Int64 start, Int64 length)
		{
			// Each call replaces any earlier parameters. Start and Length are checked against the
			// real file only in RequestWorker.
			_contents = new InternalContents(localPath, remotePath, useBinary, isCreateNew, start, length);
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツを取得する
		/// </summary>
		/// <exception cref="InvalidOperationException">設定済みのパラメータがありません。</exception> 
		internal override AsyncWebResponse GetResponse()
		{
			// SetParam must be called first; without contents this throws before any FTP request
			// is made.
			if (_contents == null)
				throw new InvalidOperationException();
			return base.GetResponse();
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツを非同期に取得する
		/// </summary>
		/// <exception cref="InvalidOperationException">設定済みのパラメータがありません。</exception> 
		internal override void BeginGetResponse()
		{
			if (_contents == null)
				throw new InvalidOperationException();
			base.BeginGetResponse();
		}

		/// <summary>
		/// インスタンスの基になるプロトコルに対してサーバーに応答を返す
		/// </summary>
		protected override AsyncWebResponse CreateResponse()
		{
			return new FtpUploadFileResponse(this, _response, _contents);
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツをアップロードする
		/// </summary>
		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				// 開始位置とサイズの確認
				FileInfo fi = new FileInfo(_contents.LocalPath);
				if (fi.Exists == false)
					throw new FileNotFoundException(null, _contents.LocalPath);
				// Size is recorded before Start is validated, so the file length is visible even
				// when the resume position is rejected.
				_contents.Size = fi.Length;
				// Start may equal the file length, which uploads zero bytes. Anything outside
				// 0..length fails with IOResumeException.
				if (_contents.Start < 0 || _contents.Start > fi.Length)
					throw new IOResumeException();
				// A negative or oversized Length is clamped to the rest of the file. For example,
				// a 1000-byte file with Start 200 and Length -1 or 900 gives Length 800.
				if (_contents.Length < 0 || _contents.Length > fi.Length - _contents.Start)
					_contents.Length = fi.Length - _contents.Start;
				// Upload holds an absolute file position, so progress begins at Start rather than
				// at 0.
				_contents.Upload = _contents.Start;
				// INVOKE
				var response = new FtpUploadFileResponse(this, _response, _contents);
				FtpUploadFileBeginEventArgs args = new FtpUploadFileBeginEventArgs(response, _contents);
				BeginInvoke(_invoker, _FtpUploadFileBegin, this, args);
				// The Begin handler fires at most once per request; clearing it drops the
				// subscribers.
				_FtpUploadFileBegin = null;
				// This is checked after the Begin handlers, so a cancel requested there stops the
				// upload before the FTP request is created.
				RaiseExceptionIfCancelled();
				// STOR または APPE
				FtpWebRequest request = FtpGetRequest(_contents.RemotePath);
				// IsCreateNew chooses STOR (create or overwrite) or APPE (append to the remote
				// file).
				request.Method = _contents.IsCreateNew ? WebRequestMethods.Ftp.UploadFile : WebRequestMethods.Ftp.AppendFile;
				request.UseBinary = _contents.UseBinary;
				// The request is stored in _request because the final reply is read from it below.
				_request = request;
				// FileShare.ReadWrite lets the file be opened even while another process holds it
				// open for writing.
				using (var inStream = new FileStream(_contents.LocalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					PutResponseStream(inStream, _contents.Start, _contents.Length);
				RaiseExceptionIfCancelled();
				// The server's reply is fetched only after the data stream has been written and
				// cancellation has been checked again.
				_response = _request.GetResponse();
			}
			catch (Exception error)
			{
				// Every failure is wrapped in FtpUploadFileException, including a missing file, an
				// empty local path rejected by FileInfo, and cancellation.
				throw new FtpUploadFileException(error);
			}
		}

		/// <inheritdoc/>
		protected override void OnAsyncProgress(AsyncWebRequest request, Int64 upload, Int64 milliseconds)
		{
			if (request == this)
			{
				// INVOKE
				_contents.Upload = upload;
				_contents.Milliseconds = milliseconds;
				base.OnAsyncProgress(request, upload, milliseconds);
				var response = new FtpUploadFileResponse(this, _response, _contents);
				FtpUploadFileProgressEventArgs args = new FtpUploadFileProgressEventArgs(response, _contents);
				ProgressInvoke(_invoker, _FtpUploadFileProgress, this, args);
				return;
			}
			base.OnAsyncProgress(request, upload, milliseconds);
		}

		/// <inheritdoc/>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (request == this)
			{
				lock (_syncTask)
				{
					// INVOKE
					CloseResponse();
					args = new FtpUploadFileCompletedEventArgs(new FtpUploadFileResponse(this, _response, _contents), _contents);
					CompletedInvoke(_invoker, _FtpUploadFileCompleted, this, args as FtpUploadFileCompletedEventArgs);
					// Both remaining handlers are cleared at completion, since Begin was already
					// cleared after it fired.
					_FtpUploadFileProgress = null;
					_FtpUploadFileCompleted = null;
					base.OnAsyncCompleted(this, _response, args);
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}
		#endregion

		#region Invoke
		/// <summary>
		/// データ通信の開始を通知するイベントハンドラを起動します。
		/// </summary>
		protected static void BeginInvoke(ISynchronizeInvoke invoker, FtpUploadFileBeginEventHandler callback, AsyncFtpRequest sender, FtpUploadFileBeginEventArgs args)
		{
			// ISynchronizeInvoke.Invoke is synchronous, so the upload waits until the handler
			// finishes on the invoker's thread.
			if (callback != null)
				if (invoker != null && invoker.InvokeRequired == true)
					invoker.Invoke(new InvokeDelegate(() => callback(sender, args)), null);
				else
					callback(sender, args);
		}

		/// <summary>
		/// データ通信の進行状況を通知するイベントハンドラを起動します。
		/// </summary>
		protected static void ProgressInvoke(ISynchronizeInvoke invoker, FtpUploadFileProgressEventHandler callback, AsyncFtpRequest sender, FtpUploadFileProgressEventArgs args)
		{
			if (callback != null)
				if (invoker != null && invoker.InvokeRequired == true)
					invoker.Invoke(new InvokeDelegate(() => callback(sender, args)), null);
				else
					callback(sender, args);
		}

		/// <summary>
		/// データ通信の完了状況を通知するイベントハンドラを起動します。
		/// </summary>
		protected static void CompletedInvoke(ISynchronizeInvoke invoker, FtpUploadFileCompletedEventHandler callback, AsyncFtpRequest sender, FtpUploadFileCompletedEventArgs args)
		{
			if (callback != null)
				if (invoker != null && invoker.InvokeRequired == true)
					invoker.Invoke(new InvokeDelegate(() => callback(sender, args)), null);
				else
					callback(sender, args);
		}
		#endregion
		#region InternalContents クラス
		/// <summary>
		/// コンテンツを格納してあるクラス
		/// </summary>
		/// <inheritdoc cref="FtpUploadFileContents"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected class InternalContents : FtpUploadFileContents
		{
			/// <inheritdoc cref="FtpUploadFileRequest.InternalContents"/>
			public InternalContents(String localPath, String remotePath, Boolean useBinary, Boolean isCreateNew, Int64 start, Int64 length)
			{
				// Null paths become "". An empty local path then fails in RequestWorker, not here.
				_localPath = localPath ?? "";
				_remotePath = remotePath ?? "";
				_useBinary = useBinary;
				_isCreateNew = isCreateNew;
				_start = start;
				_length = length;
			}

			/// <summary>
			/// ローカルファイルのアップロードの開始位置を表す <see cref="Int64"/> を取得します。
			/// </summary>
			public Int64 Start => _start;

			/// <summary>
			/// アップロードするバイト数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Length
			{
				get { return _length; }
				set { _length = value; }
			}

			/// <summary>
			/// ローカルファイルのバイト数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public new Int64 Size
			{
				get { return _size; }
				set { _size = value; }
			}

			/// <summary>
			/// 現在アップロード済みのローカルファイルの位置を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public new Int64 Upload
			{
				get { return _upload; }
				set { _upload = value; }
			}

			/// <summary>
			/// 経過ミリ秒数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public new Int64 Milliseconds
			{
				get { return _milliseconds; }
				set { _milliseconds = value; }
			}
		}
		#endregion
	}
}
