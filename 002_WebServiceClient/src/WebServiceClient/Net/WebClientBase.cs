using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;

namespace WebServiceClient.Net
{
    /// <summary>
    /// Forms the base class for WebClient.
    /// </summary>
    [ComVisible(false)]
    public abstract class WebClientBase : IWebClient, IDisposable
    {
        /// <summary>
        /// Represents a callback method to be executed when the task exception occur.
        /// </summary>
        [ComVisible(false)]
        public delegate void AsyncWebExceptionEventHandler(AsyncWebRequest sender, AsyncWebExceptionEventArgs e);
        /// <summary>
        /// Represents a callback method to be executed when the web request.
        /// </summary>
        [ComVisible(false)] 
        public delegate void RequestTraceEventHandler(AsyncWebRequest sender, RequestTraceEventArgs e);
        /// <summary>
        /// Represents a callback method to be executed when the invoke method in the task thread.
        /// </summary>
        [ComVisible(false)]
        public delegate void InvokeDelegate();

        /// <summary>
        /// This becomes true only at the end of Dispose and is never reset by this class.
        /// </summary>
        private bool _disposing;

        /// <summary> The task or relation with the task of list of objects </summary>
        private HybridDictionary _registeredRequest;
        /// <summary> Task inherited from the object of the multi-purpose synchronously locking </summary>
        private readonly object _syncTask = new Object();
        /// <summary> a series of the next acquisition task </summary>
        private int _nextTaskId;
        /// <summary> The list of wating until the next run the request </summary>
        private List<AsyncWebRequest> _waitRequests;
        /// <summary> Maximum number of requests that are executed asynchronously with using the current WebClient type </summary>
        private int _maxExecution;
        /// <summary> Number of tasks currently executing </summary>
        private int _execRequest;
        /// <summary> Maximum number of requests that are executed asynchronously for each request type </summary>
        private int[] _maxTypeRequest;
        /// <summary> Number of requests that are currently executing for each request type </summary>
        private int[] _execTypeRequest;
        /// <summary> Execute the next task of the stand-by DateTime type </summary>
        private DateTime _nextTaskTime;
        /// <summary> Execute the next task for a stand-by DateTime type </summary>
        private DateTime _nextRequestTime;
        /// <summary> The time up until the next task for each request type run </summary>
        private int[] _taskWaitTime;
        /// <summary> Time to one of the next run until the task in the sub-request for each request type </summary>
        private int[] _requestWaitTime;
        /// <summary> The method in charge of processing a callback method when executed the event </summary>
        private ISynchronizeInvoke _invoker;
        /// <summary> Time to one of the next run until the task sub-request </summary>
        private int _interval;
        /// <summary> Session information that is used during request processing </summary>
        private SessionInfo _sessionInfo;
        /// <summary> Format analyzer that is used during request processing </summary>
        private IFormatAnalyzer _formatAnalyzer;

        /// <summary>
        /// Task ID that is used for the synchronous request.
        /// </summary>
        public static int SyncId
        {
            // A fixed 0 is the registry key for the synchronous request. Async task IDs are handed
            // out from 1 upward, so the two never clash.
            get { return 0; }
        }
        /// <summary>
        /// Initializes a new instance of the WebClientBase class
        /// with the specified array size for each request type.
        /// </summary>
        /// <param name="maxTypeId">The largest among the request type identifier</param>
        protected WebClientBase(int maxTypeId)
        {
            // InitializeComponent reads the abstract Default* properties. These virtual calls run
            // before the derived constructor body, so overrides must not depend on state that the
            // derived constructor sets.
            InitializeComponent(maxTypeId);
        }
        /// <summary>
        /// Gets the maximum number of requests that can be executed asynchronously.
        /// </summary>
        public abstract int MaxExecutionLimit { get; }
        /// <summary>
        /// Gets the default value of the maximum number of requests to be executed asynchronously.
        /// </summary>
        public abstract int DefaultMaxRequest { get; }
        /// <summary>
        /// Gets the default value of the maximum number of requests to be executed asynchronously for each request type.
        /// </summary>
        public abstract int DefaultMaxTypeRequest { get; }
        /// <summary>
        /// Gets the default separation time (milliseconds) when the task continues to execute.
        /// </summary>
        public abstract int DefaultTaskWaitTime { get; }
        /// <summary>
        /// Gets the default separation time (milliseconds) when the request continues to run.
        /// </summary>
        public abstract int DefaultRequestWaitTime { get; }
        /// <summary>
        /// Gets the default interval time (milliseconds) when the request continues to run.
        /// </summary>
        public abstract int DefaultInterval { get; }
        /// <summary>
        /// 破棄済みかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        protected virtual bool Disposing
        {
            get { return _disposing; }
            // A derived class can set this directly, which changes what RaiseExceptionIfDisposed
            // and Dispose see.
            set { _disposing = value; }
        }
        /// <summary>
        /// マネージ リソースとアンマネージ リソースのための Dispose のタスクを実行します。
        /// </summary>
        public virtual void Dispose()
        {
            // Dispose does not take _syncTask. It should only be called once no request is still
            // running or being queued, because those paths use the arrays and lists cleared here.
            if (!_disposing)
            {
                // The session is disposed before the reference is dropped. If Dispose throws,
                // _disposing stays false and a later call to Dispose tries again.
                _sessionInfo.Dispose();
                _sessionInfo = null;

                _registeredRequest = null;
                _formatAnalyzer = null;
                _waitRequests = null;

                _maxTypeRequest = null;
                _execTypeRequest = null;
                _taskWaitTime = null;
                _requestWaitTime = null;
                
                // The flag is set only after every reference has been cleared. Any later call to
                // Dispose does nothing, and guarded members throw ObjectDisposedException.
                _disposing = true;

                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// If the Dispose Is true throw an exception.
        /// </summary>
        protected void RaiseExceptionIfDisposed()
        {
            if (_disposing)
            {
                // The message is the runtime type name, so a derived client reports its own class.
                throw new ObjectDisposedException(GetType().ToString());
            }
        }
        /// <summary>
        /// テスク情報に例外が発生したときに発生します。
        /// </summary>
        public event AsyncWebExceptionEventHandler TaskException;
        /// <summary>
        /// Web 要求情報を出力したときに発生します。<br />
        /// イベント ハンドラーの追加はデバッグ中に限り使用し公開時には除外してください。
        /// </summary>
        [Obsolete("このイベントをデバッグ以外の目的で使用しないでください。")]
        public event RequestTraceEventHandler RequestTrace;
        /// <summary>
        /// The event will occur when you want to download text files.
        /// </summary>
        public event HttpDownloadTextCompletedEventHandler HttpDownloadTextCompleted;
        /// <summary>
        /// The event will occur when you want to start downloading the data stream.
        /// </summary>
        public event HttpDownloadStreamBeginEventHandler HttpDownloadStreamBegin;
        /// <summary>
        /// A report progress of the data stream download the event occur.
        /// </summary>
        public event HttpDownloadStreamProgressEventHandler HttpDownloadStreamProgress;
        /// <summary>
        /// The event will occur when downloading the data stream.
        /// </summary>
        public event HttpDownloadStreamCompletedEventHandler HttpDownloadStreamCompleted;
        /// <summary>
        /// The event will occur when you want to start downloading the file.
        /// </summary>
        public event HttpDownloadFileBeginEventHandler HttpDownloadFileBegin;
        /// <summary>
        /// A report progress of the file download the event occur.
        /// </summary>
        public event HttpDownloadFileProgressEventHandler HttpDownloadFileProgress;
        /// <summary>
        /// The event will occur when downloading the file.
        /// </summary>
        public event HttpDownloadFileCompletedEventHandler HttpDownloadFileCompleted;
        /// <summary>
        /// The event will occur when acquiring a list of the remote directory.
        /// </summary>
        public event FtpListDirectoryCompletedEventHandler FtpListDirectoryCompleted;
        /// <summary>
        /// The event will occur when you want to start downloading the file.
        /// </summary>
        public event FtpDownloadFileBeginEventHandler FtpDownloadFileBegin;
        /// <summary>
        /// A report progress of the file download the event occur.
        /// </summary>
        public event FtpDownloadFileProgressEventHandler FtpDownloadFileProgress;
        /// <summary>
        /// The event will occur when downloading the file.
        /// </summary>
        public event FtpDownloadFileCompletedEventHandler FtpDownloadFileCompleted;
        /// <summary>
        /// The event will occur when you want to start uploading the file.
        /// </summary>
        public event FtpUploadFileBeginEventHandler FtpUploadFileBegin;
        /// <summary>
        /// A report progress of the file upload the event occur.
        /// </summary>
        public event FtpUploadFileProgressEventHandler FtpUploadFileProgress;
        /// <summary>
        /// The event will occur when uploading the file.
        /// </summary>
        public event FtpUploadFileCompletedEventHandler FtpUploadFileCompleted;

        /// <summary>
        /// Session information that is used during request processing.
        /// </summary>
        protected SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
        }
        /// <summary>
        /// The method in charge of processing a callback method when executed the event.<br />
        /// Specify a value or use the default value of null.
        /// </summary>
        public ISynchronizeInvoke Invoker
        {
            get
            {
                // After Dispose, this throws ObjectDisposedException instead of returning null.
                RaiseExceptionIfDisposed();
                return _invoker;
            }
            set 
            {
                RaiseExceptionIfDisposed();
                _invoker = value; 
            }
        }
        /// <summary>
        /// Format Analyzer that is used during request processing.
        /// </summary>
        public IFormatAnalyzer FormatAnalyzer
        {
            get 
            {
                RaiseExceptionIfDisposed();
                return _formatAnalyzer;
            }
            set 
            {
                RaiseExceptionIfDisposed();
                _formatAnalyzer = value;
            }
        }
        /// <summary>
        /// Maximum number of requests that are executed asynchronously.
        /// </summary>
        public virtual int MaxExecution
        {
            get 
            {
                RaiseExceptionIfDisposed();
                return _maxExecution;
            }
            set 
            {
                RaiseExceptionIfDisposed();
                // Values above MaxExecutionLimit are rejected. A new limit only takes effect at
                // the next dispatch scan: lowering it does not stop running requests, and raising
                // it starts queued requests only when another request is added or completes.
                if (value > MaxExecutionLimit)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _maxExecution = value;
            }
        }
        /// <summary>
        /// Acquires the number of registered request.
        /// </summary>
        public int Requests
        {
            get
            {
                RaiseExceptionIfDisposed();
                int retval;
                lock (_syncTask)
                {
                    // The count includes the registered synchronous request and async requests
                    // still waiting in the queue, not only those currently running.
                    retval = _registeredRequest.Count;
                }
                return retval;
            }
        }
        /// <summary>
        /// Get or set the time (millisecond) the next task execution after the task is complete.
        /// </summary>
        public int Interval
        {
            get
            {
                RaiseExceptionIfDisposed();
                return _interval;
            }
            set 
            {
                RaiseExceptionIfDisposed();
                // This is read into each request's info when the request is created. Requests that
                // already exist keep the old interval.
                _interval = value;
            }
        }
        /// <summary>
        /// Cancel individual request by using the task ID.
        /// </summary>
        /// <param name="taskId">Task ID</param>
        /// <returns>The value to state whether the cancel is succeeded.</returns>
        public bool Cancel(int taskId)
        {
            bool retval = false;
            RaiseExceptionIfDisposed();
            lock (_syncTask)
            {
                // An unknown ID, or a request that has already completed or been cancelled,
                // returns false without calling Cancel.
                if (_registeredRequest.Contains(taskId))
                {
                    AsyncWebRequest request = _registeredRequest[taskId] as AsyncWebRequest;
                    // The registry value is read with an as-cast, so only AsyncWebRequest
                    // instances are expected in it.
                    if (!request.IsCompleted && !request.Cancelled)
                    {
                        request.Cancel();
                        retval = true;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Cancel request by type ID is registered.
        /// </summary>
        /// <param name="typeId">Request type ID</param>
        /// <returns>The value to state whether the cancel is succeeded.</returns>
        public bool CancelType(int typeId)
        {
            bool retval = false;
            RaiseExceptionIfDisposed();
            lock (_syncTask)
            {
                foreach (DictionaryEntry entry in _registeredRequest)
                {
                    AsyncWebRequest request = entry.Value as AsyncWebRequest;
                    // The method returns true if at least one request of this type was cancelled.
                    // Requests still in the wait queue count too, because they are already
                    // registered.
                    if (typeId == request.TypeId && !request.IsCompleted && !request.Cancelled)
                    {
                        request.Cancel();
                        retval = true;
                    }
                }
            }
            return retval;
        }
        /// <summary>
        /// Cancel all requests that are registered.
        /// </summary>
        public void CancelAll()
        {
            RaiseExceptionIfDisposed();
            lock (_syncTask)
            {
                foreach (DictionaryEntry entry in _registeredRequest)
                {
                    AsyncWebRequest request = entry.Value as AsyncWebRequest;
                    // Unlike Cancel and CancelType, this calls Cancel on every registered request
                    // without checking whether it has completed or been cancelled. The synchronous
                    // request at SyncId is included.
                    request.Cancel();
                }
            }
        }
        /// <summary>
        /// Sets separation time for all task.
        /// </summary>
        /// <param name="waitTime">Task separation time(millisecond)</param>
        public void SetTaskWaitTimeAll(int waitTime)
        {
            RaiseExceptionIfDisposed();
            int i;
            lock (_syncTask)
            {
                // The new value applies to every type slot, including index 0.
                for (i = 0; i < _taskWaitTime.Length; i++)
                {
                    _taskWaitTime[i] = waitTime;
                }
            }
        }
        /// <summary>
        /// Set the separation time for all sub-request.
        /// </summary>
        /// <param name="waitTime">Sub request to interval(milliseconds)</param>
        public void SetRequestWaitTimeAll(int waitTime)
        {
            RaiseExceptionIfDisposed();
            int i;
            lock (_syncTask)
            {
                for (i = 0; i < _taskWaitTime.Length; i++)
                {
                    _requestWaitTime[i] = waitTime;
                }
            }
        }
        /// <summary>
        /// Sets the maximum number of tasks that are executed for all request types.
        /// </summary>
        /// <param name="count">Maximum number of tasks that is executed</param>
        protected void SetTaskExecutionAll(int count)
        {
            int i;
            lock (_syncTask)
            {
                // Count must lie between 0 and MaxExecutionLimit. A value of 0 leaves that type
                // queued indefinitely, until the limit is raised and another request is added or
                // completes.
                if (count < 0 || count > MaxExecutionLimit)
                {
                    // Parameter index 0 is count, so the exception carries the argument's name.
                    // Renaming or reordering the parameters changes the reported name.
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
                }
                for (i = 0; i < _maxTypeRequest.Length; i++)
                {
                    _maxTypeRequest[i] = count;
                }
            }
        }
        /// <summary>
        /// Sets the maximum number of tasks that are executed for each request type.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <param name="count">Maximum number of tasks that is executed</param>
        protected void SetTaskExecution(int requestType, int count)
        {
            lock (_syncTask)
            {
                // The range check matches SetTaskExecutionAll. A requestType outside the arrays
                // throws IndexOutOfRangeException from the assignment below.
                if (count < 0 || count > MaxExecutionLimit)
                {
                    // Parameter index 1 is count, because requestType comes first.
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
                }
                _maxTypeRequest[requestType] = count;
            }
        }
        /// <summary>
        /// Get the separation time for each request type task.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <returns>Task separation time(milliseconds)</returns>
        protected int GetTaskWaitTime(int requestType)
        {
            int retval;
            lock (_syncTask)
            {
                // The read is under the lock because SetTaskWaitTimeAll can rewrite the array from
                // another thread.
                retval = _taskWaitTime[requestType];
            }
            return retval;
        }
        /// <summary>
        /// Sets the separation time for each request type task.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <param name="waitTime">Task separation time(millisecond)</param>
        protected void SetTaskWaitTime(int requestType, int waitTime)
        {
            lock (_syncTask)
            {
                // This takes effect at the next booking in WaitAsyncRequest. Waits that are
                // already running keep their computed time.
                _taskWaitTime[requestType] = waitTime;
            }
        }
        /// <summary>
        /// Get the separation time for each request type subrequest.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <returns>Sub request time to wait (milliseconds)</returns>
        protected int GetRequestWaitTime(int requestType)
        {
            int retval;
            lock (_syncTask)
            {
                // The read is under the lock for the same reason as GetTaskWaitTime.
                retval = _requestWaitTime[requestType];
            }
            return retval;
        }
        /// <summary>
        /// Sets the separation time for each request type subrequest.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <param name="waitTime">Sub request to interval(milliseconds)</param>
        protected void SetRequestWaitTime(int requestType, int waitTime)
        {
            lock (_syncTask)
            {
                // WaitAsyncRequest reads the per-type value live and takes the larger of it and
                // the request's own snapshot. This means the value can lengthen, but never
                // shorten, the gap for existing requests.
                _requestWaitTime[requestType] = waitTime;
            }
        }
        /// <summary>
        /// Performs the necessary initialization of class instances that were previously read from storage.
        /// </summary>
        /// <param name="maxTypeId">The largest among the request type identifier</param>
        protected void InitializeComponent(int maxTypeId)
        {
            _sessionInfo = new SessionInfo();
            _waitRequests = new List<AsyncWebRequest>();
            _maxExecution = DefaultMaxRequest;
            _registeredRequest = new HybridDictionary();
            _nextTaskId = SyncId + 1;
            _formatAnalyzer = WebServiceClient.FormatAnalyzer.DefaultAnalyzer;
            _maxTypeRequest = new int[maxTypeId + 1];
            _execTypeRequest = new int[maxTypeId + 1];
            _nextTaskTime = DateTime.Now;
            _nextRequestTime = DateTime.Now;
            _taskWaitTime = new int[maxTypeId + 1];
            _requestWaitTime = new int[maxTypeId + 1];
            _interval = DefaultInterval;
            for (int i = 0; i <= maxTypeId; i++)
            {
                _maxTypeRequest[i] = DefaultMaxTypeRequest;
                _taskWaitTime[i] = DefaultTaskWaitTime;
                _requestWaitTime[i] = DefaultRequestWaitTime;
            }
        }
        /// <summary>
        /// Occurse when it starts running the request.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected virtual void OnAsyncBegin(AsyncWebRequest request)
        {
            // Spacing happens before the start trace, so the trace marks the moment the request
            // actually proceeds.
            WaitAsyncRequest(request);
            OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.Start));
        }
        /// <summary>
        /// Occurse When you receive a response from the server.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        /// <param name="response">Asynchronous web response</param>
        /// <param name="args">Information about the web response</param>
        /// <param name="cancel">Continue request if it is true otherwise stop the process</param>
        protected virtual void OnAsyncResponse(AsyncWebRequest request, WebResponse response, EventArgs args, ref bool cancel)
        {
            // The base implementation only traces and leaves cancel unchanged. An override can set
            // it to influence whether the request continues.
            OnRequestTrace(request, new RequestTraceEventArgs(request, 
                new AsyncHttpResponse(request, response), TraceState.Receive));
        }
        /// <summary>
        /// Occurse when the request has been completed.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        /// <param name="response">Asynchronous web response</param>
        /// <param name="args">Information about the web response</param>
        protected virtual void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args)
        {
            // Removal is in a finally block so that a throwing trace handler cannot leave the
            // request registered. If it stayed registered, its execution slot would stay taken and
            // queued requests would never start.
            try
            {
                OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.End));
            }
            finally
            {
                // Only top-level requests leave the registry. Sub-requests, which have a
                // ParentRequest, finish without touching the counters or the registry.
                if (request.ParentRequest == null)
                {
                    // TaskId 0 marks the synchronous request. That request never took an execution
                    // slot, so it must not go through RemoveAsyncOperation, which would decrement
                    // the counters.
                    if (request.TaskId == SyncId)
                    {
                        RemoveSyncOperation(request);
                    }
                    else
                    {
                        RemoveAsyncOperation(request);
                    }
                }
            }
        }
        /// <summary>
        /// Occurse when it starts running the next request.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected virtual void OnAsyncNextRequest(AsyncWebRequest request)
        {
            // Sub-requests are spaced through the same booking clock as new tasks, but they only
            // book the request clock.
            WaitAsyncRequest(request);
            OnRequestTrace(request, new RequestTraceEventArgs(request, null, TraceState.Continue));
        }
        /// <summary>
        /// Occurse when an exception has occurred while you execute an asynchronous job.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        /// <param name="args">Occur parameters when executing an asynchronous job</param>
        protected virtual void OnTaskException(AsyncWebRequest request, AsyncWebExceptionEventArgs args)
        {
            if (TaskException != null)
            {
                // When an invoker is set, the handler runs on the invoker's thread instead of on
                // the worker thread that raised the exception.
                if (_invoker != null)
                {
                    TaskExceptionInvoke(_invoker, TaskException, request, args);
                }
                else
                {
                    TaskException(request, args);
                }
            }
        }
        /// <summary>
        /// Occurse when the print any details about the network activity.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        /// <param name="args">Details about the network activity</param>
        protected virtual void OnRequestTrace(AsyncWebRequest request, RequestTraceEventArgs args)
        {
            if (RequestTrace != null)
            {
                // Trace events follow the same invoker rule as TaskException.
                if (_invoker != null)
                {
                    RequestTraceInvoke(_invoker, RequestTrace, request, args);
                }
                else
                {
                    RequestTrace(request, args);
                }
            }
        }
        /// <summary>
        /// A wait for the next iteration of the request.
        /// </summary>
        /// <param name="request">Start wait for the next the request</param>
        private void WaitAsyncRequest(AsyncWebRequest request)
        {
            int waitTime = 0;
            DateTime now;
            lock (_syncTask)
            {
                now = DateTime.Now;

                // The spacing works as a booking clock shared by all request types. Each caller
                // books the next free slot and pushes _nextRequestTime past it, so callers
                // arriving together are spread out instead of all firing at once. For example,
                // with a 500 ms gap and two requests at the same instant, the first waits 500 ms
                // and the second sees 500 ms still booked, so it waits 1000 ms.
                TimeSpan continueTime = _nextRequestTime - now;
                if (continueTime.TotalMilliseconds > 0)
                {
                    // If earlier bookings are still pending, their remaining time is added on top
                    // of this request's gap. The gap is the larger of the value the request
                    // captured when it was created and the current per-type value, so raising the
                    // per-type value later also slows requests that already exist. The cast to int
                    // drops fractions of a millisecond.
                    waitTime = Math.Max(request.WaitTime, 
                        _requestWaitTime[request.TypeId]) + (int)continueTime.TotalMilliseconds;
                }
                else
                {
                    // When the clock is already in the past, no backlog is carried over, and the
                    // wait is just the gap measured from now.
                    waitTime = Math.Max(request.WaitTime, 
                        _requestWaitTime[request.TypeId]);
                }
                // This is set from now and not from the previous booking, because the backlog is
                // already inside waitTime.
                _nextRequestTime = now.AddMilliseconds(waitTime);

                // Only top-level requests also book the task clock. Sub-requests, which have a
                // ParentRequest, share the request clock alone.
                if (request.ParentRequest == null)
                {
                    continueTime = _nextTaskTime - now;
                    if (continueTime.TotalMilliseconds > 0)
                    {
                        // For a top-level request this overwrites waitTime. The wait actually
                        // performed is then the task spacing plus its backlog, and the request
                        // spacing above has only moved _nextRequestTime forward. For example, with
                        // a 300 ms task backlog and a 200 ms type wait, the request waits 500 ms.
                        waitTime = _taskWaitTime[request.TypeId] + (int)continueTime.TotalMilliseconds;
                    }
                    else
                    {
                        waitTime = _taskWaitTime[request.TypeId];
                    }
                    _nextTaskTime = now.AddMilliseconds(waitTime);
                }
            }
            // The wait happens after the lock is released, so other threads can book their own
            // slots while this one sleeps. A zero result skips the wait entirely.
            if (waitTime > 0)
            {
                request.WaitOne(waitTime, false);
            }
        }
        /// <summary>
        /// Creates a new instance of the AsyncRequestInfo class by using the specified parameters.
        /// </summary>
        /// <param name="requestType">Request type</param>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="tag">User data</param>
        /// <returns>Asynchronous request information</returns>
        protected AsyncWebRequest.AsyncRequestInfo CreateRequestInfo(int requestType, ISynchronizeInvoke invoker, object tag)
        {
            // The request captures the current request wait time and interval here. Later calls to
            // SetRequestWaitTime or Interval do not change this snapshot, although
            // WaitAsyncRequest still reads the live per-type wait.
            AsyncWebRequest.AsyncRequestInfo requestInfo = new AsyncWebRequest.AsyncRequestInfo();
            requestInfo.WaitTime = _requestWaitTime[requestType];
            requestInfo.Interval = _interval;
            requestInfo.FormatAnalyzer = this._formatAnalyzer;
            // The invoker given to the request may differ from the client's own _invoker. The
            // request-level events use this one, while TaskException and RequestTrace use
            // _invoker.
            requestInfo.Invoker = invoker;
            requestInfo.Tag = tag;
            // Every request reports its lifecycle back to this client. Dispatch, spacing, tracing
            // and slot release all depend on these five subscriptions.
            requestInfo.AsyncBegin += new AsyncWebRequest.AsyncBeginEventHandler(OnAsyncBegin);
            requestInfo.AsyncResponse += new AsyncWebRequest.AsyncResponseEventHandler(OnAsyncResponse);
            requestInfo.AsyncCompleted += new AsyncWebRequest.AsyncCompletedEventHandler(OnAsyncCompleted);
            requestInfo.AsyncNextRequest += new AsyncWebRequest.AsyncNextRequestEventHandler(OnAsyncNextRequest);
            requestInfo.TaskException += new AsyncWebRequest.TaskExceptionEventHandler(OnTaskException);
            return requestInfo;
        }
        /// <summary>
        /// Clone the session information to make it available as session information during a new task.
        /// </summary>
        /// <param name="info">Session information for request</param>
        /// <param name="browserFeedback">Feedback to browser</param>
        /// <returns>Session information of the task</returns>
        private SessionInfo InitSessionInfo(SessionInfo info, bool browserFeedback)
        {
            SessionInfo newSessionInfo = info.Clone();
            newSessionInfo.Http.BrowserFeedback = browserFeedback;
            return newSessionInfo;
        }
        /// <summary>
        /// Get the new task ID.
        /// </summary>
        /// <returns>Task ID</returns>
        protected int NewTaskId()
        {
            // Async IDs start at SyncId + 1, so 0 stays reserved for the synchronous request. The
            // increment is not atomic, so callers hold _syncTask. After int.MaxValue it wraps
            // under default unchecked arithmetic.
            return _nextTaskId++;
        }
        /// <summary>
        /// Add the request as a synchronous job.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected void AddSyncOperation(AsyncWebRequest request)
        {
            lock (_syncTask)
            {
                // Only one synchronous request can be registered at a time, because every one uses
                // key SyncId. A second one started before the first completes throws
                // InvalidOperationException instead of overwriting the entry.
                if (!_registeredRequest.Contains(SyncId))
                {
                    // Synchronous requests are registered but never queued or counted, so
                    // MaxExecution and the per-type limits do not restrain them.
                    request.SetTaskId(SyncId);
                    _registeredRequest[SyncId] = request;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// Remove the synchronous job.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected void RemoveSyncOperation(AsyncWebRequest request)
        {
            lock (_syncTask)
            {
                _registeredRequest.Remove(request.TaskId);
            }
        }
        /// <summary>
        /// Add the task as an asynchronous job.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected void AddAsyncOperation(AsyncWebRequest request)
        {
            int i;
            AsyncWebRequest waitRequest;
            lock (_syncTask)
            {
                // Registration, queueing and the dispatch scan all happen under one lock. This
                // keeps _execRequest and _execTypeRequest consistent with what has actually been
                // started. NewTaskId is only safe to call under this lock.
                request.SetTaskId(NewTaskId());
                _registeredRequest[request.TaskId] = request;
                // Every async request first joins the end of the wait queue, even if it could run
                // at once. The scan below then starts requests in queue order, so older waiting
                // requests get a slot before this one.
                _waitRequests.Add(request);

                // The scan only runs when the new request's own type has room. Otherwise the
                // request just stays queued until a completion calls RemoveAsyncOperation and
                // rescans.
                if (_execRequest < _maxExecution &&
                    _execTypeRequest[request.TypeId] < _maxTypeRequest[request.TypeId])
                {
                    // The scan stops as soon as the global limit is reached. Requests whose type
                    // is full are skipped but keep their place in the queue.
                    for (i = 0; i < _waitRequests.Count && _execRequest < _maxExecution; i++)
                    {
                        waitRequest = _waitRequests[i];
                        if (_execTypeRequest[waitRequest.TypeId] < _maxTypeRequest[waitRequest.TypeId])
                        {
                            // The counters are raised before BeginGetResponse. If the count were
                            // taken after the start, a completion racing back could decrement
                            // first and let the limits be exceeded.
                            _execRequest++;
                            _execTypeRequest[waitRequest.TypeId]++;
                            // The i-- cancels out the loop's i++. After RemoveAt, the next request
                            // has moved into index i and must not be skipped.
                            _waitRequests.RemoveAt(i--);
                            waitRequest.BeginGetResponse();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Remove the asynchronous job.
        /// </summary>
        /// <param name="request">Asynchronous web request</param>
        protected void RemoveAsyncOperation(AsyncWebRequest request)
        {
            int i;
            AsyncWebRequest reqeust;
            lock (_syncTask)
            {
                // This runs once per completed top-level async request and is the only place the
                // execution counters are decremented. It therefore has to be paired exactly with
                // the increment made when the request was started.
                _registeredRequest.Remove(request.TaskId);
                _execRequest--;
                _execTypeRequest[request.TypeId]--;
                if (_waitRequests.Count > 0)
                {
                    // Freeing one slot can start several queued requests: those of other types may
                    // already have had room and only lacked global capacity. Queue order is kept,
                    // and requests of full types are skipped.
                    for (i = 0; i < _waitRequests.Count && _execRequest < _maxExecution; i++)
                    {
                        reqeust = _waitRequests[i];
                        if (_execTypeRequest[reqeust.TypeId] < _maxTypeRequest[reqeust.TypeId])
                        {
                            _execRequest++;
                            _execTypeRequest[reqeust.TypeId]++;
                            _waitRequests.RemoveAt(i--);
                            reqeust.BeginGetResponse();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// In the UI thread raises an event that the number of the same thread when the task in the other thread happen <see cref="AsyncWebExceptionEventHandler" />.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="callback">Callback method</param>
        /// <param name="sender">Asynchronous web request</param>
        /// <param name="args">Occur parameters when executing an asynchronous job</param>
        protected static void TaskExceptionInvoke(ISynchronizeInvoke invoker,
            AsyncWebExceptionEventHandler callback, AsyncWebRequest sender, AsyncWebExceptionEventArgs args)
        {
            if (callback != null)
            {
                // If the caller is already on the invoker's thread, the handler is called
                // directly. Invoking through the invoker from that thread would be unnecessary.
                if (invoker != null && invoker.InvokeRequired)
                {
                    // ISynchronizeInvoke.Invoke is synchronous, so the worker thread blocks until
                    // the handler has run on the invoker's thread.
                    invoker.Invoke(new InvokeDelegate(() => 
                    {
                        callback(sender, args);
                    }), null);
                }
                else
                {
                    callback(sender, args);
                }
            }
        }
        /// <summary>
        /// In the UI thread raises an event that the number of the same thread when the task in the other thread happen <see cref="RequestTraceEventHandler" />.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="callback">Callback method</param>
        /// <param name="sender">Asynchronous web request</param>
        /// <param name="args">Details about the network activity</param>
        protected static void RequestTraceInvoke(ISynchronizeInvoke invoker,
            RequestTraceEventHandler callback, AsyncWebRequest sender, RequestTraceEventArgs args)
        {            
            if (callback != null)
            {
                // This uses the same marshalling rule as TaskExceptionInvoke: the call goes
                // through the invoker only when InvokeRequired is true.
                if (invoker != null && invoker.InvokeRequired)
                {
                    // Invoke blocks until the trace handler returns, so a slow handler delays the
                    // request that raised the trace.
                    invoker.Invoke(new InvokeDelegate(() => 
                    {
                        callback(sender, args);
                    }), null);
                }
                else
                {
                    callback(sender, args);
                }
            }
        }
        /// <summary>
        /// Create a new request to download the text file.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for downloading the text file</returns>
        private HttpDownloadTextRequest CreateHttpDownloadTextRequest(ISynchronizeInvoke invoker, 
            SessionInfo sessionInfo, string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            // Type 1 selects slot 1 of the per-type limits and wait times. Every request created
            // with type 1 shares that slot.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(1, invoker, tag);
            HttpDownloadTextRequest request = new HttpDownloadTextRequest(requestInfo, sessionInfo);
            request.SetParam(url, referer, param);
            request.DownloadTextCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute the text file download a synchronous request that uses the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the text file</returns>
        protected HttpDownloadTextResponse HttpDownloadText(string url, string referer, string param, object tag)
        {
            // The request is given the result of Clone and never the shared _sessionInfo itself.
            return HttpDownloadText(_invoker, _sessionInfo.Clone(), url, referer, param, tag, HttpDownloadTextCompleted);
        }
        /// <summary>
        /// Create and execute the text file download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the text file</returns>
        protected HttpDownloadTextResponse HttpDownloadText(SessionInfo sessionInfo, string url, string referer, string param, object tag)
        {
            return HttpDownloadText(_invoker, sessionInfo, url, referer, param, tag, HttpDownloadTextCompleted);
        }
        /// <summary>
        /// Create and execute the text file download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A response for downloading the text file</returns>
        protected HttpDownloadTextResponse HttpDownloadText(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            HttpDownloadTextRequest request = CreateHttpDownloadTextRequest(invoker, sessionInfo, url, referer, param, tag, completed);
            // Registration comes before GetResponse. This way the running synchronous request is
            // visible to Cancel(SyncId), and a concurrent second synchronous call is rejected.
            AddSyncOperation(request);
            return request.GetResponse() as HttpDownloadTextResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the text file that use the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadTextAsync(string url, string referer, string param, object tag)
        {
            // The request is given the result of Clone and never the shared _sessionInfo itself.
            return HttpDownloadTextAsync(_invoker, _sessionInfo.Clone(), url, referer, param, tag, HttpDownloadTextCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the text file by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadTextAsync(SessionInfo sessionInfo, string url, string referer, string param, object tag)
        {
            return HttpDownloadTextAsync(_invoker, sessionInfo, url, referer, param, tag, HttpDownloadTextCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the text file by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadTextAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, object tag, HttpDownloadTextCompletedEventHandler completed)
        {
            HttpDownloadTextRequest request = CreateHttpDownloadTextRequest(invoker, sessionInfo, url, referer, param, tag, completed);
            // Dispatch may start the request before the ID is returned, so its events can fire
            // before the caller sees the task ID.
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// Create a new request to download the data stream.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for downloading the file</returns>
        private HttpDownloadStreamRequest CreateHttpDownloadStreamRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string url, string referer, string param, Stream stream, int start, int length, object tag,
            HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            // Type 2 selects slot 2 of the per-type limits and wait times.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(2, invoker, tag);
            HttpDownloadStreamRequest request = new HttpDownloadStreamRequest(requestInfo, sessionInfo);
            request.SetParam(url, referer, param, stream, start, length);
            request.DownloadStreamBegin += begin;
            request.DownloadStreamProgress += progress;
            request.DownloadStreamCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute the data stream download a synchronous request that uses the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadStreamResponse HttpDownloadStream(string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStream(_invoker, _sessionInfo.Clone(), url, referer, param, stream, start, length, tag, HttpDownloadStreamBegin, HttpDownloadStreamProgress, HttpDownloadStreamCompleted);
        }
        /// <summary>
        /// Create and execute the data stream download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadStreamResponse HttpDownloadStream(SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStream(_invoker, sessionInfo, url, referer, param, stream, start, length, tag, HttpDownloadStreamBegin, HttpDownloadStreamProgress, HttpDownloadStreamCompleted);
        }
        /// <summary>
        /// Create and execute the data stream download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadStreamResponse HttpDownloadStream(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, Stream stream, int start, int length, object tag,
            HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            HttpDownloadStreamRequest request = CreateHttpDownloadStreamRequest(
                invoker, sessionInfo, url, referer, param, stream, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as HttpDownloadStreamResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file that uses the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadStreamAsync(string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStreamAsync(_invoker, _sessionInfo.Clone(), url, referer, param, stream, start, length, tag, HttpDownloadStreamBegin, HttpDownloadStreamProgress, HttpDownloadStreamCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadStreamAsync(SessionInfo sessionInfo, string url, string referer, string param, Stream stream, int start, int length, object tag)
        {
            return HttpDownloadStreamAsync(_invoker, sessionInfo, url, referer, param, stream, start, length, tag, HttpDownloadStreamBegin, HttpDownloadStreamProgress, HttpDownloadStreamCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="stream">保存先のストリーム</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadStreamAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, Stream stream, int start, int length, object tag,
            HttpDownloadStreamBeginEventHandler begin, HttpDownloadStreamProgressEventHandler progress, HttpDownloadStreamCompletedEventHandler completed)
        {
            HttpDownloadStreamRequest request = CreateHttpDownloadStreamRequest(
                invoker, sessionInfo, url, referer, param, stream, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// Create a new request to download the file.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for downloading the file</returns>
        private HttpDownloadFileRequest CreateHttpDownloadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string url, string referer, string param, string path, int start, int length, object tag,
            HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            // Type 3 selects slot 3 of the per-type limits and wait times.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(3, invoker, tag);
            HttpDownloadFileRequest request = new HttpDownloadFileRequest(requestInfo, sessionInfo);
            request.SetParam(url, referer, param, path, start, length);
            request.DownloadFileBegin += begin;
            request.DownloadFileProgress += progress;
            request.DownloadFileCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute the file download a synchronous request that uses the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadFileResponse HttpDownloadFile(string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFile(_invoker, _sessionInfo.Clone(), url, referer, param, path, start, length, tag, HttpDownloadFileBegin, HttpDownloadFileProgress, HttpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute the file download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadFileResponse HttpDownloadFile(SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFile(_invoker, sessionInfo, url, referer, param, path, start, length, tag, HttpDownloadFileBegin, HttpDownloadFileProgress, HttpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute the file download a synchronous request by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A response for downloading the file</returns>
        protected HttpDownloadFileResponse HttpDownloadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, string path, int start, int length, object tag,
            HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            HttpDownloadFileRequest request = CreateHttpDownloadFileRequest(
                invoker, sessionInfo, url, referer, param, path, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as HttpDownloadFileResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file that uses the current session object.
        /// </summary>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadFileAsync(string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFileAsync(_invoker, _sessionInfo.Clone(), url, referer, param, path, start, length, tag, HttpDownloadFileBegin, HttpDownloadFileProgress, HttpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadFileAsync(SessionInfo sessionInfo, string url, string referer, string param, string path, int start, int length, object tag)
        {
            return HttpDownloadFileAsync(_invoker, sessionInfo, url, referer, param, path, start, length, tag, HttpDownloadFileBegin, HttpDownloadFileProgress, HttpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the file by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="url">URLの情報</param>
        /// <param name="referer">リファラーの情報</param>
        /// <param name="param">HTTP POST方式を指定した場合は、クエリー情報が入ります。<br />
        /// 投稿データが URLに付与されます。<br />
        /// HTTP GET方式で投稿データが付与されます。</param>
        /// <param name="path">保存先のパス</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">ユーザデータ</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int HttpDownloadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo, 
            string url, string referer, string param, string path, int start, int length, object tag,
            HttpDownloadFileBeginEventHandler begin, HttpDownloadFileProgressEventHandler progress, HttpDownloadFileCompletedEventHandler completed)
        {
            HttpDownloadFileRequest request = CreateHttpDownloadFileRequest(
                invoker, sessionInfo, url, referer, param, path, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// Create a new request to get list of the files in the remote directory.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for getting list of the files in the remote directory completed</returns>
        private FtpListDirectoryRequest CreateFtpListDirectoryRequest(ISynchronizeInvoke invoker, 
            SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            // Type 4 is the highest built-in index, so the per-type arrays must have at least five
            // entries.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(4, invoker, tag);
            FtpListDirectoryRequest request = new FtpListDirectoryRequest(requestInfo, sessionInfo);
            request.SetParam(remotePath, isDetails);
            request.FtpListDirectoryCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute a synchronous request to get list of the files in the remote directory that uses the current session object.
        /// </summary>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for getting list of the files in the remote directory</returns>
        protected FtpListDirectoryResponse FtpListDirectory(string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectory(_invoker, _sessionInfo.Clone(), remotePath, isDetails, tag, FtpListDirectoryCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to get list of the files in the remote directory that by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for getting list of the files in the remote directory</returns>
        protected FtpListDirectoryResponse FtpListDirectory(SessionInfo sessionInfo, string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectory(_invoker, sessionInfo, remotePath, isDetails, tag, FtpListDirectoryCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to get list of the files in the remote directory that by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <param name="completed">A method for callback when a task is complete an asynchronous job to download a list of files</param>
        /// <returns>A response for getting list of the files in the remote directory</returns>
        protected FtpListDirectoryResponse FtpListDirectory(ISynchronizeInvoke invoker,
            SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            FtpListDirectoryRequest request = CreateFtpListDirectoryRequest(
                invoker, sessionInfo, remotePath, isDetails, tag, completed);
            AddSyncOperation(request);
            return request.GetResponse() as FtpListDirectoryResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request that uses the current session object to get list of the files in the remote directory.
        /// </summary>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpListDirectoryAsync(string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectoryAsync(_invoker, _sessionInfo.Clone(),
                remotePath, isDetails, tag, FtpListDirectoryCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to get list of the files in the remote directory by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpListDirectoryAsync(SessionInfo sessionInfo, string remotePath, bool isDetails, object tag)
        {
            return FtpListDirectoryAsync(_invoker, sessionInfo, remotePath, isDetails, tag, FtpListDirectoryCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to get list of the files in the remote directory by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="remotePath">Remote directory path</param>
        /// <param name="isDetails">Specifies whether to get list information in detail</param>
        /// <param name="tag">User data</param>
        /// <param name="completed">A method for callback when a task is complete an asynchronous job to download a list of files</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpListDirectoryAsync(ISynchronizeInvoke invoker,
            SessionInfo sessionInfo, string remotePath, bool isDetails, object tag, FtpListDirectoryCompletedEventHandler completed)
        {
            FtpListDirectoryRequest request = CreateFtpListDirectoryRequest(
                invoker, sessionInfo, remotePath, isDetails, tag, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// Create a new request to download the remote file.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for downloading the file</returns>
        private FtpDownloadFileRequest CreateFtpDownloadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, long start, long length, object tag,
            FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            // This uses request type 1, so it shares the per-type limit and wait times of slot 1
            // with every other type-1 request.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(1, invoker, tag);
            FtpDownloadFileRequest request = new FtpDownloadFileRequest(requestInfo, sessionInfo);
            request.SetParam(localPath, remotePath, useBinary, start, length);
            request.FtpDownloadFileBegin += begin;
            request.FtpDownloadFileProgress += progress;
            request.FtpDownloadFileCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute a synchronous request to download the remote file that uses the current session object.
        /// </summary>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for downloading the remote file</returns>
        protected FtpDownloadFileResponse FtpDownloadFile(string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFile(_invoker, _sessionInfo.Clone(),
                localPath, remotePath, useBinary, start, length, tag, FtpDownloadFileBegin, FtpDownloadFileProgress, FtpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to download the remote file that by using the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for downloading the remote file</returns>
        protected FtpDownloadFileResponse FtpDownloadFile(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFile(_invoker, sessionInfo, 
                localPath, remotePath, useBinary, start, length, tag, FtpDownloadFileBegin, FtpDownloadFileProgress, FtpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to download the remote file that by using the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A response for downloading the remote file</returns>
        protected FtpDownloadFileResponse FtpDownloadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, long start, long length, object tag,
            FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            FtpDownloadFileRequest request = CreateFtpDownloadFileRequest(
                invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as FtpDownloadFileResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the remote file that uses the current session object.
        /// </summary>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpDownloadFileAsync(string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFileAsync(_invoker, _sessionInfo.Clone(),
                localPath, remotePath, useBinary, start, length, tag, FtpDownloadFileBegin, FtpDownloadFileProgress, FtpDownloadFileCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to download the remote file that uses the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpDownloadFileAsync(SessionInfo sessionInfo, string localPath, string remotePath, bool useBinary, long start, long length, object tag)
        {
            return FtpDownloadFileAsync(_invoker, sessionInfo,
                localPath, remotePath, useBinary, start, length, tag, FtpDownloadFileBegin, FtpDownloadFileProgress, FtpDownloadFileCompleted);
        }
        /// <summary>
        ///  Create and execute an asynchronous request to download the remote file that uses the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">A local path</param>
        /// <param name="remotePath">The path of the remote file to be downloaded</param>
        /// <param name="useBinary">Specifies whether the downloaded file is compressed</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpDownloadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, long start, long length, object tag,
            FtpDownloadFileBeginEventHandler begin, FtpDownloadFileProgressEventHandler progress, FtpDownloadFileCompletedEventHandler completed)
        {
            FtpDownloadFileRequest request = CreateFtpDownloadFileRequest(
                invoker, sessionInfo, localPath, remotePath, useBinary, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// Create a new request to upload the file and create a new remote file.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">download begin event handler</param>
        /// <param name="progress">download progress event handler</param>
        /// <param name="completed">download completion event handler</param>
        /// <returns>A new request for uploading the file</returns>
        private FtpUploadFileRequest CreateFtpUploadFileRequest(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag,
            FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            // This uses request type 1, so it shares the per-type limit and wait times of slot 1
            // with every other type-1 request.
            AsyncWebRequest.AsyncRequestInfo requestInfo = CreateRequestInfo(1, invoker, tag);
            FtpUploadFileRequest request = new FtpUploadFileRequest(requestInfo, sessionInfo);
            request.SetParam(localPath, remotePath, useBinary, isCreateNew, start, length);
            request.FtpUploadFileBegin += begin;
            request.FtpUploadFileProgress += progress;
            request.FtpUploadFileCompleted += completed;
            return request;
        }
        /// <summary>
        /// Create and execute a synchronous request to upload the file and create a new remote file that uses the current session object.
        /// </summary>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for uploading the file</returns>
        protected FtpUploadFileResponse FtpUploadFile(string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFile(_invoker, _sessionInfo.Clone(),
                localPath, remotePath, useBinary, isCreateNew, start, length, tag, FtpUploadFileBegin, FtpUploadFileProgress, FtpUploadFileCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to upload the file and create a new remote file that uses the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A response for uploading the file</returns>
        protected FtpUploadFileResponse FtpUploadFile(SessionInfo sessionInfo, string localPath, string remotePath, 
            bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFile(_invoker, sessionInfo, 
                localPath, remotePath, useBinary, isCreateNew, start, length, tag, FtpUploadFileBegin, FtpUploadFileProgress, FtpUploadFileCompleted);
        }
        /// <summary>
        /// Create and execute a synchronous request to upload the file and create a new remote file that uses the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">upload begin event handler</param>
        /// <param name="progress">upload progress event handler</param>
        /// <param name="completed">upload completion event handler</param>
        /// <returns>A response for uploading the file</returns>
        protected FtpUploadFileResponse FtpUploadFile(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag,
            FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            FtpUploadFileRequest request = CreateFtpUploadFileRequest(
                invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, begin, progress, completed);
            AddSyncOperation(request);
            return request.GetResponse() as FtpUploadFileResponse;
        }
        /// <summary>
        /// Create and execute an asynchronous request to upload the file and create a new remote file that uses the current session object.
        /// </summary>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpUploadFileAsync(string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFileAsync(_invoker, _sessionInfo.Clone(),
                localPath, remotePath, useBinary, isCreateNew, start, length, tag, FtpUploadFileBegin, FtpUploadFileProgress, FtpUploadFileCompleted);
        }
        /// <summary>
        /// Create and execute an asynchronous request to upload the file and create a new remote file that uses the session object specified.
        /// </summary>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpUploadFileAsync(SessionInfo sessionInfo, string localPath, string remotePath, 
            bool useBinary, bool isCreateNew, long start, long length, object tag)
        {
            return FtpUploadFileAsync(_invoker, sessionInfo,
                localPath, remotePath, useBinary, isCreateNew, start, length, tag, FtpUploadFileBegin, FtpUploadFileProgress, FtpUploadFileCompleted);
        }
        /// <summary>
        ///  Create and execute an asynchronous request to upload the file and create a new remote file that uses the session object specified.
        /// </summary>
        /// <param name="invoker">The method in charge of processing a callback method when executed the event</param>
        /// <param name="sessionInfo">Session information that is used during request processing</param>
        /// <param name="localPath">The path of the local file to be uploaded</param>
        /// <param name="remotePath">The remote path</param>
        /// <param name="useBinary">Specifies whether uploading the file is compressed</param>
        /// <param name="isCreateNew">Specifies whether to craete a new file</param>
        /// <param name="start">Specify the start position of the response data</param>
        /// <param name="length">The size of the data to be processed</param>
        /// <param name="tag">User data</param>
        /// <param name="begin">upload begin event handler</param>
        /// <param name="progress">upload progress event handler</param>
        /// <param name="completed">upload completion event handler</param>
        /// <returns>A task ID that is associated with the asynchronous request</returns>
        protected int FtpUploadFileAsync(ISynchronizeInvoke invoker, SessionInfo sessionInfo,
            string localPath, string remotePath, bool useBinary, bool isCreateNew, long start, long length, object tag,
            FtpUploadFileBeginEventHandler begin, FtpUploadFileProgressEventHandler progress, FtpUploadFileCompletedEventHandler completed)
        {
            FtpUploadFileRequest request = CreateFtpUploadFileRequest(
                invoker, sessionInfo, localPath, remotePath, useBinary, isCreateNew, start, length, tag, begin, progress, completed);
            AddAsyncOperation(request);
            return request.TaskId;
        }
        /// <summary>
        /// デバッグのときのみ動作するコードを記述します。
        /// </summary>
        [Conditional("DEBUG")]
        private void InitalizeDebug()
        {
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback += OnRemoteCertificateValidationCallback;
            }
        }
        /// <summary>
        /// ルート証明書の検証中のコールバックメソッド
        /// </summary>
        /// <param name="sender">証明書の検証の副に使われているオブジェクト</param>
        /// <param name="certificate">検証で使われているX.509証明書</param>
        /// <param name="chain">検証で使われているX.509証明書チェーン</param>
        /// <param name="sslPolicyErrors">証明書で見つかったエラーを表すSslPolicyErrors</param>
        /// <returns>証明書を受け入れる場合は true</returns>
        private static bool OnRemoteCertificateValidationCallback(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
