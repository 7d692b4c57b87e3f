using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using NicoServer;
using WebServiceClient.Net;
using WebServiceClient.NicoVideo;
using Xunit;

namespace Tests
{
	/// <summary>
	/// INicoApiClient の呼び出しを、NicoApiClient からスタンドインに対して 1 つずつ確かめます。
	/// </summary>
	[Collection("NicoServer")]
	public class NicoApiClientCallsTests : IDisposable
	{
		private readonly SiteData _data;
		/// <summary>
		/// Each test builds its own client and disposes it, so logins and handlers never carry
		/// over.
		/// </summary>
		private readonly NicoApiClient _nicoApi = NicoServerFixture.NewClient();

		/// <summary>
		/// Tests in the "NicoServer" collection share one fixture and never run in parallel.
		/// </summary>
		public NicoApiClientCallsTests(NicoServerFixture site)
		{
			_data = new SiteData(site.DataFolder);
		}

		public void Dispose()
		{
			_nicoApi.Dispose();
		}

		/// <summary> 非同期の呼び出しの完了イベントを待ちます。 </summary>
		private static T Wait<T>(Action<Action<T>> start) where T : class
		{
			// The caller subscribes before starting the call, so a fast completion is not missed.
			// The 20 second limit fails the test instead of hanging it.
			T result = null;
			var done = new ManualResetEvent(false);
			start(value => { result = value; done.Set(); });
			Assert.True(done.WaitOne(20000), "timed out");
			return result;
		}

		private void Login(string mail, string password)
		{
			Assert.True(_nicoApi.Login(mail, password, null));
		}

		[Fact]
		public void LoginStateAndReloginAfterTheSessionIsLost()
		{
			Login("normal@example.jp", "normal-pass");
			Assert.True(_nicoApi.LoginState(null));

			// A new cookie container drops the session, so LoginState reports false and clears
			// LoggedIn.
			_nicoApi.Http.CookieContainer = new CookieContainer();
			Assert.False(_nicoApi.LoginState(null));
			Assert.False(_nicoApi.LoggedIn);

			// Relogin succeeds without being given the credentials again, and comes back as the
			// same user.
			Assert.True(_nicoApi.Relogin(null));
			Assert.Equal("1000002", _nicoApi.UserId);

			_nicoApi.Http.CookieContainer = new CookieContainer();
			var login = Wait<LoginCompletedEventArgs>(done =>
			{
				_nicoApi.LoginCompleted += (s, e) => done(e);
				_nicoApi.ReloginAsync(null);
			});
			Assert.True(login.Contents.LoggedIn);
			Assert.True(_nicoApi.LoggedIn);
		}

		[Fact]
		public void ThumbnailInfoReadsTheVideo()
		{
			Video sm12 = _data.FindVideo("sm12");
			var info = _nicoApi.ThumbnailInfo(_nicoApi.Locale, "sm12", null);
			Assert.Equal(sm12.Title, info.Contents.Title);
			Assert.Equal(TimeSpan.FromSeconds(sm12.Length), info.Contents.Length);

			var async = Wait<ThumbnailInfoCompletedEventArgs>(done =>
			{
				_nicoApi.ThumbnailInfoCompleted += (s, e) => done(e);
				_nicoApi.ThumbnailInfoAsync(_nicoApi.Locale, "sm11", null);
			});
			// A deleted video comes back as an error code in the contents, not as an Error.
			Assert.Equal("DELETED", async.Contents.ErrorCode);
		}

		[Fact]
		public void ThumbnailHtmlReadsTheThumbnail()
		{
			Video sm9 = _data.FindVideo("sm9");
			var html = _nicoApi.ThumbnailHtml(_nicoApi.Locale, "sm9", null);
			Assert.Null(html.Error);
			ThumbnailHtmlContents thumb = html.Contents;
			Assert.Equal(sm9.Title, thumb.Title);
			Assert.Equal(sm9.Description, thumb.Description);
			Assert.Equal(sm9.Length, thumb.Length);
			// Posted carries an offset, while the client gives local time.
			Assert.Equal(sm9.Posted.LocalDateTime, thumb.FirstRetrieve);
			Assert.Equal(sm9.ViewCounter, thumb.ViewCount);
			Assert.Equal(sm9.MylistCounter, thumb.MylistCount);
			// The comment count equals the number of the last chat.
			Assert.Equal(_data.GetChats(sm9.ThreadId, false).Last().No, thumb.CommentCount);
			Assert.EndsWith("/watch/sm9", thumb.WatchUrl);
			Assert.EndsWith("/thumbnails/sm9", thumb.ThumbnailUrl);

			var unknown = Wait<ThumbnailHtmlCompletedEventArgs>(done =>
			{
				_nicoApi.ThumbnailHtmlCompleted += (s, e) => done(e);
				_nicoApi.ThumbnailHtmlAsync(_nicoApi.Locale, "sm999", null);
			});
			// An unknown id fails as a WebException in the response, not as a thrown exception.
			Assert.IsType<WebException>(unknown.Response.Error);
		}

		[Fact]
		public void WatchInfoReadsTheWatchPage()
		{
			var watch = _nicoApi.WatchInfo(_nicoApi.Locale, "sm13", null);
			Assert.Equal(_data.FindVideo("sm13").Title, watch.Contents.Title);
			Assert.True(watch.Contents.IsCommunityVideo);
			Assert.Equal(_data.FindVideo("sm13").Posted.LocalDateTime, watch.Contents.FirstRetrieve);

			var async = Wait<WatchInfoCompletedEventArgs>(done =>
			{
				_nicoApi.WatchInfoCompleted += (s, e) => done(e);
				_nicoApi.WatchInfoAsync(_nicoApi.Locale, "sm12", null);
			});
			Assert.Equal(_data.FindVideo("sm12").ThreadId, async.Contents.ThreadId);
			Assert.False(async.Contents.IsCommunityVideo);
		}

		[Fact]
		public void VideoInfoNeedsALoginAndGivesTheEconomyFileToNormalMembers()
		{
			Assert.IsType<VideoInfoException>(_nicoApi.VideoInfo(_nicoApi.Locale, "sm10", null).Error);

			Login("normal@example.jp", "normal-pass");
			var normal = _nicoApi.VideoInfo(_nicoApi.Locale, "sm10", null);
			Assert.Equal(_data.FindVideo("sm10").NicosThreadId, normal.Contents.NicoScriptId);
			Assert.True(normal.Contents.IsEconomy);

			// Logging in again on the same client switches to the premium account.
			Login("premium@example.jp", "premium-pass");
			var premium = Wait<VideoInfoCompletedEventArgs>(done =>
			{
				_nicoApi.VideoInfoCompleted += (s, e) => done(e);
				_nicoApi.VideoInfoAsync(_nicoApi.Locale, "sm10", null);
			});
			Assert.False(premium.Contents.IsEconomy);
			Assert.True(premium.Contents.IsPremium);
		}

		[Fact]
		public void PostedCommentsComeBackWithTheThread()
		{
			Login("premium@example.jp", "premium-pass");
			// '<', '>' and '&' in the text must come back unchanged from the thread.
			var posted = _nicoApi.PostComment(_nicoApi.Locale, "sm12", 12340, false, "red", "投稿 <テスト> & 確認", null);
			Assert.Null(posted.Error);
			Assert.Equal(0, posted.Contents.Status);

			var anonymous = Wait<PostCommentCompletedEventArgs>(done =>
			{
				_nicoApi.PostCommentCompleted += (s, e) => done(e);
				_nicoApi.PostCommentAsync(_nicoApi.Locale, "sm12", 5000, true, "", "匿名で投稿", null);
			});
			Assert.Null(anonymous.Response.Error);
			// Each post reports the count after it, so the second post is one higher.
			Assert.Equal(posted.Contents.Comments + 1, anonymous.Contents.Comments);

			var thread = _nicoApi.GetComment(_nicoApi.Locale, "sm12", DateTime.MinValue, -10, NicoThreadType.Comment, null).Contents.Thread.CommentThread;
			// Comments are indexed by comment number.
			NicoCommentEntry first = thread.Comments[posted.Contents.Comments];
			Assert.Equal("投稿 <テスト> & 確認", first.Comment);
			Assert.Equal("red", first.Command);
			Assert.Equal(12340, first.Position);
			Assert.True(first.IsPremium);
			NicoCommentEntry last = thread.Comments.LastComment;
			Assert.Equal(anonymous.Contents.Comments, last.No);
			Assert.Equal("匿名で投稿", last.Comment);
			Assert.True(last.Anonymous);
		}

		[Fact]
		public void PostingNeedsALogin()
		{
			var response = _nicoApi.PostComment(_nicoApi.Locale, "sm12", 1000, false, "", "ログインしていない", null);
			Assert.IsType<PostCommentException>(response.Error);
			// Without a login, the post fails at the VideoInfo step, which shows as the inner
			// exception.
			Assert.IsType<VideoInfoException>(response.Error.InnerException);
		}

		[Fact]
		public void CommunityVideosRefuseAnonymousPosts()
		{
			Login("normal@example.jp", "normal-pass");
			// A community video refuses the anonymous post, while the named post below still goes
			// through.
			var anonymous = _nicoApi.PostComment(_nicoApi.Locale, "sm13", 1000, true, "", "匿名", null);
			Assert.IsType<PostCommentException>(anonymous.Error);
			Assert.IsType<AnonymousPostException>(anonymous.Error.InnerException);

			var named = _nicoApi.PostComment(_nicoApi.Locale, "sm13", 2000, false, "", "名前つき", null);
			Assert.Null(named.Error);
			Assert.True(named.Contents.IsCommunity);
			var thread = _nicoApi.GetComment(_nicoApi.Locale, "sm13", DateTime.MinValue, -10, NicoThreadType.Comment, null).Contents.Thread.CommentThread;
			Assert.Equal("名前つき", thread.Comments[named.Contents.Comments].Comment);
		}

		[Fact]
		public void GetRelationPagesTheVideosSharingTags()
		{
			var first = _nicoApi.GetRelation(_nicoApi.Locale, "sm9", NicoRelationSort.Relation, NicoRelationOrder.Desc, 1, null);
			Assert.Null(first.Error);
			// Total counts all 4 related videos. Page 1 holds 3 of them, and page 2 holds the
			// rest.
			Assert.Equal(4, first.Contents.Total);
			Assert.Equal(new[] { "sm14", "sm13", "sm15" }, Enumerable.Range(0, first.Contents.Relations.Count).Select(i => first.Contents.Relations[i].VideoId));
			Assert.Equal(_data.FindVideo("sm14").Title, first.Contents.Relations["sm14"].Title);
			Assert.Equal("sm16", _nicoApi.GetRelation(_nicoApi.Locale, "sm9", NicoRelationSort.Relation, NicoRelationOrder.Desc, 2, null).Contents.Relations[0].VideoId);

			var byViews = Wait<GetRelationCompletedEventArgs>(done =>
			{
				_nicoApi.GetRelationCompleted += (s, e) => done(e);
				_nicoApi.GetRelationAsync(_nicoApi.Locale, "sm9", NicoRelationSort.Views, NicoRelationOrder.Asc, 1, null);
			});
			Assert.Equal(new[] { 1200, 9100, 43000 }, Enumerable.Range(0, byViews.Contents.Relations.Count).Select(i => byViews.Contents.Relations[i].View));
		}

		[Fact]
		public void GetSponsorListsTheLargestFirst()
		{
			// A count of 2 limits the response, while AvailableCount still reports all 4. A count
			// of 0 returns them all.
			var sponsors = _nicoApi.GetSponsor(_nicoApi.Locale, "sm9", 2, null);
			Assert.Null(sponsors.Error);
			Assert.Equal(2, sponsors.Contents.ResponseCount);
			Assert.Equal(4, sponsors.Contents.AvailableCount);
			Assert.Equal("陰陽師ファンクラブ", sponsors.Contents.Sponsors[0].Name);
			Assert.Equal(30000, sponsors.Contents.Sponsors[0].Point);
			Assert.Equal(_data.Sponsors.First(x => x.Contact == "プレミア太郎").Timestamp.LocalDateTime, sponsors.Contents.Sponsors[1].Timestamp);

			var all = Wait<GetSponsorCompletedEventArgs>(done =>
			{
				_nicoApi.GetSponsorCompleted += (s, e) => done(e);
				_nicoApi.GetSponsorAsync(_nicoApi.Locale, "sm9", 0, null);
			});
			Assert.Equal(4, all.Contents.Sponsors.Count);
			Assert.IsType<GetSponsorException>(_nicoApi.GetSponsor(_nicoApi.Locale, "sm999", 5, null).Error);
		}

		[Fact]
		public void VideoSearchPagesTheHitsWithTheirImages()
		{
			int progress = 0;
			// The progress event fires once per page, with CurrentPage counting up from 1.
			_nicoApi.VideoSearchProgress += (s, e) => Assert.Equal(++progress, e.Contents.CurrentPage);
			var search = _nicoApi.VideoSearch(_nicoApi.Locale, "陰陽師", NicoVideoSearchTarget.Keyword, NicoVideoSearchSort.View, NicoVideoSearchOrder.Desc, 1, 5, true, null);
			Assert.Null(search.Error);
			NicoThumbnails found = search.Contents.Thumbnails;
			Assert.Equal(new[] { "sm9", "sm14", "sm15", "sm16", "sm13" }, Enumerable.Range(0, found.Count).Select(i => found[i].VideoId));
			Assert.Equal(2, progress);
			Assert.Equal(_data.FindVideo("sm15").Length, found["sm15"].Length);
			Assert.StartsWith("<thumb>", found["sm15"].RawData);
			object image = found["sm13"].Image;
			// The image is read through reflection, so the test needs no reference to its type.
			Assert.Equal(130, (int)image.GetType().GetProperty("Width").GetValue(image));

			var tagged = Wait<VideoSearchCompletedEventArgs>(done =>
			{
				_nicoApi.VideoSearchCompleted += (s, e) => done(e);
				_nicoApi.VideoSearchAsync(_nicoApi.Locale, "TEST", NicoVideoSearchTarget.Tag, NicoVideoSearchSort.FirstRetrieve, NicoVideoSearchOrder.Asc, 1, 3, false, null);
			});
			Assert.Equal(new[] { "sm10", "sm12", "sm13" }, Enumerable.Range(0, tagged.Contents.Thumbnails.Count).Select(i => tagged.Contents.Thumbnails[i].VideoId));
			// With the image flag false, no image is fetched and Image stays null.
			Assert.Null(tagged.Contents.Thumbnails[0].Image);
		}

		[Fact]
		public void TagSearchPagesTheTagsContainingTheKeyword()
		{
			int progress = 0;
			_nicoApi.TagSearchProgress += (s, e) => progress++;
			var tags = _nicoApi.TagSearch(_nicoApi.Locale, "陰陽師", 1, 5, null);
			Assert.Null(tags.Error);
			Assert.Equal(5, tags.Contents.Tags.Count);
			Assert.Equal(2, progress);
			Assert.Equal("陰陽師", tags.Contents.Tags[0].Name);
			// UseFrequency counts only undeleted videos that carry the tag.
			Assert.Equal(_data.Videos.Values.Count(v => v.Deleted == 0 && v.Tags.Any(t => t.Key == "陰陽師")), tags.Contents.Tags[0].UseFrequency);
			Assert.True(tags.Contents.Tags.ContainsKey("陰陽師弾いてみた"));

			var async = Wait<TagSearchCompletedEventArgs>(done =>
			{
				_nicoApi.TagSearchCompleted += (s, e) => done(e);
				_nicoApi.TagSearchAsync(_nicoApi.Locale, "test", 1, 1, null);
			});
			Assert.Equal("test", async.Contents.Tags[0].Name);
			Assert.Equal(3, async.Contents.Tags[0].UseFrequency);
		}

		[Fact]
		public void SearchesWithNoHitsEndEmpty()
		{
			var videos = _nicoApi.VideoSearch(_nicoApi.Locale, "どこにもない言葉", NicoVideoSearchTarget.Keyword, NicoVideoSearchSort.FirstRetrieve, NicoVideoSearchOrder.Desc, 1, 3, false, null);
			Assert.Null(videos.Error);
			Assert.Equal(0, videos.Contents.Thumbnails.Count);
			var tags = _nicoApi.TagSearch(_nicoApi.Locale, "どこにもない言葉", 1, 3, null);
			Assert.Null(tags.Error);
			Assert.Equal(0, tags.Contents.Tags.Count);
		}

		[Fact]
		public void WaitTimesSpaceTheRequestsAndCancelStopsTheWait()
		{
			// One task at a time overall, two for video search.
			_nicoApi.SetTaskExecutionAll(1);
			_nicoApi.SetTaskExecution(NicoRequestType.VideoSearch, 2);

			// タスクの待ち時間: 最初のページの前と 2 ページ目の前
			_nicoApi.SetTaskWaitTime(NicoRequestType.VideoSearch, 700);
			var watch = Stopwatch.StartNew();
			Assert.Equal(5, _nicoApi.VideoSearch(_nicoApi.Locale, "陰陽師", NicoVideoSearchTarget.Keyword, NicoVideoSearchSort.View, NicoVideoSearchOrder.Desc, 1, 2, false, null).Contents.Thumbnails.Count);
			// Two 700 ms waits make 1400 ms. The 1300 ms bound leaves room for timer resolution.
			Assert.True(watch.ElapsedMilliseconds >= 1300, watch.ElapsedMilliseconds.ToString());

			// 要求の待ち時間: タスクの中の要求 (サムネイル画像 3 枚) の前
			_nicoApi.SetTaskWaitTime(NicoRequestType.VideoSearch, 0);
			_nicoApi.SetRequestWaitTime(NicoRequestType.VideoSearch, 500);
			watch.Restart();
			Assert.NotNull(_nicoApi.VideoSearch(_nicoApi.Locale, "陰陽師", NicoVideoSearchTarget.Keyword, NicoVideoSearchSort.View, NicoVideoSearchOrder.Desc, 1, 1, true, null).Contents.Thumbnails[2].Image);
			Assert.True(watch.ElapsedMilliseconds >= 1000, watch.ElapsedMilliseconds.ToString());

			// 30 秒の待ち時間を Cancel と CancelType で打ち切ります
			_nicoApi.SetTaskWaitTimeAll(30000);
			watch.Restart();
			var cancelled = Wait<VideoSearchCompletedEventArgs>(done =>
			{
				_nicoApi.VideoSearchCompleted += (s, e) => done(e);
				// Cancel returns true for a task still in its 30 second wait. The completion event
				// is still raised, marked cancelled and empty.
				Assert.True(_nicoApi.Cancel(_nicoApi.VideoSearchAsync(_nicoApi.Locale, "陰陽師", NicoVideoSearchTarget.Keyword, NicoVideoSearchSort.View, NicoVideoSearchOrder.Desc, 1, 2, false, null)));
			});
			Assert.True(cancelled.Response.Cancelled);
			Assert.Equal(0, cancelled.Contents.Thumbnails.Count);
			var tagSearch = Wait<TagSearchCompletedEventArgs>(done =>
			{
				_nicoApi.TagSearchCompleted += (s, e) => done(e);
				_nicoApi.TagSearchAsync(_nicoApi.Locale, "陰陽師", 1, 2, null);
				// Called right after the start, while the wait is running. It cancels every task
				// of that type.
				Assert.True(_nicoApi.CancelType((int)NicoRequestType.TagSearch));
			});
			Assert.True(tagSearch.Response.Cancelled);
			Assert.Equal(0, tagSearch.Contents.Tags.Count);
			// Both cancellations end long before the 30 second wait would.
			Assert.True(watch.ElapsedMilliseconds < 10000);
		}

		[Fact]
		public void ComCallersGetTheClientThroughTheFactory()
		{
			INicoApiClient api = (INicoApiClient)new NicoApiClientFactory().Create();
			// The factory hands out the single shared Instance.
			Assert.Same(NicoApiClient.Instance, api);
			Assert.Equal(typeof(INicoApiClient), typeof(NicoApiClient).GetCustomAttribute<ComDefaultInterfaceAttribute>().Value);
			Assert.Equal(typeof(INicoApiClientEvent).FullName, typeof(NicoApiClient).GetCustomAttribute<ComSourceInterfacesAttribute>().Value);
			// Each event method of the event interface taking a NicoHttpRequest first must have a
			// matching event of the same name on the class.
			foreach (MethodInfo method in typeof(INicoApiClientEvent).GetMethods().Where(m => m.GetParameters()[0].ParameterType == typeof(NicoHttpRequest)))
				Assert.True(typeof(NicoApiClient).GetEvent(method.Name) != null, method.Name);

			Assert.True(api.Login("test@example.com", "test1234", null));
			Assert.Equal("1000003", api.UserId);
			Assert.Equal(_data.FindVideo("sm16").Title, api.ThumbnailInfo(api.Locale, "sm16", null).Contents.Title);
		}
	}
}
