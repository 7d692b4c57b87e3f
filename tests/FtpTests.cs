using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WebServiceClient.Net;
using Xunit;

namespace Tests
{
	/// <summary>
	/// WebClientBase を継承するクライアント。FTP の呼び出しをテストに公開します。
	/// </summary>
	public class FtpTestClient : WebClientBase
	{
		public FtpTestClient(string serverName) : base(6) { SessionInfo.Ftp.ServerName = serverName; }
		public override int MaxExecutionLimit { get { return 8; } }
		public override int DefaultMaxRequest { get { return 4; } }
		public override int DefaultMaxTypeRequest { get { return 4; } }
		public override int DefaultTaskWaitTime { get { return 0; } }
		public override int DefaultRequestWaitTime { get { return 0; } }
		public override int DefaultInterval { get { return 0; } }

		public FtpListDirectoryResponse List(string remotePath, bool isDetails) { return FtpListDirectory(remotePath, isDetails, null); }
		public int ListAsync(string remotePath, bool isDetails) { return FtpListDirectoryAsync(remotePath, isDetails, null); }
		public FtpDownloadFileResponse Download(string localPath, string remotePath, long start, long length) { return FtpDownloadFile(localPath, remotePath, true, start, length, null); }
		public FtpUploadFileResponse Upload(string localPath, string remotePath, bool isCreateNew, long start) { return FtpUploadFile(localPath, remotePath, true, isCreateNew, start, -1, null); }
	}

	/// <summary>
	/// 127.0.0.1 の空きポートで、一時フォルダを匿名ユーザーのルートにした vsftpd を起動します。
	/// </summary>
	public sealed class LocalFtpServer : IDisposable
	{
		private readonly Process _process;
		/// <summary>
		/// Each instance gets its own folder, so servers in parallel test runs never share files.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));

		public LocalFtpServer()
		{
			const string vsftpd = "/usr/sbin/vsftpd";
			if (!File.Exists(vsftpd))
				throw new InvalidOperationException("vsftpd is not installed (apt-get install -y vsftpd)");
			Root = Path.Combine(_dir, "root");
			string empty = Path.Combine(_dir, "empty");
			Directory.CreateDirectory(Root);
			Directory.CreateDirectory(empty);
			// Port 0 lets the system pick a free port. The listener is stopped at once so the FTP
			// server can bind it. Another process may take the port in between.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			string config = Path.Combine(_dir, "vsftpd.conf");
			// Binds to loopback only, lets anonymous users read, write and create folders under
			// Root, and runs in the foreground as the current user, so the process can be watched
			// and killed.
			File.WriteAllText(config, string.Join("\n",
				"listen=YES", "listen_ipv6=NO", "listen_address=127.0.0.1", "listen_port=" + Port,
				"anonymous_enable=YES", "local_enable=NO", "no_anon_password=YES", "anon_root=" + Root,
				"write_enable=YES", "anon_upload_enable=YES", "anon_other_write_enable=YES", "anon_mkdir_write_enable=YES",
				"anon_umask=022", "allow_writeable_chroot=YES", "pasv_enable=YES", "pasv_address=127.0.0.1",
				"background=NO", "seccomp_sandbox=NO", "secure_chroot_dir=" + empty, "run_as_launching_user=YES",
				"xferlog_enable=NO", "idle_session_timeout=30", "data_connection_timeout=30") + "\n");
			_process = Process.Start(new ProcessStartInfo(vsftpd, config) { UseShellExecute = false, RedirectStandardError = true });
			// Polls every 50 ms until a TCP connect succeeds. Connect failures are swallowed only
			// for the first 10 seconds; after that the SocketException escapes. If the process
			// exits early, its error output is reported.
			for (var watch = Stopwatch.StartNew(); ; Thread.Sleep(50))
			{
				if (_process.HasExited)
					throw new InvalidOperationException("vsftpd exited: " + _process.StandardError.ReadToEnd());
				try
				{
					using (var client = new TcpClient())
					{
						client.Connect(IPAddress.Loopback, Port);
						break;
					}
				}
				catch (SocketException) when (watch.ElapsedMilliseconds < 10000) { }
			}
		}

		public int Port { get; }
		public string Root { get; }
		public string ServerName { get { return "127.0.0.1:" + Port; } }

		public void Dispose()
		{
			// The process can exit between HasExited and Kill, which then throws. The exception is
			// ignored so the folder is still deleted.
			try { if (!_process.HasExited) { _process.Kill(); _process.WaitForExit(5000); } }
			catch (InvalidOperationException) { }
			Directory.Delete(_dir, true);
		}
	}

	public class FtpTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor, so the server is listening before the
		/// client is given its name.
		/// </summary>
		private readonly LocalFtpServer _server = new LocalFtpServer();
		private readonly FtpTestClient _client;
		private readonly string _local = Path.Combine(Path.GetTempPath(), "ftplocal-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// 20000 bytes in a pattern that repeats every 251 bytes, so a shifted offset or a missing
		/// chunk breaks the comparison.
		/// </summary>
		private readonly byte[] _data = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7 % 251)).ToArray();

		public FtpTests()
		{
			_client = new FtpTestClient(_server.ServerName);
			Directory.CreateDirectory(_local);
		}

		public void Dispose()
		{
			// The client is disposed before the server it talks to is killed.
			_client.Dispose();
			_server.Dispose();
			Directory.Delete(_local, true);
		}

		/// <summary>
		/// Maps a name to the server's folder on disk. Tests create files there directly, then
		/// reach them over FTP.
		/// </summary>
		private string Remote(string name) { return Path.Combine(_server.Root, name); }
		private string Local(string name) { return Path.Combine(_local, name); }

		[Fact]
		public void ListDirectoryReturnsNamesAndDetails()
		{
			File.WriteAllText(Remote("a.txt"), "hello\n");
			File.SetLastWriteTimeUtc(Remote("a.txt"), new DateTime(2020, 3, 4, 5, 6, 0, DateTimeKind.Utc));
			File.WriteAllBytes(Remote("with space.bin"), _data);
			Directory.CreateDirectory(Remote("sub"));

			var details = _client.List("/", true);
			Assert.Null(details.Error);
			FtpListEntries entries = details.Contents.Entries;
			// The listing order is not relied on, so the names are sorted before comparing.
			Assert.Equal(new[] { "a.txt", "sub", "with space.bin" }, entries.Cast<KeyValuePair<string, FtpListEntry>>().Select(e => e.Key).OrderBy(n => n));
			Assert.Equal(6, entries["a.txt"].Size);
			// A file older than six months is listed with a year but no time, so only the date
			// survives.
			Assert.Equal(new DateTime(2020, 3, 4), entries["a.txt"].Timestamp);
			Assert.Matches("^-[-rwx]{9}$", entries["a.txt"].Attribute);
			Assert.True(entries["sub"].IsDirectory);
			Assert.Equal(_data.Length, entries["with space.bin"].Size);
			// A new file is listed with a time but no year, so only a window around now can be
			// checked.
			Assert.InRange(entries["with space.bin"].Timestamp, DateTime.UtcNow.AddMinutes(-10), DateTime.UtcNow.AddMinutes(10));
			// Contains takes the full remote path with its leading '/'.
			Assert.True(entries.Contains("/with space.bin"));

			// Many long names make the listing response much longer than the first one.
			for (int i = 0; i < 200; i++)
				File.WriteAllText(Path.Combine(Remote("sub"), "file-with-a-long-name-" + i + ".txt"), "");
			var many = _client.List("/sub", true);
			Assert.Null(many.Error);
			Assert.Equal(200, many.Contents.Entries.Count);
			Assert.True(many.Contents.Entries.Contains("/sub/file-with-a-long-name-199.txt"));

			var done = new ManualResetEvent(false);
			FtpListDirectoryCompletedEventArgs completed = null;
			// The handler stores the arguments before signalling, so they are set once WaitOne
			// returns.
			_client.FtpListDirectoryCompleted += (sender, e) => { completed = e; done.Set(); };
			int taskId = _client.ListAsync("/", false);
			Assert.True(done.WaitOne(10000));
			Assert.Equal(taskId, completed.Response.TaskId);
			Assert.Equal(new[] { "a.txt", "sub", "with space.bin" }, Enumerable.Range(0, completed.Contents.Entries.Count).Select(i => completed.Contents.Entries[i].Name).OrderBy(n => n));
			// Without details no size is known, and -1 is returned.
			Assert.Equal(-1, completed.Contents.Entries["a.txt"].Size);
		}

		[Fact]
		public void ParseDetailsHandlesLinksMissingGroupAndYearlessDates()
		{
			var now = new DateTime(2024, 1, 10, 12, 0, 0);
			// With "now" fixed, the "total" line and ".." are skipped, leaving 2 entries. "Dec 31"
			// falls after Jan 10, so it goes in the previous year. The line with no group column
			// still parses.
			var entries = FtpListParser.Parse("/d/", new[] {
				"total 8",
				"lrwxrwxrwx    1 0        0               5 Jan 09 23:59 link -> a.txt",
				"-rw-r--r--    1 ftp             123 Dec 31 08:30 last year.txt",
				"drwxr-xr-x    2 0        0            4096 Feb 29  2020 ..",
			}, true, now);
			Assert.Equal(2, entries.Count);
			Assert.Equal(new DateTime(2024, 1, 9, 23, 59, 0), entries["link"].Timestamp);
			Assert.Equal(123, entries["last year.txt"].Size);
			FtpListEntry entry;
			Assert.True(entries.TryGetValue("/d/last year.txt", out entry));
			Assert.Equal(new DateTime(2023, 12, 31, 8, 30, 0), entry.Timestamp);
		}

		[Fact]
		public void DownloadFileWholeAndFromOffset()
		{
			File.WriteAllBytes(Remote("data.bin"), _data);
			var events = new List<string>();
			long lastProgress = 0;
			_client.FtpDownloadFileBegin += (s, e) => events.Add("begin");
			_client.FtpDownloadFileProgress += (s, e) => lastProgress = e.Contents.Download;
			_client.FtpDownloadFileCompleted += (s, e) => events.Add("completed");

			// Start 0 with length -1 fetches the whole file. The events must fire once each, begin
			// before completed.
			var whole = _client.Download(Local("whole.bin"), "/data.bin", 0, -1);
			Assert.Null(whole.Error);
			Assert.Equal(_data, File.ReadAllBytes(Local("whole.bin")));
			Assert.Equal(new[] { "begin", "completed" }, events);
			Assert.Equal(_data.Length, lastProgress);

			File.WriteAllBytes(Local("part.bin"), _data.Take(7000).ToArray());
			// The local file already holds the first 7000 bytes. The download starts at offset
			// 7000 and adds only the rest.
			var resumed = _client.Download(Local("part.bin"), "/data.bin", 7000, -1);
			Assert.Null(resumed.Error);
			Assert.Equal(7000, resumed.Contents.Resume);
			Assert.Equal(_data, File.ReadAllBytes(Local("part.bin")));
		}

		[Fact]
		public void UploadFileNewAndAppended()
		{
			File.WriteAllBytes(Local("data.bin"), _data);
			long lastProgress = 0;
			_client.FtpUploadFileProgress += (s, e) => lastProgress = e.Contents.Upload;

			var created = _client.Upload(Local("data.bin"), "/new.bin", true, 0);
			Assert.Null(created.Error);
			Assert.Equal(_data, File.ReadAllBytes(Remote("new.bin")));
			Assert.Equal(_data.Length, lastProgress);

			File.WriteAllBytes(Remote("part.bin"), _data.Take(5000).ToArray());
			// With isCreateNew false and start 5000, the bytes after 5000 are appended to the 5000
			// already on the server.
			var appended = _client.Upload(Local("data.bin"), "/part.bin", false, 5000);
			Assert.Null(appended.Error);
			Assert.Equal(_data, File.ReadAllBytes(Remote("part.bin")));
			Assert.Equal(_data.Length, appended.Contents.Size);
		}

		[Fact]
		public void MissingRemoteFileSetsError()
		{
			// The two lengths fail along different paths, which shows in the inner exception
			// types.
			var listed = _client.Download(Local("a.bin"), "/missing.bin", 0, -1);
			Assert.IsType<FtpDownloadFileException>(listed.Error);
			Assert.IsType<FileNotFoundException>(listed.Error.InnerException);

			var retrieved = _client.Download(Local("b.bin"), "/missing.bin", 0, 10);
			Assert.IsType<FtpDownloadFileException>(retrieved.Error);
			Assert.Equal(FtpStatusCode.ActionNotTakenFileUnavailable, ((FtpWebResponse)((WebException)retrieved.Error.InnerException).Response).StatusCode);

			Assert.IsType<FtpListDirectoryException>(_client.List("/nowhere/", true).Error);
		}
	}
}
