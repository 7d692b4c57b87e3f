using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace WebServiceClient.Net
{
	/// <summary>
	/// すべての非同期 Web 要求の基本クラスです。<br />
	/// 要求は専用のスレッドで実行され、開始/進捗/完了をイベントで通知します。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	public abstract class AsyncWebRequest : IDisposable
	{
		#region デリゲート
		public delegate void InvokeDelegate();
		public delegate void AsyncBeginEventHandler(AsyncWebRequest request);
		public delegate void AsyncResponseEventHandler(AsyncWebRequest request, WebResponse response, EventArgs args, ref bool cancel);
		public delegate void AsyncCompletedEventHandler(AsyncWebRequest request, WebResponse response, EventArgs args);
		public delegate void AsyncNextRequestEventHandler(AsyncWebRequest request);
		public delegate void TaskExceptionEventHandler(AsyncWebRequest request, AsyncWebExceptionEventArgs args);
		#endregion

		#region 定数
		/// <summary> ストリームを複写するときのブロックの大きさ </summary>
		protected const int BlockSize = 8192;
		#endregion

		#region フィールド
		protected readonly object _syncTask = new object();
		protected bool _disposing;
		protected volatile bool _cancelled;
		protected WebRequest _request;
		protected WebResponse _response;
		protected SessionInfo _sessionInfo;
		protected ISynchronizeInvoke _invoker;
		protected Exception _exception;
		protected AsyncRequestInfo _requestInfo;
		private readonly AsyncWebRequest _parent;
		private readonly bool _raiseCompleted;
		private readonly List<AsyncWebRequest> _children = new List<AsyncWebRequest>();
		private readonly ManualResetEvent _cancelEvent = new ManualResetEvent(false);
		private int _taskId;
		private volatile bool _isCompleted;
		#endregion

		#region 構築/消滅
		protected AsyncWebRequest(AsyncRequestInfo initializer, SessionInfo sessionInfo)
		{
			_requestInfo = initializer;
			_sessionInfo = sessionInfo;
			_invoker = initializer.Invoker;
			_raiseCompleted = true;
		}

		/// <summary>
		/// 親の要求のセッションと設定を引き継ぐ子の要求を初期化します。
		/// </summary>
		/// <param name="parent">親の要求</param>
		/// <param name="raiseCompleted">完了時に完了イベントを発生させるかどうか</param>
		protected AsyncWebRequest(AsyncWebRequest parent, bool raiseCompleted)
		{
			_parent = parent;
			_raiseCompleted = raiseCompleted;
			_requestInfo = parent._requestInfo;
			_sessionInfo = parent._sessionInfo;
			_invoker = parent._invoker;
			_taskId = parent._taskId;
			lock (parent._children)
			{
				parent._children.Add(this);
			}
			if (parent._cancelled)
				Cancel();
		}

		public virtual void Dispose()
		{
			if (!_disposing)
			{
				_disposing = true;
				if (_parent != null)
				{
					lock (_parent._children)
					{
						_parent._children.Remove(this);
					}
				}
				CloseResponse();
			}
		}
		#endregion

		#region プロパティ
		/// <summary> 要求の種類を表す識別子 </summary>
		public abstract int TypeId { get; }

		public int TaskId
		{
			get { return _taskId; }
		}

		public AsyncWebRequest ParentRequest
		{
			get { return _parent; }
		}

		public bool IsChildRequest
		{
			get { return _parent != null; }
		}

		public bool IsCompleted
		{
			get { return _isCompleted; }
		}

		public bool Cancelled
		{
			get { return _cancelled; }
		}

		public Exception Error
		{
			get { return _exception; }
		}

		/// <summary> 次の要求までの待機時間 (ミリ秒) </summary>
		public int WaitTime
		{
			get { return _requestInfo.WaitTime; }
		}

		public object Tag
		{
			get { return _requestInfo.Tag; }
		}
		#endregion

		#region 要求の実行
		internal void SetTaskId(int taskId)
		{
			_taskId = taskId;
		}

		/// <summary>
		/// 要求を中止します。実行中の子の要求も中止されます。
		/// </summary>
		public void Cancel()
		{
			_cancelled = true;
			_cancelEvent.Set();
			WebRequest request = _request;
			if (request != null)
			{
				try { request.Abort(); }
				catch (Exception) { }
			}
			AsyncWebRequest[] children;
			lock (_children)
			{
				children = _children.ToArray();
			}
			foreach (AsyncWebRequest child in children)
				child.Cancel();
		}

		/// <summary>
		/// 指定の時間が経過するか、要求が中止されるまで待機します。
		/// </summary>
		/// <returns>要求が中止された場合は true</returns>
		public bool WaitOne(int millisecondsTimeout, bool exitContext)
		{
			return _cancelEvent.WaitOne(millisecondsTimeout, exitContext);
		}

		/// <summary>
		/// 要求を同期的に実行して応答を取得します。
		/// </summary>
		internal virtual AsyncWebResponse GetResponse()
		{
			_isCompleted = false;
			_exception = null;
			Execute(_parent == null);
			return CreateResponse();
		}

		/// <summary>
		/// 要求を新しいスレッドで非同期に実行します。
		/// </summary>
		internal virtual void BeginGetResponse()
		{
			Thread thread = new Thread(() => Execute(true));
			thread.IsBackground = true;
			thread.Name = GetType().Name + " #" + _taskId;
			thread.Start();
		}

		private void Execute(bool begin)
		{
			try
			{
				if (begin)
					_requestInfo.RaiseAsyncBegin(this);
				else
					_requestInfo.RaiseAsyncNextRequest(this);
				RequestWorker();
			}
			catch (Exception ex)
			{
				_exception = ex;
			}
			if (_parent == null && _requestInfo.Interval > 0)
				WaitOne(_requestInfo.Interval, false);
			_isCompleted = true;
			if (_raiseCompleted)
			{
				try
				{
					OnAsyncCompleted(this, _response, EventArgs.Empty);
				}
				catch (Exception ex)
				{
					_requestInfo.RaiseTaskException(this, new AsyncWebExceptionEventArgs(_taskId, ex));
				}
			}
		}

		/// <summary> 要求の処理本体 </summary>
		protected abstract void RequestWorker();

		/// <summary> 現在の状態から応答を作成します。 </summary>
		protected abstract AsyncWebResponse CreateResponse();

		/// <summary>
		/// 子の要求を作成します。子の要求は親のセッションを使い、親の中止で中止されます。
		/// </summary>
		protected static T OpenChildRequest<T>(AsyncWebRequest parent, bool raiseCompleted) where T : AsyncWebRequest
		{
			return (T)Activator.CreateInstance(typeof(T), parent, raiseCompleted);
		}

		protected void CloseResponse()
		{
			WebResponse response = _response;
			if (response != null)
			{
				try { response.GetResponseStream().Close(); }
				catch (Exception) { }
			}
		}

		protected void RaiseExceptionIfCancelled()
		{
			if (_cancelled)
				throw new AbortRequestException();
		}

		/// <summary>
		/// 子の要求の応答が中止または失敗していれば例外をスローします。
		/// </summary>
		protected void RaiseExceptionIfImpracticality(AsyncWebResponse response)
		{
			if (response.Cancelled || _cancelled)
				throw new AbortRequestException();
			if (response.Error != null)
				throw response.Error;
		}

		/// <summary>
		/// 応答を受信したことを通知します。
		/// </summary>
		protected void RaiseAsyncResponse(WebResponse response)
		{
			bool cancel = false;
			_requestInfo.RaiseAsyncResponse(this, response, EventArgs.Empty, ref cancel);
			if (cancel)
				Cancel();
		}

		/// <summary>
		/// ストリームの内容を複写し、ブロックごとに進捗を通知します。
		/// </summary>
		/// <param name="readStream">読み取り元</param>
		/// <param name="writeStream">書き込み先</param>
		/// <param name="start">開始位置。シーク可能なストリームはこの位置から読み書きします</param>
		/// <param name="length">複写する大きさ。負の値はストリームの終わりまで</param>
		/// <returns>開始位置を含めた書き込み済みの大きさ</returns>
		protected long CopyStreamData(Stream readStream, Stream writeStream, long start, long length)
		{
			if (readStream.CanSeek)
				readStream.Position = start;
			if (writeStream.CanSeek)
			{
				if (writeStream.Length > start)
					writeStream.SetLength(start);
				writeStream.Position = start;
			}
			Stopwatch watch = Stopwatch.StartNew();
			byte[] buffer = new byte[BlockSize];
			long copied = 0;
			while (length < 0 || copied < length)
			{
				RaiseExceptionIfCancelled();
				int count = readStream.Read(buffer, 0, length < 0 ? BlockSize : (int)Math.Min(BlockSize, length - copied));
				if (count <= 0)
					break;
				writeStream.Write(buffer, 0, count);
				copied += count;
				OnAsyncProgress(this, start + copied, watch.ElapsedMilliseconds);
			}
			writeStream.Flush();
			RaiseExceptionIfCancelled();
			return start + copied;
		}
		#endregion

		#region 通知
		/// <summary>
		/// 要求のイベント (sender, e) を、呼び出し元 (Invoker) のスレッドで発生させます。
		/// </summary>
		/// <param name="callback">イベントのハンドラー</param>
		/// <param name="args">イベントのデータ</param>
		protected void EventInvoke(Delegate callback, EventArgs args)
		{
			if (callback == null)
				return;
			if (_invoker != null && _invoker.InvokeRequired)
			{
				_invoker.Invoke(callback, new object[] { this, args });
				return;
			}
			try
			{
				callback.DynamicInvoke(this, args);
			}
			catch (TargetInvocationException ex)
			{
				ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
			}
		}

		/// <summary>
		/// 同じタスクの中で次の要求を実行する前に、待機時間だけ待ちます。
		/// </summary>
		protected void OnAsyncNextRequest(AsyncWebRequest request)
		{
			_requestInfo.RaiseAsyncNextRequest(request);
		}

		/// <summary>
		/// 進捗を通知します。子の要求の進捗は親へ伝えます。
		/// </summary>
		protected virtual void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds)
		{
			if (_parent != null)
				_parent.OnAsyncProgress(request, download, milliseconds);
		}

		/// <summary>
		/// 完了を通知します。子の要求の完了は親へ、最上位の要求からクライアントへ伝えます。
		/// </summary>
		protected virtual void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
		{
			if (_parent != null)
				_parent.OnAsyncCompleted(request, response, args);
			else
				_requestInfo.RaiseAsyncCompleted(request, response, args);
		}
		#endregion

		#region 入れ子：非同期要求の設定
		/// <summary>
		/// 要求の実行に使う設定と、クライアントへの通知先を保持します。
		/// </summary>
		[ComVisible(false)]
		public class AsyncRequestInfo
		{
			private int _waitTime;
			private int _interval;
			private IFormatAnalyzer _formatAnalyzer;
			private ISynchronizeInvoke _invoker;
			private object _tag;

			public event AsyncBeginEventHandler AsyncBegin;
			public event AsyncResponseEventHandler AsyncResponse;
			public event AsyncCompletedEventHandler AsyncCompleted;
			public event AsyncNextRequestEventHandler AsyncNextRequest;
			public event TaskExceptionEventHandler TaskException;

			public int WaitTime
			{
				get { return _waitTime; }
				set { _waitTime = value; }
			}

			public int Interval
			{
				get { return _interval; }
				set { _interval = value; }
			}

			public IFormatAnalyzer FormatAnalyzer
			{
				get { return _formatAnalyzer; }
				set { _formatAnalyzer = value; }
			}

			public ISynchronizeInvoke Invoker
			{
				get { return _invoker; }
				set { _invoker = value; }
			}

			public object Tag
			{
				get { return _tag; }
				set { _tag = value; }
			}

			internal void RaiseAsyncBegin(AsyncWebRequest request)
			{
				AsyncBegin?.Invoke(request);
			}

			internal void RaiseAsyncResponse(AsyncWebRequest request, WebResponse response, EventArgs args, ref bool cancel)
			{
				AsyncResponse?.Invoke(request, response, args, ref cancel);
			}

			internal void RaiseAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
			{
				AsyncCompleted?.Invoke(request, response, args);
			}

			internal void RaiseAsyncNextRequest(AsyncWebRequest request)
			{
				AsyncNextRequest?.Invoke(request);
			}

			internal void RaiseTaskException(AsyncWebRequest request, AsyncWebExceptionEventArgs args)
			{
				TaskException?.Invoke(request, args);
			}
		}
		#endregion
	}
}
