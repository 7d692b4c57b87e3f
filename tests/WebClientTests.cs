using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using WebServiceClient.Net;
using Xunit;

namespace Tests
{
	/// <summary>
	/// WebClientBase を継承するクライアント。HTTP の呼び出しをテストに公開します。
	/// </summary>
	public class HttpTestClient : WebClientBase
	{
		public HttpTestClient() : base(4) { }
		public override int MaxExecutionLimit { get { return 8; } }
		public override int DefaultMaxRequest { get { return 4; } }
		public override int DefaultMaxTypeRequest { get { return 4; } }
		/// <summary>
		/// Zero wait times and a zero interval make queued requests start at once.
		/// </summary>
		public override int DefaultTaskWaitTime { get { return 0; } }
		public override int DefaultRequestWaitTime { get { return 0; } }
		public override int DefaultInterval { get { return 0; } }

		public HttpDownloadTextResponse Text(string url) { return HttpDownloadText(url, "", "", null); }
		public int TextAsync(string url) { return HttpDownloadTextAsync(url, "", "", null); }
		public HttpDownloadStreamResponse Stream(string url, Stream stream) { return HttpDownloadStream(url, "", "", stream, 0, -1, null); }
		public HttpDownloadFileResponse File(string url, string path, int start) { return HttpDownloadFile(url, "", "", path, start, -1, null); }
		public int FileAsync(string url, string path) { return HttpDownloadFileAsync(url, "", "", path, 0, -1, null); }
		public void SetTypeExecution(int type, int count) { SetTaskExecution(type, count); }
	}

	public class WebClientTests : IDisposable
	{
		private readonly LocalHttpServer _server = new LocalHttpServer();
		private readonly HttpTestClient _client = new HttpTestClient();
		private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public WebClientTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			_client.Dispose();
			_server.Dispose();
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// ファイルを読み取ります。NTFS ストリームのハンドルはガベージ コレクションまで残るため、書き込みの共有を許可します。
		/// </summary>
		public static byte[] ReadAll(string path)
		{
			// FileShare.Delete is allowed as well, so a handle still open elsewhere does not block
			// the read.
			using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			{
				var data = new byte[stream.Length];
				stream.Read(data, 0, data.Length);
				return data;
			}
		}

		[Fact]
		public void DownloadTextSyncAndAsync()
		{
			Assert.Equal("こんにちは\nworld", _client.Text(_server.Url("/text")).Contents.Text);

			var done = new ManualResetEvent(false);
			HttpDownloadTextCompletedEventArgs completed = null;
			_client.HttpDownloadTextCompleted += (sender, e) => { completed = e; done.Set(); };
			int taskId = _client.TextAsync(_server.Url("/text"));
			Assert.True(done.WaitOne(10000));
			Assert.Equal(taskId, completed.Response.TaskId);
			Assert.Equal("こんにちは\nworld", completed.Contents.Text);
		}

		[Fact]
		public void DownloadStreamRaisesBeginProgressAndCompleted()
		{
			var events = new List<string>();
			long lastProgress = 0;
			_client.HttpDownloadStreamBegin += (s, e) => events.Add("begin " + e.Contents.Size);
			_client.HttpDownloadStreamProgress += (s, e) => lastProgress = e.Contents.Download;
			_client.HttpDownloadStreamCompleted += (s, e) => events.Add("completed");
			var stream = new MemoryStream();
			var response = _client.Stream(_server.Url("/data"), stream);
			Assert.Null(response.Error);
			Assert.Equal(LocalHttpServer.Data, stream.ToArray());
			Assert.Equal(new[] { "begin " + LocalHttpServer.Data.Length, "completed" }, events);
			Assert.Equal(LocalHttpServer.Data.Length, lastProgress);
		}

		[Fact]
		public void DownloadFileResumesFromThePartialFile()
		{
			string path = Path.Combine(_dir, "video.bin");
			System.IO.File.WriteAllBytes(path, LocalHttpServer.Data.Take(30000).ToArray());
			// 30000 bytes are already on disk, so the request must ask for "bytes=30000-". Size
			// and Download must then report the full length, not just the remainder.
			var response = _client.File(_server.Url("/data"), path, 30000);
			Assert.Null(response.Error);
			Assert.Equal("bytes=30000-", _server.LastRange);
			Assert.Equal(LocalHttpServer.Data.Length, response.Contents.Size);
			Assert.Equal(LocalHttpServer.Data.Length, response.Contents.Download);
			Assert.Equal(LocalHttpServer.Data, ReadAll(path));
		}

		[Fact]
		public void ResumeBeyondThePartialFileFails()
		{
			string path = Path.Combine(_dir, "short.bin");
			System.IO.File.WriteAllBytes(path, new byte[10]);
			// A start of 500 lies beyond the 10 bytes on disk, which must fail with
			// IOResumeException inside the download exception.
			var response = _client.File(_server.Url("/data"), path, 500);
			Assert.IsType<HttpDownloadFileException>(response.Error);
			Assert.IsType<WebServiceClient.IOResumeException>(response.Error.InnerException);
		}

		[Fact]
		public void NotFoundEndsInTheError()
		{
			var response = _client.Text(_server.Url("/missing"));
			Assert.IsType<HttpDownloadTextException>(response.Error);
			var web = Assert.IsType<System.Net.WebException>(response.Error.InnerException);
			Assert.Equal(System.Net.HttpStatusCode.NotFound, ((System.Net.HttpWebResponse)web.Response).StatusCode);
			// The innermost ExceptionInfo holds the HTTP message with the status code.
			WebServiceClient.ExceptionInfo info = ((IHttpDownloadTextResponse)response).Error;
			while (info.InnerException != null)
				info = info.InnerException;
			Assert.Contains("404", info.Message);
		}

		[Fact]
		public void CancelStopsARunningDownload()
		{
			var progress = new ManualResetEvent(false);
			var done = new ManualResetEvent(false);
			AsyncHttpRequest finished = null;
			_client.HttpDownloadFileProgress += (s, e) => progress.Set();
			_client.HttpDownloadFileCompleted += (s, e) => { finished = s; done.Set(); };
			int taskId = _client.FileAsync(_server.Url("/slow"), Path.Combine(_dir, "slow.bin"));
			// Waiting for the first progress report makes the cancel hit a running transfer rather
			// than a queued one.
			Assert.True(progress.WaitOne(10000));
			Assert.True(_client.Cancel(taskId));
			Assert.True(done.WaitOne(10000));
			Assert.True(finished.Cancelled);
			// The partial file is kept and is shorter than the full data.
			Assert.True(new FileInfo(Path.Combine(_dir, "slow.bin")).Length < LocalHttpServer.Data.Length);
		}

		[Fact]
		public void CancelTypeAndCancelAllStopEveryRunningTask()
		{
			var done = new CountdownEvent(3);
			var cancelled = new List<bool>();
			_client.HttpDownloadFileCompleted += (s, e) => { lock (cancelled) cancelled.Add(s.Cancelled); done.Signal(); };
			_client.FileAsync(_server.Url("/slow"), Path.Combine(_dir, "a.bin"));
			_client.FileAsync(_server.Url("/slow"), Path.Combine(_dir, "b.bin"));
			// The sleeps let the tasks start before they are cancelled.
			Thread.Sleep(300);
			Assert.True(_client.CancelType(3));
			// This task starts after CancelType, so only CancelAll can stop it. All three must
			// report Cancelled.
			_client.FileAsync(_server.Url("/slow"), Path.Combine(_dir, "c.bin"));
			Thread.Sleep(300);
			_client.CancelAll();
			Assert.True(done.Wait(10000));
			Assert.Equal(new[] { true, true, true }, cancelled);
		}

		[Fact]
		public void TaskExceptionReportsAnErrorOfTheCompletedHandler()
		{
			var raised = new ManualResetEvent(false);
			AsyncWebExceptionEventArgs args = null;
			// An exception thrown in a completed handler must come back through TaskException with
			// the task id, not end the worker.
			_client.HttpDownloadTextCompleted += (s, e) => { throw new InvalidOperationException("handler"); };
			_client.TaskException += (s, e) => { args = e; raised.Set(); };
			int taskId = _client.TextAsync(_server.Url("/text"));
			Assert.True(raised.WaitOne(10000));
			Assert.Equal(taskId, args.TaskId);
			Assert.Equal("handler", args.Error.Message);
		}

		[Fact]
		public void RequestTraceReportsStartReceiveAndEnd()
		{
			var states = new List<string>();
			_client.RequestTrace += (s, e) => states.Add(e.State + (e.Response == null ? "" : " " + e.Response.ResponseUri.AbsolutePath));
			_client.Text(_server.Url("/text"));
			// A synchronous call raises Start, then Receive with the response, then End, in that
			// order.
			Assert.Equal(new[] { "Start", "Receive /text", "End" }, states);
		}

		[Fact]
		public void MaxExecutionQueuesTheTasks()
		{
			// With one execution slot, the five tasks queue up. Requests counts all five at once,
			// the server never sees two at the same time, and they finish in the order they were
			// queued.
			_client.MaxExecution = 1;
			var done = new CountdownEvent(5);
			var order = new List<int>();
			var queued = new List<int>();
			_client.HttpDownloadTextCompleted += (s, e) => { lock (order) order.Add(e.Response.TaskId); done.Signal(); };
			for (int i = 0; i < 5; i++)
				queued.Add(_client.TextAsync(_server.Url("/text")));
			Assert.Equal(5, _client.Requests);
			Assert.True(done.Wait(10000));
			Assert.Equal(1, _server.MaxRunning);
			Assert.Equal(queued, order);
		}
	}
}
