using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using WebServiceClient;
using WebServiceClient.Net;
using WebServiceClient.NicoVideo;
using Xunit;

namespace Tests
{
	/// <summary>
	/// frmTest の仕事を、frmTest と同じ呼び出しで NicoApiClient からスタンドインに対して行います。
	/// </summary>
	[Collection("NicoServer")]
	public class NicoApiClientTests : IDisposable
	{
		private readonly NicoServerFixture _site;
		/// <summary>
		/// NewClient disposes the shared client and hands back one that is not logged in and has
		/// zero waits, so no login or queued task carries over from another test.
		/// </summary>
		private readonly NicoApiClient _nicoApi = NicoServerFixture.NewClient();
		/// <summary>
		/// Each test instance gets its own folder, and Dispose deletes it with everything that was
		/// downloaded into it.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public NicoApiClientTests(NicoServerFixture site)
		{
			_site = site;
			Directory.CreateDirectory(_folder);
		}

		public void Dispose()
		{
			_nicoApi.Dispose();
			Directory.Delete(_folder, true);
		}

		/// <summary> 非同期の呼び出しの完了イベントを待ちます。 </summary>
		private static T Wait<T>(Action<Action<T>> start) where T : class
		{
			T result = null;
			var done = new ManualResetEvent(false);
			// The result is stored before the event is set, so the waiting thread reads the value
			// only after the callback has run.
			start(value => { result = value; done.Set(); });
			// A callback that never comes fails the test after 20 seconds instead of hanging the
			// run.
			Assert.True(done.WaitOne(20000), "timed out");
			return result;
		}

		private void Login(string mail, string password)
		{
			Assert.True(_nicoApi.Login(mail, password, null));
		}

		private string VideoFile(string name)
		{
			return Path.Combine(_site.DataFolder, "videos", name);
		}

		[Fact]
		public void LoginStateReadsTheBrowsersLogin()
		{
			string cookieFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "browser-cookies.txt");
			// Removes a cookie file left by an earlier run, so the first check sees no browser
			// login.
			File.Delete(cookieFile);
			// An AutoResetEvent resets itself after each successful wait, so this one event serves
			// both LoginStateAsync calls.
			var completed = new AutoResetEvent(false);
			LoginStateCompletedEventArgs state = null;
			_nicoApi.LoginStateCompleted += (s, e) => { state = e; completed.Set(); };
			_nicoApi.LoginStateAsync(null);
			Assert.True(completed.WaitOne(20000));
			Assert.False(state.Contents.LoggedIn);

			// ブラウザでログインした状態 (curl -c で作ったクッキー ファイル)
			var browser = new CookieContainer();
			var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + NicoServerFixture.Port + "/secure/login?site=niconico");
			request.Method = "POST";
			request.CookieContainer = browser;
			request.ContentType = "application/x-www-form-urlencoded";
			byte[] body = Encoding.ASCII.GetBytes("mail_tel=normal%40example.jp&password=normal-pass");
			request.GetRequestStream().Write(body, 0, body.Length);
			request.GetResponse().Close();
			Cookie session = browser.GetCookies(new Uri("http://127.0.0.1:" + NicoServerFixture.Port + "/"))["user_session"];
			// This is one tab-separated Netscape cookie line: domain, subdomain flag, path, secure
			// flag, expiry (0 for a session cookie), name and value.
			File.WriteAllText(cookieFile, "# Netscape HTTP Cookie File\n127.0.0.1\tFALSE\t/\tFALSE\t0\tuser_session\t" + session.Value + "\n");

			_nicoApi.LoginStateAsync(null);
			Assert.True(completed.WaitOne(20000));
			// The file is deleted before the asserts, so a failed assert cannot leave a browser
			// login behind for later tests.
			File.Delete(cookieFile);
			Assert.True(state.Contents.LoggedIn, "browser login");
			Assert.True(_nicoApi.LoggedIn, "client login");
			Assert.Equal("1000002", _nicoApi.UserId);
		}

		[Fact]
		public void LoginWithTheRightAndTheWrongPassword()
		{
			var completed = new AutoResetEvent(false);
			LoginCompletedEventArgs login = null;
			_nicoApi.LoginCompleted += (s, e) => { login = e; completed.Set(); };
			// A wrong password must end in a completed event that reports no login, not in an
			// exception.
			_nicoApi.LoginAsync("premium@example.jp", "wrong", null);
			Assert.True(completed.WaitOne(20000));
			Assert.False(login.Contents.LoggedIn);
			Assert.False(_nicoApi.LoggedIn);

			Assert.True(_nicoApi.Login("premium@example.jp", "premium-pass", null));
			Assert.True(_nicoApi.LoggedIn);
			Assert.Equal("1000001", _nicoApi.UserId);
		}

		[Fact]
		public void DownloadVideoSavesTheFileAndItsComments()
		{
			Login("premium@example.jp", "premium-pass");
			string title = null;
			long progress = 0;
			_nicoApi.DownloadVideoBegin += (s, e) => title = e.Contents.VideoInfo.Title;
			_nicoApi.DownloadVideoProgress += (s, e) => progress = e.Contents.DownloadedSize;
			// With the placeholders filled in, this gives the path checked below, e.g.
			// "<title>(sm9).mp4" in the test folder.
			string format = _folder + Path.DirectorySeparatorChar + "<TITLE>(<ID>).<EXT>";
			var video = Wait<DownloadVideoCompletedEventArgs>(done =>
			{
				_nicoApi.DownloadVideoCompleted += (s, e) => { Assert.Null(s.Error); done(e); };
				_nicoApi.DownloadVideoAsync(_nicoApi.Locale, "sm9", format, NicoThreadType.Default, true, true, null);
			});
			Assert.Equal("新・豪血寺一族 -煩悩解放 - レッツゴー！陰陽師", title);
			string path = Path.Combine(_folder, "新・豪血寺一族 -煩悩解放 - レッツゴー！陰陽師(sm9).mp4");
			Assert.Equal(path, video.Contents.FullPath);
			Assert.Equal(File.ReadAllBytes(VideoFile("sm9.mp4")), WebClientTests.ReadAll(path));
			// The last progress report equals the file length, so DownloadedSize is the running
			// total and not the size of one chunk.
			Assert.Equal(new FileInfo(path).Length, progress);

			var comments = Wait<GetCommentCompletedEventArgs>(done =>
			{
				_nicoApi.GetCommentCompleted += (s, e) => { Assert.Null(s.Error); done(e); };
				_nicoApi.GetCommentAsync(_nicoApi.Locale, "sm9", DateTime.MinValue, -1000, NicoThreadType.Default, null);
			});
			NicoThread thread = comments.Contents.Thread;
			Assert.Equal(420, thread.CommentCount);
			Assert.Equal(10, thread.ForkCount);
			Assert.Equal("sm9", comments.Contents.VideoId);
		}

		[Fact]
		public void DownloadVideoResumesThePartialFile()
		{
			Login("premium@example.jp", "premium-pass");
			byte[] data = File.ReadAllBytes(VideoFile("sm12.mp4"));
			string format = _folder + Path.DirectorySeparatorChar + "<TITLE>(<ID>).<EXT>";
			var info = _nicoApi.AllVideoInfo(_nicoApi.Locale, "sm12", null).Contents;
			// The partial download sits under the temporary name, with ".tmp" in place of the
			// extension. Its first 5000 bytes stand for an interrupted transfer.
			string temp = NicoFileInfo.GetTemporaryFileName(format, "sm12", info.Title);
			File.WriteAllBytes(temp, data.Take(5000).ToArray());
			long firstProgress = -1;
			_nicoApi.DownloadVideoProgress += (s, e) => { if (firstProgress < 0) firstProgress = e.Contents.DownloadedSize; };
			var response = _nicoApi.DownloadVideo(_nicoApi.Locale, "sm12", format, NicoThreadType.None, true, false, null);
			Assert.Null(response.Error);
			// The first report must already include the 5000 bytes on disk and add at most one
			// 8192-byte read (limit 13192). A restart from zero would fail this.
			Assert.True(firstProgress > 5000 && firstProgress <= 5000 + 8192);
			Assert.Equal(data, WebClientTests.ReadAll(response.Contents.FullPath));
		}

		[Fact]
		public void CommentsAsOfADateAndTheOlderOnes()
		{
			Login("premium@example.jp", "premium-pass");
			var info = Wait<AllVideoInfoCompletedEventArgs>(done =>
			{
				_nicoApi.AllVideoInfoCompleted += (s, e) => { Assert.Null(s.Error); done(e); };
				_nicoApi.AllVideoInfoAsync(_nicoApi.Locale, "sm9", null);
			});
			Assert.Equal("mp4", info.Contents.Type);
			DateTime when = TimeHelper.UnixtimeToLocaltime(1180000000);
			var asOf = _nicoApi.GetComment(_nicoApi.Locale, "sm9", when, -50, NicoThreadType.Default, null);
			Assert.Null(asOf.Error);
			NicoThreadEntry entry = asOf.Contents.Thread.CommentThread;
			Assert.Equal(76, entry.Comments.MaxNo);
			// A fetch as of a date must not return comments posted after that date.
			Assert.True(entry.Comments.LastComment.Date <= when);

			// コメ追加 DL: 保存済みで最も古いコメントより前のコメント
			DateTime oldest = asOf.Contents.Thread.GetFirstDate();
			var older = _nicoApi.GetComment(_nicoApi.Locale, "sm9", oldest, -50, NicoThreadType.Default, null);
			// MaxNo < MinNo + 1 means the older fetch may overlap the saved comments by the
			// boundary comment at most.
			Assert.True(older.Contents.Thread.CommentThread.Comments.MaxNo < entry.Comments.MinNo + 1);
			NicoThread merged = asOf.Contents.Thread;
			merged.Merge(older.Contents.Thread);
			// Merging the older fetch must grow the thread past the 50 comments of one fetch.
			Assert.True(merged.CommentCount > 50);

			// ニコスクリプトのスレッドだけ
			var script = _nicoApi.GetComment(_nicoApi.Locale, "sm10", DateTime.MinValue, -1000, NicoThreadType.NicoScript, null);
			Assert.Null(script.Error);
			Assert.True(script.Contents.Thread.NicoScriptCount > 0);
		}

		[Fact]
		public void CancelAllStopsTheDownload()
		{
			Login("premium@example.jp", "premium-pass");
			// The download is cancelled at its first progress report, so it is still running when
			// the cancel arrives.
			_nicoApi.DownloadVideoProgress += (s, e) => _nicoApi.CancelAll();
			var done = Wait<AsyncHttpRequest>(callback =>
			{
				_nicoApi.DownloadVideoCompleted += (s, e) => callback(s);
				_nicoApi.DownloadVideoAsync(_nicoApi.Locale, "sm9", _folder + Path.DirectorySeparatorChar + "<TITLE>(<ID>).<EXT>", NicoThreadType.None, true, false, null);
			});
			Assert.True(done.Cancelled);
			// A cancelled download must not leave a finished .mp4 file under the final name.
			Assert.Empty(Directory.GetFiles(_folder, "*.mp4"));
		}

		[Fact]
		public void DeletedAndUnknownVideosEndInAnError()
		{
			Login("normal@example.jp", "normal-pass");
			var deleted = _nicoApi.DownloadVideo(_nicoApi.Locale, "sm11", _folder + Path.DirectorySeparatorChar + "<TITLE>(<ID>).<EXT>", NicoThreadType.None, true, false, null);
			// The cause sits in InnerException, and the outer exception names the operation that
			// failed.
			Assert.IsType<DownloadVideoException>(deleted.Error);
			Assert.IsType<DeletedVideoException>(deleted.Error.InnerException);
			Assert.Equal(NicoDeletedStatus.User, ((DeletedVideoException)deleted.Error.InnerException).Deleted);

			var unknown = _nicoApi.AllVideoInfo(_nicoApi.Locale, "sm999", null);
			Assert.IsType<AllVideoInfoException>(unknown.Error);
		}

		[Fact]
		public void LoginHeadersSetTheSession()
		{
			var headers = new WebHeaderCollection();
			var session = new NicoSessionInfo(new SessionInfo());
			// An authflag of "3" counts as a premium login. "0" logs out and clears the user id to
			// "".
			headers["x-niconico-authflag"] = "3";
			headers["x-niconico-id"] = "42";
			session.SetHttpHeader(headers);
			Assert.True(session.LoggedIn && session.IsPremiun);
			Assert.Equal("42", session.UserId);
			headers["x-niconico-authflag"] = "0";
			session.SetHttpHeader(headers);
			Assert.False(session.LoggedIn);
			Assert.Equal("", session.UserId);
		}
	}
}
