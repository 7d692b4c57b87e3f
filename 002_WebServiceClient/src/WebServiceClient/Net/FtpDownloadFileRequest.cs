/*
 * Downloads one file from an FTP server into a local file, either in full or resuming from an
 * offset. SetParam stores the parameters in an InternalContents object, and GetResponse or
 * BeginGetResponse refuse to run until it exists. RequestWorker first works out the length and
 * checks the resume offset. It then raises the begin event, opens the FTP download at Start and
 * copies the data stream into the local file. The progress and completion overrides update the
 * same contents object before raising their events. That one object is shared by every response
 * and event-args instance this request creates, so handlers always see its current values.
 */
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
	/// ファイルのダウンロードに関する Uniform Resource Identifier (URI) を使って　Ftp サーバにリクエストを送信するクラスです。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpRequest"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncFtpRequest)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileRequest : AsyncFtpRequest
	{
		#region フィールド
		/// <summary>
		/// コンテンツを格納してあるクラスを表します。
		/// </summary>
		protected InternalContents _contents;
		#endregion

		/// <summary>
		/// 非同期の Web リクエストの種類、データ、サーバ、ネットワーク、セッションを <see cref="AsyncWebRequest.AsyncRequestInfo"/> および <see cref="SessionInfo"/> を使用して、<see cref="FtpDownloadFileRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncRequestInfo, SessionInfo)" select="param" />
		public FtpDownloadFileRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
			: base(initializer, sessionInfo)
		{
		}

		/// <summary>
		/// 呼び出し元が <see cref="OpenChildRequest{T}"/> メソッドを使用して <see cref="FtpDownloadFileRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncWebRequest, bool)" select="param" />
		/// <exception cref="ArgumentNullException">parent には null を指定できません。</exception> 
		public FtpDownloadFileRequest(AsyncWebRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
		}

		#region AsyncWebRequest メンバ
		/// <inheritdoc/>
		public override void Dispose()
		{
			// The _disposing check and the _syncTask lock keep _contents from being cleared while
			// OnAsyncCompleted, which holds the same lock, is still building its final event.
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
		/// ダウンロードの開始を通知する場合に発生するイベント
		/// </summary>
		public event FtpDownloadFileBeginEventHandler FtpDownloadFileBegin
		{
			// Synchronized on instance accessors locks the request itself, so adding and removing
			// handlers are serialized per instance.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpDownloadFileBegin += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpDownloadFileBegin -= value; }
		}
		/// <summary>
		/// Backing delegate called directly by the Invoke helpers; RequestWorker clears it after
		/// one call, so the begin event fires at most once.
		/// </summary>
		FtpDownloadFileBeginEventHandler _FtpDownloadFileBegin;

		/// <summary>
		/// ダウンロードの進捗状況を通知する場合に発生するイベント
		/// </summary>
		public event FtpDownloadFileProgressEventHandler FtpDownloadFileProgress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpDownloadFileProgress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpDownloadFileProgress -= value; }
		}
		FtpDownloadFileProgressEventHandler _FtpDownloadFileProgress;

		/// <summary>
		/// ダウンロードの完了状況を通知する場合に発生するイベント
		/// </summary>
		public event FtpDownloadFileCompletedEventHandler FtpDownloadFileCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpDownloadFileCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpDownloadFileCompleted -= value; }
		}
		FtpDownloadFileCompletedEventHandler _FtpDownloadFileCompleted;

		/// <summary>
		/// このリクエストが、どの非同期の Web リクエストであるかを識別する ID を返します。
		/// </summary>
		public override Int32 TypeId => 5;
		#endregion

		#region Request メンバ
		/// <summary>
		/// 設定したパラメータを使用して、ファイルのダウンロードのリクエスト データを初期化する
		/// </summary>
		/// <param name="localPath">ローカルのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="remotePath">ファイルのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="useBinary">バイナリで転送するか否かを表す <see cref="Boolean"/> 値。</param>
		/// <param name="start">ファイルの開始位置を表す <see cref="Int64"/> のインスタンス。</param>
		/// <param name="length">ファイルのバイト数を表す <see cref="Int64"/> のインスタンス。</param>
		internal void SetParam(String localPath, String remotePath, Boolean useBinary, Int64 start, Int64 length)
		{
			// Each call replaces any earlier contents, which also drops progress values recorded
			// by the previous InternalContents.
			_contents = new InternalContents(localPath, remotePath, useBinary, start, length);
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツを取得する
		/// </summary>
		/// <exception cref="InvalidOperationException">設定済みのパラメータがありません。</exception> 
		internal override AsyncWebResponse GetResponse()
		{
			// Without SetParam, _contents is null and RequestWorker would fail with a null
			// reference, so the request is rejected up front.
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
			return new FtpDownloadFileResponse(this, _response, _contents);
		}

		/// <summary>
		/// 使用する現在のインスタンスで保留されている非同期の要求を終了します。
		/// </summary>
		/// <exception cref="InvalidOperationException">このオブジェクトは既にキャンセルされています。</exception> 
		internal FtpDownloadFileResponse EndGetResponse()
		{
			// A cancelled request has no usable response, so ending it throws instead of wrapping
			// a partial result.
			if (_cancelled)
				throw new InvalidOperationException();
			return new FtpDownloadFileResponse(this, _response, _contents);
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツを非同期に取得する
		/// </summary>
		protected override void RequestWorker()
		{
			// Every failure, including the FileNotFoundException and IOResumeException thrown
			// below, leaves this method wrapped in FtpDownloadFileException.
			try
			{
				RaiseExceptionIfCancelled();
				// サイズ
				if (_contents.Length < 0)
				{
					// A negative length means the size is unknown. The directory is the remote
					// path up to and including its last slash: "/pub/a.bin" gives "/pub/". With no
					// slash, LastIndexOf returns -1, and the result is "".
					String remoteDirectory = _contents.RemotePath.Substring(0, _contents.RemotePath.LastIndexOf('/') + 1);
					// A child listing request with details is used, and its entries are looked up
					// by the full remote path. A missing entry ends the download before any
					// connection is made.
					FtpListEntries entries = GetListDirectory(remoteDirectory, true);
					FtpListEntry findEntry = null;
					if (entries.TryGetValue(_contents.RemotePath, out findEntry) == true)
						_contents.Length = findEntry.Size;
					else
						throw new FileNotFoundException();
				}
				// 開始位置の確認
				if (_contents.Start > 0)
				{
					// A resume offset needs an existing local file at least that long. Start 1000
					// with an 800-byte file throws IOResumeException, while Start 800 with the
					// same file goes ahead.
					if (File.Exists(_contents.LocalPath) == false)
						throw new FileNotFoundException();
					if (_contents.Start > new FileInfo(_contents.LocalPath).Length)
						throw new IOResumeException();
				}
				// レジューム
				FileInfo fi = new FileInfo(_contents.LocalPath);
				// Size records the local file's current length for handlers and stays 0 when no
				// file exists yet.
				if (fi.Exists == true)
					_contents.Size = fi.Length;
				// 通知・構成
				var response = new FtpDownloadFileResponse(this, _response, _contents);
				// INVOKE
				FtpDownloadFileBeginEventArgs args = new FtpDownloadFileBeginEventArgs(response, _contents);
				// The begin event runs before the server is contacted, so the cancellation check
				// right after it lets a handler stop the download before any transfer.
				BeginInvoke(_invoker, _FtpDownloadFileBegin, this, args);
				_FtpDownloadFileBegin = null;
				RaiseExceptionIfCancelled();
				// FtpGetResponse stores both _request and _response, and passes Start as the
				// content offset so the server sends data from the resume point.
				FtpGetResponse(_contents.RemotePath, WebRequestMethods.Ftp.DownloadFile, _contents.UseBinary, _contents.Start);
				if (_contents.Length < 0)
					_contents.Length = _response.ContentLength;
				// OpenOrCreate does not truncate an existing file, which keeps earlier bytes when
				// resuming.
				using (var outStram = StreamHelper.GetNtfsFileStream(_contents.LocalPath, FileMode.OpenOrCreate, FileAccess.Write))
					GetResponseStream(outStram, _contents.Start, _contents.Length);
			}
			catch (Exception error)
			{
				throw new FtpDownloadFileException(error);
			}
		}

		/// <inheritdoc/>
		protected override void OnAsyncProgress(AsyncWebRequest request, Int64 download, Int64 milliseconds)
		{
			// Progress reported by a child request, such as the directory listing, goes only to
			// the base handling and raises no download progress event.
			if (request == this)
			{
				// INVOKE
				_contents.Download = download;
				_contents.Milliseconds = milliseconds;
				base.OnAsyncProgress(request, download, milliseconds);
				var response = new FtpDownloadFileResponse(this, _response, _contents);
				FtpDownloadFileProgressEventArgs args = new FtpDownloadFileProgressEventArgs(response, _contents);
				// The progress handler is kept for later reports and is cleared only when the
				// request completes.
				ProgressInvoke(_invoker, _FtpDownloadFileProgress, this, args);
				return;
			}
			base.OnAsyncProgress(request, download, milliseconds);
		}

		/// <inheritdoc/>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			// The whole completion sequence holds _syncTask: close the response, raise the
			// completed event with the final contents, clear both handlers, then hand the new args
			// to the base.
			if (request == this)
			{
				lock (_syncTask)
				{
					// INVOKE
					CloseResponse();
					args = new FtpDownloadFileCompletedEventArgs(new FtpDownloadFileResponse(this, _response, _contents), _contents);
					CompletedInvoke(_invoker, _FtpDownloadFileCompleted, this, args as FtpDownloadFileCompletedEventArgs);
					_FtpDownloadFileProgress = null;
					_FtpDownloadFileCompleted = null;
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
		protected static void BeginInvoke(ISynchronizeInvoke invoker, FtpDownloadFileBeginEventHandler callback, AsyncFtpRequest sender, FtpDownloadFileBeginEventArgs args)
		{
			// A null callback does nothing. When the invoker needs marshaling, the handler runs
			// synchronously on the invoker's thread; otherwise it runs on the calling worker
			// thread.
			if (callback != null)
				if (invoker != null && invoker.InvokeRequired == true)
					invoker.Invoke(new InvokeDelegate(() => callback(sender, args)), null);
				else
					callback(sender, args);
		}

		/// <summary>
		/// データ通信の進行状況を通知するイベントハンドラを起動します。
		/// </summary>
		protected static void ProgressInvoke(ISynchronizeInvoke invoker, FtpDownloadFileProgressEventHandler callback, AsyncFtpRequest sender, FtpDownloadFileProgressEventArgs args)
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
		protected static void CompletedInvoke(ISynchronizeInvoke invoker, FtpDownloadFileCompletedEventHandler callback, AsyncFtpRequest sender, FtpDownloadFileCompletedEventArgs args)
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
		/// <inheritdoc cref="FtpDownloadFileContents"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected class InternalContents : FtpDownloadFileContents
		{
			/// <inheritdoc cref="FtpDownloadFileRequest.InternalContents"/>
			public InternalContents(String localPath, String remotePath, Boolean useBinary, Int64 start, Int64 length)
			{
				// Null paths become empty strings, so the Substring and File calls in
				// RequestWorker never receive null.
				_localPath = localPath ?? "";
				_remotePath = remotePath ?? "";
				_useBinary = useBinary;
				_start = start;
				_length = length;
			}

			/// <summary>
			/// ダウンロードの開始位置を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Start
			{
				// Start and Length add setters over the base's protected fields, so RequestWorker
				// can fill in the length after the constructor has run.
				get { return _start; }
				set { _start = value; }
			}

			/// <summary>
			/// ダウンロードするバイト数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Length
			{
				get { return _length; }
				set { _length = value; }
			}

			/// <summary>
			/// ファイルのバイト数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Size
			{
				// This property hides the base's read-only Size and wraps the same field, so a
				// value set here also shows through the base and interface views.
				get { return _size; }
				set { _size = value; }
			}

			/// <summary>
			/// 現在ダウンロード中のバイト数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Download
			{
				get { return _download; }
				set { _download = value; }
			}

			/// <summary>
			/// 経過ミリ秒数を表す <see cref="Int64"/> を取得または設定します。
			/// </summary>
			public Int64 Milliseconds
			{
				get { return _milliseconds; }
				set { _milliseconds = value; }
			}
		}
		#endregion
	}
}
