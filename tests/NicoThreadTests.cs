using System;
using System.IO;
using System.Linq;
using System.Text;
using WebServiceClient;
using WebServiceClient.Collections;
using WebServiceClient.NicoVideo;
using Xunit;

namespace Tests
{
	public class NicoThreadTests
	{
		/// <summary>
		/// The XML comment carries the video id, which loaded.VideoId must return after a save and
		/// load.
		/// </summary>
		const string Header = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!-- BoonSutazioData=sm9 -->\n";
		const string ViewerThread = "<thread resultcode=\"0\" thread=\"1173108780\" last_res=\"3\" ticket=\"0x1a2b\" revision=\"1\" server_time=\"1260000000\"/>";
		const string ForkThread = "<thread resultcode=\"0\" thread=\"1173108780\" last_res=\"1\" ticket=\"0xf\" revision=\"1\" server_time=\"1260000000\" fork=\"1\"/>";
		const string ViewCounter = "<view_counter video=\"1234\" id=\"sm9\" mylist=\"56\"/>";

		static string Chat(int no, long date, string text, bool fork = false)
		{
			// vpos is no × 100 and user_id is "u" plus no, e.g. no 3 gives vpos 300 and user "u3".
			return string.Format("<chat thread=\"1173108780\" no=\"{0}\" vpos=\"{1}\" date=\"{2}\" mail=\"184 shita\" user_id=\"u{0}\" premium=\"1\" anonymity=\"1\"{3}>{4}</chat>",
				no, no * 100, date, fork ? " fork=\"1\"" : "", text);
		}

		static NicoThread Parse(params string[] elements)
		{
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><packet>" + string.Concat(elements) + "</packet>";
			// UTF-8 without a BOM matches the declaration at the start of the string.
			using (var ms = new MemoryStream(new UTF8Encoding(false).GetBytes(xml)))
				return new NicoThread(ms, "1173108780", "", "");
		}

		static string Dump(NicoThreadEntry entry)
		{
			return string.Concat(entry.Comments.Values.Select(c => c.GetXmlString()));
		}

		static int ByNo(IKeyValuePair<int, NicoCommentEntry> x, IKeyValuePair<int, NicoCommentEntry> y)
		{
			return x.Value.No - y.Value.No;
		}

		[Fact]
		public void ParseSplitsViewerAndForkThreadsAndCounts()
		{
			// Comment no 1 appears in both the viewer and the fork thread. Numbers are per thread,
			// so the result is 2 viewer comments and 1 fork comment.
			NicoThread thread = Parse(ViewerThread, ViewCounter, ForkThread,
				Chat(2, 1173110002, "二"), Chat(1, 1173110001, "wwww"), Chat(1, 1173000001, "うぽつ", true));

			Assert.Equal(2, thread.CommentCount);
			Assert.Equal(1, thread.ForkCount);
			Assert.Equal(0, thread.OptionalCount);
			Assert.Equal(0, thread.NicoScriptCount);
			Assert.Equal("sm9", thread.VideoId);
			Assert.Equal(1234, thread.ViewCount);
			Assert.Equal("0x1a2b", thread.CommentThread.Ticket);
			Assert.Equal("0xf", thread.ForkThread.Ticket);
			Assert.Equal(TimeHelper.UnixtimeToLocaltime(1260000000), thread.CommentThread.ServerTime);
			Assert.Equal(2, thread.CommentThread.Comments.MaxNo);
			Assert.True(thread.ForkThread.Comments[1].IsFork);
			Assert.Equal("うぽつ", thread.ForkThread.Comments[1].Comment);
		}

		[Fact]
		public void MergeAddsOnlyMissingCommentsAndReturnsTheirNumber()
		{
			NicoThread fresh = Parse(ViewerThread, ViewCounter, Chat(2, 1173110002, "二"), Chat(3, 1173110003, "三"));
			NicoThread older = Parse(ViewerThread, ViewCounter, Chat(1, 1173110001, "一"), Chat(2, 1173110002, "二"));

			// Merge returns how many comments it added. Here only no 1 is new, and merging again
			// adds nothing.
			Assert.Equal(1, fresh.Merge(older));
			Assert.Equal(3, fresh.CommentCount);
			Assert.Equal(0, fresh.Merge(older));
			Assert.Equal(3, fresh.CommentCount);

			// 空のスレッドへの自動の結合は、結合データの動画に合わせます
			var empty = new NicoThreadEntry(NicoThreadType.Comment);
			// An empty entry takes its video id from the data merged into it.
			Assert.Equal(2, empty.Merge(older.CommentThread));
			Assert.Equal("sm9", empty.VideoId);
			Assert.Equal(new[] { 1, 2 }, empty.Comments.Values.Select(c => c.No).OrderBy(n => n).ToArray());
		}

		[Fact]
		public void SavedFileLoadsBackWithTheSameSortedComments()
		{
			NicoThread thread = Parse(ViewerThread, ViewCounter, ForkThread,
				Chat(3, 1173110003, "三 &amp; &lt;b&gt; &quot;引用&quot;"), Chat(1, 1173110001, "  "), Chat(2, 1173110002, "二"),
				Chat(1, 1173000001, "うぽつ", true));
			// Sorting before the save makes the saved file, and the loaded thread, hold comments
			// in number order 1, 2, 3.
			thread.SortComment(ByNo);
			thread.SortButton(delegate(IKeyValuePair<int, NicoButtonEntry> x, IKeyValuePair<int, NicoButtonEntry> y) { return x.Value.No - y.Value.No; });
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".xml");
			try
			{
				thread.SaveThreadXml(NicoThreadType.All, path, new UTF8Encoding(false), Header, "");
				NicoThread loaded = new NicoThread(path);

				Assert.Equal(new[] { 1, 2, 3 }, loaded.CommentThread.Comments.Values.Select(c => c.No).ToArray());
				Assert.Equal(Dump(thread.CommentThread), Dump(loaded.CommentThread));
				Assert.Equal(Dump(thread.ForkThread), Dump(loaded.ForkThread));
				// Entities are decoded on load, and whitespace-only text survives unchanged.
				Assert.Equal("三 & <b> \"引用\"", loaded.CommentThread.Comments[3].Comment);
				Assert.Equal("  ", loaded.CommentThread.Comments[1].Comment);
				Assert.Equal("sm9", loaded.VideoId);

				NicoThread fresh = Parse(ViewerThread, ViewCounter, ForkThread, Chat(3, 1173110003, "三"), Chat(4, 1173110004, "四"),
					Chat(1, 1173000001, "うぽつ", true));
				fresh.Merge(loaded);
				// Merged comments are appended after the existing ones without re-sorting, so the
				// order is 3, 4 and then 1, 2.
				Assert.Equal(new[] { 3, 4, 1, 2 }, fresh.CommentThread.Comments.Values.Select(c => c.No).ToArray());
				// The fork comment no 1 already exists, so the fork count stays 1.
				Assert.Equal(1, fresh.ForkCount);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void GetFirstDateIsTheOldestViewerCommentOrMinValue()
		{
			NicoThread thread = Parse(ViewerThread, ViewCounter, ForkThread,
				Chat(2, 1173110002, "二"), Chat(1, 1173110001, "一"), Chat(1, 1173000001, "うぽつ", true));
			// The fork comment is older (1173000001) but does not count. The result is the oldest
			// viewer comment.
			Assert.Equal(TimeHelper.UnixtimeToLocaltime(1173110001), thread.GetFirstDate());

			// A thread without comments gives DateTime.MinValue.
			Assert.Equal(DateTime.MinValue, Parse(ViewerThread, ViewCounter).GetFirstDate());
		}
	}
}
