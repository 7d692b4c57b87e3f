using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ディレクトリの一覧の取得に関する Uniform Resource Identifier (URI) を使って　Ftp サーバにリクエストを送信するクラスです。
	/// 詳細な一覧 (LIST) または名前の一覧 (NLST) を取得して、<see cref="FtpListEntries"/> に格納します。
	/// </summary>
	/// <inheritdoc cref="AsyncFtpRequest"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncFtpRequest)), ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpListDirectoryRequest : AsyncFtpRequest
	{
		#region フィールド
		/// <summary>
		/// コンテンツを格納してあるクラスを表します。
		/// </summary>
		protected InternalContents _contents;
		#endregion

		/// <summary>
		/// 非同期の Web リクエストの種類、データ、サーバ、ネットワーク、セッションを <see cref="AsyncWebRequest.AsyncRequestInfo"/> および <see cref="SessionInfo"/> を使用して、<see cref="FtpListDirectoryRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncRequestInfo, SessionInfo)" select="param" />
		public FtpListDirectoryRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
			: base(initializer, sessionInfo)
		{
		}

		/// <summary>
		/// 呼び出し元が <see cref="OpenChildRequest{T}"/> メソッドを使用して <see cref="FtpListDirectoryRequest"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <inheritdoc cref="AsyncFtpRequest(AsyncWebRequest, bool)" select="param" />
		/// <exception cref="ArgumentNullException">parent には null を指定できません。</exception> 
		public FtpListDirectoryRequest(AsyncWebRequest parent, bool raiseCompleted)
			: base(parent, raiseCompleted)
		{
		}

		#region AsyncWebRequest メンバ
		/// <inheritdoc/>
		public override void Dispose()
		{
			// Dispose clears the contents under the same _syncTask lock that OnAsyncCompleted
			// holds while it reads them, so the two never run interleaved.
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
		/// ディレクトリの一覧の取得の完了状況を通知する場合に発生するイベント
		/// </summary>
		public event FtpListDirectoryCompletedEventHandler FtpListDirectoryCompleted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { _FtpListDirectoryCompleted += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { _FtpListDirectoryCompleted -= value; }
		}
		FtpListDirectoryCompletedEventHandler _FtpListDirectoryCompleted;

		/// <summary>
		/// このリクエストが、どの非同期の Web リクエストであるかを識別する ID を返します。
		/// </summary>
		public override Int32 TypeId => 4;
		#endregion

		#region Request メンバ
		/// <summary>
		/// 設定したパラメータを使用して、ディレクトリの一覧の取得のリクエスト データを初期化する
		/// </summary>
		/// <param name="remotePath">ディレクトリのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="isDetails">詳しい情報 (LIST) を取得するか、名前だけ (NLST) を取得するかを表す <see cref="Boolean"/> 値。</param>
		internal void SetParam(String remotePath, Boolean isDetails)
		{
			// Each call replaces any earlier contents. Entries starts as an empty collection, so
			// it can be read even if the listing later fails.
			_contents = new InternalContents(remotePath, isDetails);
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
			return new FtpListDirectoryResponse(this, _response, _contents);
		}

		/// <summary>
		/// 現在のインスタンスのコンテンツを取得する
		/// </summary>
		protected override void RequestWorker()
		{
			try
			{
				RaiseExceptionIfCancelled();
				// IsDetails chooses LIST (full lines to parse) or NLST (names only).
				String method = _contents.IsDetails ? WebRequestMethods.Ftp.ListDirectoryDetails : WebRequestMethods.Ftp.ListDirectory;
				FtpGetResponse(_contents.DirectoryPath, method, false, 0);
				// Cancellation is checked again after the round trip, so a cancelled request never
				// parses or stores entries.
				RaiseExceptionIfCancelled();
				// vsftpd などは年を省いたタイムスタンプを UTC で送ります
				_contents.Entries = FtpListParser.Parse(_contents.DirectoryPath, GetResponseText(), _contents.IsDetails, DateTime.UtcNow);
			}
			catch (Exception error)
			{
				// Every failure is wrapped in FtpListDirectoryException, including the
				// cancellation raised above.
				throw new FtpListDirectoryException(error);
			}
		}

		/// <inheritdoc/>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			// Only this request's own completion is handled here; completions of other requests go
			// straight to the base class.
			if (request == this)
			{
				lock (_syncTask)
				{
					// INVOKE
					CloseResponse();
					// The incoming args are replaced by list-specific args, and the same object is
					// passed on to the base class.
					args = new FtpListDirectoryCompletedEventArgs(new FtpListDirectoryResponse(this, _response, _contents), _contents);
					CompletedInvoke(_invoker, _FtpListDirectoryCompleted, this, args as FtpListDirectoryCompletedEventArgs);
					// Clearing the handler after it runs means a second completion call finds no
					// handler, and subscribers are released.
					_FtpListDirectoryCompleted = null;
					base.OnAsyncCompleted(this, _response, args);
				}
				return;
			}
			base.OnAsyncCompleted(request, response, args);
		}
		#endregion

		#region Invoke
		/// <summary>
		/// データ通信の完了状況を通知するイベントハンドラを起動します。
		/// </summary>
		protected static void CompletedInvoke(ISynchronizeInvoke invoker, FtpListDirectoryCompletedEventHandler callback, AsyncFtpRequest sender, FtpListDirectoryCompletedEventArgs args)
		{
			// ISynchronizeInvoke.Invoke is synchronous, so this thread waits until the handler
			// finishes on the invoker's thread.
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
		/// <inheritdoc cref="FtpListDirectoryContents"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected class InternalContents : FtpListDirectoryContents
		{
			/// <inheritdoc cref="FtpListDirectoryRequest.InternalContents"/>
			public InternalContents(String remotePath, Boolean isDetails)
			{
				// A null path becomes "", and DirectoryPath then yields "/". For example, "pub"
				// gives "pub/", while "pub/" stays unchanged.
				_remotePath = remotePath ?? "";
				_isDetails = isDetails;
				_entries = new FtpListEntries(DirectoryPath);
			}

			/// <summary>
			/// 一覧を取得するディレクトリのパス ('/' で終わる) を取得します。
			/// </summary>
			public String DirectoryPath => _remotePath.EndsWith("/", StringComparison.Ordinal) ? _remotePath : _remotePath + "/";

			/// <summary>
			/// ファイルエントリのコレクションを取得または設定します。
			/// </summary>
			public new FtpListEntries Entries
			{
				get { return _entries; }
				set { _entries = value; }
			}
		}
		#endregion
	}
}
