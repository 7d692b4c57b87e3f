/*
 * Downloads one video in a fixed sequence on the request worker. It first fetches the video info
 * through a child request, then works out the temp and final paths and raises the begin event. It
 * may then fetch comments, copy a browser-cache entry into the temp file, and download the
 * remaining bytes over HTTP from that offset. Once the file is complete it moves it to its final
 * name, calls VideoInfo.Write on that path and fetches a thumbnail into an NTFS alternate data
 * stream. All steps read and write one InternalContents instance, which SetParam must create
 * before GetResponse or BeginGetResponse.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using WebServiceClient.Net;
using NetWebRequest = System.Net.WebRequest;


namespace WebServiceClient.NicoVideo {
#region DownloadVideoRequest

	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IAsyncHttpRequest))]
	[ComVisible(true)]
	[DebuggerDisplay("TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class DownloadVideoRequest : NicoHttpRequest {
		/// <summary>
		/// Hides the base field with the writable subtype; stays null until SetParam runs, and
		/// Dispose sets it back to null.
		/// </summary>
		protected new InternalContents _contents;

		/// <summary>
		/// The begin callback is cleared right after its single call in InquiryRequest; the
		/// progress and completed callbacks are cleared in OnAsyncCompleted once completion has
		/// been reported.
		/// </summary>
		private DownloadVideoBeginEventHandler _asyncBeginCallback;
		private DownloadVideoProgressEventHandler _asyncProgressCallback;
		private DownloadVideoCompletedEventHandler _asyncCompletedCallback;


		public DownloadVideoRequest(AsyncWebRequest.AsyncRequestInfo initializer, NicoSessionInfo userInfo) : base(initializer, userInfo) {}

		public DownloadVideoRequest(NicoHttpRequest parent, bool raiseCompleted) : base(parent, raiseCompleted) {}

		/// <summary>
		/// Clears the contents under _syncTask, the same lock OnAsyncCompleted holds, so a
		/// completion in progress never sees _contents vanish halfway through.
		/// </summary>
		public override void Dispose() {
			if (!_disposing) {
				lock (_syncTask) {
					_contents = null;
					base.Dispose();
				}
			}
		}

		/// <summary>
		/// Synchronized accessors lock on the instance, so adding or removing handlers from several
		/// threads cannot lose a delegate in the += or -= read-modify-write.
		/// </summary>
		public event DownloadVideoBeginEventHandler DownloadVideoBegin {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncBeginCallback += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncBeginCallback -= value;
			}
		}

		public event DownloadVideoProgressEventHandler DownloadVideoProgress {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncProgressCallback += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncProgressCallback -= value;
			}
		}

		public event DownloadVideoCompletedEventHandler DownloadVideoCompleted {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				_asyncCompletedCallback += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				_asyncCompletedCallback -= value;
			}
		}

		public override int TypeId {
			get {return (int)NicoRequestType.DownloadVideo;}
		}

		/// <summary>
		/// Replaces any earlier parameters with a fresh contents object; without this call
		/// GetResponse and BeginGetResponse throw InvalidOperationException.
		/// </summary>
		internal void SetParam(string videoId, string pathFormat, NicoThreadType threadType, bool resume, bool useCache) {
			_contents = new InternalContents(videoId, pathFormat, threadType, resume, useCache);
		}

		protected override AsyncWebResponse CreateResponse() {
			return new DownloadVideoResponse(this, _response, _contents);
		}


		internal override AsyncWebResponse GetResponse() {
			if (_contents == null) {
				throw new InvalidOperationException();
			}
			return base.GetResponse();
		}

		internal override void BeginGetResponse() {
			if (_contents == null) {
				throw new InvalidOperationException();
			}
			base.BeginGetResponse();
		}

		/// <summary>
		/// Refuses a cancelled request; otherwise wraps whatever response and contents the worker
		/// has left behind.
		/// </summary>
		internal DownloadVideoResponse EndGetResponse() {
			if (_cancelled) {
				throw new InvalidOperationException();
			}
			return new DownloadVideoResponse(this, _response, _contents);
		}

		/// <summary>
		/// Order matters: info gives the URLs and title, InquiryRequest needs the title for paths,
		/// and the cache copy must precede DownloadFile so HTTP resumes after the copied bytes. Any
		/// exception, including cancellation and deleted-video errors, leaves wrapped in
		/// DownloadVideoException.
		/// </summary>
		protected override void RequestWorker() {
			try {
				RaiseExceptionIfCancelled();

				GetAllVideoInfo();
				InquiryRequest();

				// Comments are fetched only when a thread type was requested and the video info
				// supplied a thread id.
				if (_contents.ThreadType != NicoThreadType.None && _contents.VideoInfo.ThreadId != "") {
					GetComment();
				}
				if (_contents.VideoInfo.Deleted == NicoDeletedStatus.None && _contents.VideoInfo.ErrorCode == "") {
					if (_contents.UseCache) {
						DownloadCache(_contents.VideoFile);
					}
					// Size 0 means no cache copy set a size, so the download always runs. Example:
					// Size 1000 with DownloadedSize 400 resumes at byte 400; Size 1000 with
					// DownloadedSize 1000 skips HTTP and only renames.
					if (_contents.Size == 0 || _contents.Size > _contents.DownloadedSize) {
						DownloadFile(_contents.VideoFile, true);
					}
					else if (_contents.VideoFile.TempPath != _contents.VideoFile.FullPath) {
						// The cache alone completed the file, so any existing final file is
						// replaced; the read-only attribute is cleared first because
						// FileInfo.Delete fails on read-only files.
						FileInfo fileInfo = new FileInfo(_contents.VideoFile.FullPath);
						if (fileInfo.Exists) {
							if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
								fileInfo.Attributes = FileAttributes.Normal;
							}
							fileInfo.Delete();
						}
						File.Move(_contents.VideoFile.TempPath, _contents.VideoFile.FullPath);
					}
					// Only a finished, uncancelled download writes the info to the final path and
					// fetches the thumbnail; a partial temp file gets the info written beside it
					// instead.
					if (!_cancelled && _contents.DownloadedSize > 0 && _contents.Size == _contents.DownloadedSize) {
						_contents.VideoInfo.Write(_contents.FullPath);
						Thread.Sleep(1000);
						DownloadThumbnailFile();
					}
					else if (File.Exists(_contents.TempPath)) {
						_contents.VideoInfo.Write(_contents.TempPath);
					}
				}
				else {
					throw new DeletedVideoException(_contents.VideoInfo.Deleted, _contents.VideoInfo.ErrorCode, _contents.VideoInfo.Description);
				}
			}
			catch (Exception exception) {
				throw new DownloadVideoException(exception);
			}
		}

		/// <summary>
		/// The child request uses this request as its parent; RaiseExceptionIfImpracticality runs
		/// before Contents is read. The video file is requested with the player page as referer and
		/// the thumbnail with the top page, and step flags are merged rather than overwritten.
		/// </summary>
		protected void GetAllVideoInfo() {
			using (AllVideoInfoRequest request = OpenChildRequest<AllVideoInfoRequest>(this, true)) {
				request.SetParam(_contents.VideoId);

				AllVideoInfoResponse response = request.GetResponse() as AllVideoInfoResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.VideoInfo = response.Contents;
				_contents.VideoFile.TargetUrl = response.Contents.FileUrl;
				_contents.VideoFile.Referer = _userInfo.Url.NicoPlayer;
				_contents.ThumbnailFile.TargetUrl = response.Contents.ThumbnailUrl;
				_contents.ThumbnailFile.Referer = _userInfo.Url.TopPage;
				_contents.Step |=response.Contents.Step;
			}
		}

		/// <summary>
		/// Paths come from the path format, video id and title (plus type for the final name). The
		/// begin event sees the resume size only as it stood before the check below runs.
		/// </summary>
		protected void InquiryRequest() {
			_contents.TempPath = NicoFileInfo.GetTemporaryFileName(_contents.PathFormet, _contents.VideoId, _contents.VideoInfo.Title);
			_contents.FullPath = NicoFileInfo.GetFileName(_contents.PathFormet, _contents.VideoId, _contents.VideoInfo.Title, _contents.VideoInfo.Type);

			DownloadVideoResponse response = new DownloadVideoResponse(this, _response, _contents);
			DownloadVideoBeginEventArgs args = new DownloadVideoBeginEventArgs(response, _contents);
			BeginInvoke(_invoker, _asyncBeginCallback, this, args);
			_asyncBeginCallback = null;

			// An existing temp file is resumed only when its economy flag, per
			// NicoApiClient.IsEconomy, matches the current video info; otherwise DownloadedSize
			// keeps its earlier value.
			if (_contents.Resume && File.Exists(_contents.TempPath) && _contents.VideoInfo.IsEconomy == NicoApiClient.IsEconomy(_contents.TempPath)) {
				_contents.DownloadedSize = new FileInfo(_contents.TempPath).Length;
			}
		}

		/// <summary>
		/// Passes the thread, server and premium data from the video info, and stores the returned
		/// keys, thread and its ticket in the contents.
		/// </summary>
		protected void GetComment() {
			using (GetCommentRequest request = OpenChildRequest<GetCommentRequest>(this, true)) {
				AllVideoInfoContents allInfo = _contents.VideoInfo;
				request.SetParam(_contents.VideoId, allInfo.ThreadId, allInfo.OptionalId, allInfo.NicoScriptId, allInfo.MessageServer, allInfo.IsPremium, allInfo.IsCommunityThread, DateTime.MinValue, -1000, _contents.ThreadType);

				GetCommentResponse response = request.GetResponse() as GetCommentResponse;
				RaiseExceptionIfImpracticality(response);

				_contents.ThreadKey = response.Contents.OptionalKey;
				_contents.WaybackKey = response.Contents.ThreadWaybackKey;
				_contents.Thread = response.Contents.Thread;
				_contents.Ticket = response.Contents.Thread.CommentThread.Ticket;
				_contents.Step |= NicoRequestFlags.GetComment;
			}
		}

		/// <summary>
		/// GetCachePath returns "" when no cached file exists, and then nothing happens. Otherwise
		/// the cache length becomes the expected size, and DownloadedSize is the offset into both
		/// files. Example: a 1000-byte cache with 400 bytes already in temp passes offset 400 and
		/// count 600. DownloadedSize is then read back from the temp stream length.
		/// </summary>
		protected void DownloadCache(DownloadFileInfo fileInfo) {
			fileInfo.CachePath = GetCachePath(fileInfo.TargetUrl);
			if (fileInfo.CachePath != "") {
				fileInfo.CacheSize = new FileInfo(fileInfo.CachePath).Length;
				fileInfo.Size = fileInfo.CacheSize;
				using (FileStream cache = StreamHelper.GetNtfsFileStream(fileInfo.CachePath, FileMode.Open, FileAccess.Read))
				using (FileStream temp = StreamHelper.GetNtfsFileStream(fileInfo.TempPath, FileMode.OpenOrCreate, FileAccess.Write)) {
					CopyStreamData(cache, temp, fileInfo.DownloadedSize, fileInfo.CacheSize - fileInfo.DownloadedSize);
					fileInfo.DownloadedSize = temp.Length;
					cache.Flush();
					cache.Close();
					temp.Flush();
					temp.Close();
				}
			}
		}

		/// <summary>
		/// Resumes at DownloadedSize. With raiseEvent the begin and progress handlers feed this
		/// request's contents and errors surface through RaiseExceptionIfImpracticality. Without
		/// it, as for the thumbnail, cancellation throws AbortRequestException and any other error
		/// returns silently, leaving the file as it is.
		/// </summary>
		protected void DownloadFile(DownloadFileInfo fileInfo, bool raiseEvent) {
			using (HttpDownloadFileRequest request = OpenChildRequest<HttpDownloadFileRequest>(this, false)) {
				request.SetParam(fileInfo.TargetUrl, fileInfo.Referer, "", fileInfo.TempPath, fileInfo.DownloadedSize, -1);
				if (raiseEvent) {
					request.DownloadFileBegin += DownloadFileBegin;
					request.DownloadFileProgress += DownloadFileProgress;
				}

				HttpDownloadFileResponse response = request.GetResponse() as HttpDownloadFileResponse;
				if (raiseEvent) {
					RaiseExceptionIfImpracticality(response);
				}
				else {
					if (response.Cancelled) {
						throw new AbortRequestException();
					}
					if (response.Error != null) {
						return;
					}
				}

				// Totals combine cache and HTTP figures, e.g. CacheDownload 400 plus Download 600
				// gives 1000.
				fileInfo.DownloadedSize = fileInfo.CacheDownload + response.Contents.Download;
				fileInfo.Milliseconds = fileInfo.CacheMilliseconds + response.Contents.Milliseconds;
				fileInfo.FormatAnalyzer = response.Contents.FormatAnalyzer;
				// Renames only when complete and the paths differ; the thumbnail's equal paths
				// skip this.
				if (fileInfo.DownloadedSize > 0 && fileInfo.Size == fileInfo.DownloadedSize && fileInfo.TempPath != fileInfo.FullPath) {
					if (File.Exists(fileInfo.FullPath)) {
						File.Delete(fileInfo.FullPath);
					}
					File.Move(fileInfo.TempPath, fileInfo.FullPath);
				}
			}
		}

		/// <summary>
		/// The thumbnail is written straight into the ":$Thumbnail" stream of the final video file.
		/// TempPath equals FullPath, so DownloadFile never renames it, and this must run after the
		/// video has been moved to FullPath.
		/// </summary>
		protected void DownloadThumbnailFile() {
			_contents.ThumbnailFile.FullPath = _contents.VideoFile.FullPath + ":$Thumbnail";
			_contents.ThumbnailFile.TempPath = _contents.ThumbnailFile.FullPath;

			if (_contents.UseCache) {
				DownloadCache(_contents.ThumbnailFile);
			}
			if (_contents.ThumbnailFile.Size == 0 || _contents.ThumbnailFile.Size > _contents.ThumbnailFile.DownloadedSize) {
				DownloadFile(_contents.ThumbnailFile, false);
			}
		}

		/// <summary>
		/// Looks the URL up in the IE cache and returns its local file only if it still exists,
		/// else "".
		/// </summary>
		protected string GetCachePath(string url) {
			Windows.INTERNET_CACHE_ENTRY_INFO urlCacheEntryInfo = IECacheHelper.GetUrlCacheEntryInfo(url);
			if (urlCacheEntryInfo.lpszLocalFileName != null && File.Exists(urlCacheEntryInfo.lpszLocalFileName)) {
				return urlCacheEntryInfo.lpszLocalFileName;
			}
			return "";
		}

		/// <summary>
		/// Adopts the child's response so later DownloadVideoResponse objects wrap the live HTTP
		/// response, and records the size and format the server reported.
		/// </summary>
		protected void DownloadFileBegin(AsyncWebRequest request, HttpDownloadFileBeginEventArgs e) {
			_response = e.Response.InternalResponse;
			_contents.Size = e.Contents.Size;
			_contents.VideoFormat = e.Contents.FormatAnalyzer;
		}

		/// <summary>
		/// Adds the cache figures recorded in OnAsyncProgress to the child's HTTP figures before
		/// raising this request's progress event.
		/// </summary>
		protected void DownloadFileProgress(AsyncWebRequest request, HttpDownloadFileProgressEventArgs e) {
			_contents.Step |= NicoRequestFlags.DownloadVideo;
			_contents.DownloadedSize = _contents.CacheDownload + e.Contents.Download;
			_contents.Milliseconds = _contents.CacheMilliseconds + e.Contents.Milliseconds;
			DownloadVideoResponse response = new DownloadVideoResponse(this, _response, _contents);
			DownloadVideoProgressEventArgs args = new DownloadVideoProgressEventArgs(response, _contents);
			ProgressInvoke(_invoker, _asyncProgressCallback, this, args);
		}

		/// <summary>
		/// Progress reported for this request itself is stored both as the current totals and as
		/// the cache base that DownloadFileProgress later adds to. Progress from other requests
		/// goes to the base handler.
		/// </summary>
		protected override void OnAsyncProgress(AsyncWebRequest request, long download, long milliseconds) {
			if (request == this) {
				_contents.Step |= NicoRequestFlags.DownloadVideo;
				_contents.DownloadedSize = _contents.CacheDownload = download;
				_contents.Milliseconds = _contents.CacheMilliseconds = milliseconds;
				DownloadVideoResponse response = new DownloadVideoResponse(this, _response, _contents);
				DownloadVideoProgressEventArgs args = new DownloadVideoProgressEventArgs(response, _contents);
				ProgressInvoke(_invoker, _asyncProgressCallback, this, args);
			}
			else {
				base.OnAsyncProgress(request, download, milliseconds);
			}
		}

		/// <summary>
		/// Under the lock, a failed run that was not cancelled deletes the temp file. It then
		/// closes the response, raises the base completion and then this class's callback with the
		/// same args, and clears both callbacks.
		/// </summary>
		protected override void OnAsyncCompleted(AsyncWebRequest request, WebResponse response, EventArgs args) {
			if (request == this) {
				lock (_syncTask) {
					if (!_cancelled && _exception != null && File.Exists(_contents.TempPath)) {
						File.Delete(_contents.TempPath);
					}
					CloseResponse();
					args = new DownloadVideoCompletedEventArgs(new DownloadVideoResponse(this, _response, _contents), _contents);
					base.OnAsyncCompleted(this, _response, args);
					CompletedInvoke(_invoker, _asyncCompletedCallback, this, args as DownloadVideoCompletedEventArgs);
					_asyncProgressCallback = null;
					_asyncCompletedCallback = null;
				}
			}
			else {
				base.OnAsyncCompleted(request, response, args);
			}
		}


		/// <summary>
		/// Calls the handler on the invoker's thread through ISynchronizeInvoke.Invoke, which
		/// blocks the worker until it returns, when marshalling is required. Otherwise it calls the
		/// handler directly, and does nothing when no handler is attached.
		/// </summary>
		protected static void BeginInvoke(ISynchronizeInvoke invoker, DownloadVideoBeginEventHandler callback, NicoHttpRequest sender, DownloadVideoBeginEventArgs args) {
			if (callback != null) {
				if (invoker != null && invoker.InvokeRequired) {
					invoker.Invoke((AsyncWebRequest.InvokeDelegate)delegate() {callback(sender, args);}, null);
				}
				else {
					callback(sender, args);
				}
			}
		}

		protected static void ProgressInvoke(ISynchronizeInvoke invoker, DownloadVideoProgressEventHandler callback, NicoHttpRequest sender, DownloadVideoProgressEventArgs args) {
			if (callback != null) {
				if (invoker != null && invoker.InvokeRequired) {
					invoker.Invoke((AsyncWebRequest.InvokeDelegate)delegate() {callback(sender, args);}, null);
				}
				else {
					callback(sender, args);
				}
			}
		}

		protected static void CompletedInvoke(ISynchronizeInvoke invoker, DownloadVideoCompletedEventHandler callback, NicoHttpRequest sender, DownloadVideoCompletedEventArgs args) {
			if (callback != null) {
				if (invoker != null && invoker.InvokeRequired) {
					invoker.Invoke((AsyncWebRequest.InvokeDelegate)delegate() {callback(sender, args);}, null);
				}
				else {
					callback(sender, args);
				}
			}
		}


		/// <summary>
		/// Writable view used by the request; the size, path, timing and format members forward to
		/// _videoFile, so they and VideoFile share one storage. A null video id becomes "".
		/// </summary>
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected internal class InternalContents : DownloadVideoContents {
			public InternalContents(string videoId, string pathFormat, NicoThreadType threadType, bool resume, bool useCache) {
				_videoId = videoId ?? "";
				_pathFormat = pathFormat;
				_threadType = threadType;
				_resume = resume;
				_useCache = useCache;
			}

			public new NicoRequestFlags Step {
				get {return _step;}
				set {_step = value;}
			}

			public new AllVideoInfoContents VideoInfo {
				get {return _allVideoInfo;}
				set {_allVideoInfo = value;}
			}

			public new string ThreadKey {
				get {return _threadKey;}
				set {_threadKey = value;}
			}

			public new string WaybackKey {
				get {return _waybackKey;}
				set {_waybackKey = value;}
			}

			public new string Ticket {
				get {return _ticket;}
				set {_ticket = value;}
			}

			public new NicoThread Thread {
				get {return _thread;}
				set {_thread = value;}
			}

			public new long Size {
				get {return _videoFile.Size;}
				set {_videoFile.Size = value;}
			}

			public new string CachePath {
				get {return _videoFile.CachePath;}
				set {_videoFile.CachePath = value;}
			}

			public new long CacheSize {
				get {return _videoFile.CacheSize;}
				set {_videoFile.CacheSize = value;}
			}

			public new long DownloadedSize {
				get {return _videoFile.DownloadedSize;}
				set {_videoFile.DownloadedSize = value;}
			}

			public new long Milliseconds {
				get {return _videoFile.Milliseconds;}
				set {_videoFile.Milliseconds = value;}
			}

			/// <summary>
			/// Cache base values exist only here and are hidden from property grids.
			/// </summary>
			[Browsable(false)]
			public long CacheDownload {
				get {return _videoFile.CacheDownload;}
				set {_videoFile.CacheDownload = value;}
			}

			[Browsable(false)]
			public long CacheMilliseconds {
				get {return _videoFile.CacheMilliseconds;}
				set {_videoFile.CacheMilliseconds = value;}
			}

			public new DownloadFileInfo VideoFile {
				get {return _videoFile;}
			}

			public new DownloadFileInfo ThumbnailFile {
				get {return _thumbnailFile;}
			}

			public new IFormatAnalyzer VideoFormat {
				get {return _videoFile.FormatAnalyzer;}
				set {_videoFile.FormatAnalyzer = value;}
			}
		}
	}

#endregion

#region DownloadVideoContents

	/// <summary>
	/// Read-only view of a download's state handed to event handlers and responses. The constructor
	/// starts every string at "" and creates both file-info objects. VideoInfo and the COM
	/// ContentType throw InvalidOperationException until their values are set.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IDownloadVideoContents))]
	[ComVisible(true)]
	[DebuggerDisplay("VideoId = {VideoId}, ErrorCode = {VideoInfo.ErrorCode}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class DownloadVideoContents : IDownloadVideoContents {
		protected NicoRequestFlags _step;

		protected string _videoId;
		protected string _pathFormat;
		protected bool _resume;
		protected bool _useCache;

		protected NicoThreadType _threadType;
		protected string _threadKey;
		protected string _waybackKey;
		protected string _ticket;
		protected NicoThread _thread;
		protected AllVideoInfoContents _allVideoInfo;

		protected DownloadFileInfo _videoFile;
		protected DownloadFileInfo _thumbnailFile;

		public DownloadVideoContents() {
			_videoId = "";
			_pathFormat = "";
			_threadKey = "";
			_waybackKey = "";
			_ticket = "";
			_videoFile = new DownloadFileInfo();
			_thumbnailFile = new DownloadFileInfo();
		}

		public NicoRequestFlags Step {
			get {return _step;}
		}

		public AllVideoInfoContents VideoInfo {
			get {return RaiseExceptionIfNecessary<AllVideoInfoContents>(_allVideoInfo);}
		}

		public string VideoId {
			get {return _videoId;}
		}

		public NicoThreadType ThreadType {
			get {return _threadType;}
		}

		public string ThreadKey {
			get {return _threadKey;}
		}

		public string WaybackKey {
			get {return _waybackKey;}
		}

		public string Ticket {
			get {return _ticket;}
		}

		public NicoThread Thread {
			get {return _thread;}
		}

		public bool Resume {
			get {return _resume;}
		}

		public string PathFormet {
			get {return _pathFormat;}
		}

		public string Directory {
			get {return _videoFile.Directory;}
		}

		public string FileName {
			get {return _videoFile.FileName;}
		}

		public string FileExt {
			get {return _videoFile.FileExt;}
		}

		/// <summary>
		/// Setters store absolute paths via Path.GetFullPath, so the TempPath and FullPath
		/// comparisons in the request compare normalised forms.
		/// </summary>
		public string TempPath {
			get {return _videoFile.TempPath;}
			set {_videoFile.TempPath = Path.GetFullPath(value);}
		}

		public string FullPath {
			get {return _videoFile.FullPath;}
			set {_videoFile.FullPath = Path.GetFullPath(value);}
		}

		public bool UseCache {
			get {return _useCache;}
			set {_useCache = value;}
		}

		public string CachePath {
			get {return _videoFile.CachePath;}
		}

		public long CacheSize {
			get {return _videoFile.CacheSize;}
		}

		/// <summary>
		/// COM members cast the long to int; in the default unchecked context only the low 32 bits
		/// remain, so 3,000,000,000 reads as -1,294,967,296.
		/// </summary>
		int IDownloadVideoContents.CacheSize {
			get {return (int)_videoFile.CacheSize;}
		}

		public long Size {
			get {return _videoFile.Size;}
		}

		int IDownloadVideoContents.Size {
			get {return (int)_videoFile.Size;}
		}

		public long DownloadedSize {
			get {return _videoFile.DownloadedSize;}
		}

		int IDownloadVideoContents.DownloadedSize {
			get {return (int)_videoFile.DownloadedSize;}
		}

		public long Milliseconds {
			get {return _videoFile.Milliseconds;}
		}

		int IDownloadVideoContents.Milliseconds {
			get {return (int)_videoFile.Milliseconds;}
		}

		public IFormatAnalyzer VideoFormat {
			get {return _videoFile.FormatAnalyzer;}
		}

		FormatType IDownloadVideoContents.ContentType {
			get {return RaiseExceptionIfNecessary<IFormatAnalyzer>(_videoFile.FormatAnalyzer).FormatType;}
		}


		/// <summary>
		/// Throws unless at least one of the given flags is set in _step.
		/// </summary>
		protected virtual void RaiseExceptionIfNecessary(NicoRequestFlags step) {
			if ((_step & step) == 0) {
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Throws on null; a non-null value of the wrong type comes back as null from the as cast.
		/// </summary>
		protected virtual T RaiseExceptionIfNecessary<T>(object value) where T : class {
			if (value == null) {
				throw new InvalidOperationException();
			}
			return value as T;
		}
	}

#endregion

}
