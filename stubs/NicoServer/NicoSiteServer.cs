// Stand-in for the niconico site (ニコニコ動画) for local runs and tests: the HTTP server (login, pages, getflv, getthumbinfo, thumbnail HTML, keys, message server with posting, related videos, sponsors, video and tag search, video and thumbnail files).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace NicoServer
{
	/// <summary>
	/// niconico のスタンドイン。すべてのホスト (www, secure, ext, flapi, msg, smile) を 1 つのアドレスで受けます。
	/// 127.0.0.1 だけで待ち受けます。
	/// </summary>
	public class NicoSiteServer : IDisposable
	{
		const string Secret = "nico-stand-in";	// キー計算用
		const int MaxChats = 1000;	// 1 スレッドで返すコメントの上限
		const int VideosPerPage = 3;	// 動画検索と関連動画の 1 ページの件数
		const int TagsPerPage = 4;	// タグ検索の 1 ページの件数
		static readonly Encoding Utf8 = new UTF8Encoding(false);
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		readonly SiteData _data;
		readonly Dictionary<string, Account> _sessions = new Dictionary<string, Account>();	// user_session → 会員
		readonly object _syncPost = new object();
		HttpListener _listener;
		Thread _thread;

		public NicoSiteServer(string dataFolder)
		{
			_data = new SiteData(dataFolder);
		}

		public SiteData Data { get { return _data; } }

		/// <summary> 待ち受けているポート (Start のあと) </summary>
		public int Port { get; private set; }

		/// <summary> http://127.0.0.1:PORT/ </summary>
		public string BaseAddress { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary> 待ち受けを始めます。port が 0 なら空いているポートを選びます。 </summary>
		public void Start(int port)
		{
			if (_listener != null)
				throw new InvalidOperationException("already started");
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			_listener = new HttpListener();
			_listener.Prefixes.Add(BaseAddress);
			_listener.Start();
			_thread = new Thread(Loop) { IsBackground = true, Name = "NicoSiteServer" };
			_thread.Start();
		}

		public void Stop()
		{
			var listener = _listener;
			if (listener == null)
				return;
			_listener = null;
			try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
			_thread?.Join(2000);
		}

		public void Dispose()
		{
			Stop();
		}

		void Loop()
		{
			var listener = _listener;
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }	// Stop で終わり
				ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
			}
		}

		#region 振り分け

		void Handle(HttpListenerContext ctx)
		{
			try
			{
				var user = SessionUser(ctx.Request);
				ctx.Response.AddHeader("x-niconico-authflag", user == null ? "0" : user.IsPremium ? "3" : "1");
				if (user != null)
					ctx.Response.AddHeader("x-niconico-id", user.UserId);
				Route(ctx, user);
			}
			catch (Exception ex)
			{
				try { SendText(ctx, 500, "text/plain", ex.Message); } catch (Exception) { }
			}
			finally
			{
				try { ctx.Response.Close(); } catch (Exception) { }
			}
		}

		void Route(HttpListenerContext ctx, Account user)
		{
			string path = ctx.Request.Url.AbsolutePath;
			string method = ctx.Request.HttpMethod;
			bool get = method == "GET" || method == "HEAD";

			if (path == "/" && get)
				TopPage(ctx, user);
			else if (path == "/secure/login" && method == "POST")
				Login(ctx);
			else if (path == "/secure/login" && get)
				LoginPage(ctx, user);
			else if (path.StartsWith("/watch/") && get)
				WatchPage(ctx, Tail(path, "/watch/"));
			else if (path.StartsWith("/api/getflv/") && get)
				GetFlv(ctx, user, Tail(path, "/api/getflv/"));
			else if (path.StartsWith("/api/getthumbinfo/") && get)
				GetThumbInfo(ctx, Tail(path, "/api/getthumbinfo/"));
			else if (path == "/api/getthreadkey" && get)
				GetThreadKey(ctx);
			else if (path == "/api/getwaybackkey" && get)
				GetWaybackKey(ctx, user);
			else if (path == "/api/getpostkey" && get)
				GetPostKey(ctx, user);
			else if (path.StartsWith("/thumb_watch/") && get)
				ThumbWatch(ctx, Tail(path, "/thumb_watch/"));
			else if (path == "/api/getrelation" && get)
				GetRelation(ctx);
			else if (path == "/api/getsponsor" && get)
				GetSponsor(ctx);
			else if (path.StartsWith("/api/search/search/") && get)
				VideoSearch(ctx, Tail(path, "/api/search/search/"), false);
			else if (path.StartsWith("/api/search/tag/") && get)
				VideoSearch(ctx, Tail(path, "/api/search/tag/"), true);
			else if (path.StartsWith("/tag/") && get)
				TagPage(ctx, Tail(path, "/tag/").Replace('+', ' '));
			else if ((path == "/api/" || path == "/api") && method == "POST")
				MessageServer(ctx, user);
			else if (path == "/smile" && get)
				Smile(ctx, user);
			else if (path.StartsWith("/thumbnails/") && get)
				Thumbnail(ctx, Tail(path, "/thumbnails/"));
			else
				SendText(ctx, 404, "text/html; charset=utf-8", Html("404 Not Found", "<p>ページが見つかりません。</p>"));
		}

		static string Tail(string path, string prefix)
		{
			return Uri.UnescapeDataString(path.Substring(prefix.Length)).TrimEnd('/');
		}

		#endregion
		#region ログインとページ

		Account SessionUser(HttpListenerRequest req)
		{
			string cookie = req.Headers["Cookie"];
			if (cookie == null)
				return null;
			foreach (string part in cookie.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq > 0 && part.Substring(0, eq).Trim() == "user_session")
				{
					lock (_sessions)
					{
						Account a;
						if (_sessions.TryGetValue(part.Substring(eq + 1).Trim(), out a))
							return a;
					}
				}
			}
			return null;
		}

		void Login(HttpListenerContext ctx)
		{
			string body;
			using (var r = new StreamReader(ctx.Request.InputStream, Utf8))
				body = r.ReadToEnd();
			var form = HttpUtility.ParseQueryString(body, Utf8);
			var account = _data.FindAccount(form["mail_tel"] ?? form["mail"], form["password"]);
			var res = ctx.Response;
			if (account == null)
			{
				res.AddHeader("Location", Base(ctx) + "secure/login?site=niconico&message=cant_login");
			}
			else
			{
				string session = "user_session_" + account.UserId + "_" + RandomHex(16);
				lock (_sessions)
					_sessions[session] = account;
				res.AddHeader("Location", Base(ctx));
				res.AddHeader("Set-Cookie", "user_session=" + session + "; path=/");
			}
			SendText(ctx, 302, "text/html; charset=utf-8", "");
		}

		void LoginPage(HttpListenerContext ctx, Account user)
		{
			string message = ctx.Request.QueryString["message"] == "cant_login" ? "<p class=\"error\">メールアドレスまたはパスワードが間違っています。</p>" : "";
			string state = user == null ? "" : "<p>ログイン中: " + HttpUtility.HtmlEncode(user.Nickname) + "</p>";
			SendText(ctx, 200, "text/html; charset=utf-8", Html("ログイン - niconico", state + message +
				"<form method=\"post\" action=\"/secure/login?site=niconico\">" +
				"<input type=\"text\" name=\"mail_tel\" /><input type=\"password\" name=\"password\" />" +
				"<input type=\"submit\" value=\"ログイン\" /></form>"));
		}

		void TopPage(HttpListenerContext ctx, Account user)
		{
			string state = user == null
				? "<p><a href=\"" + Base(ctx) + "secure/login?site=niconico\">ログイン</a></p>"
				: "<p>ようこそ " + HttpUtility.HtmlEncode(user.Nickname) + " さん" + (user.IsPremium ? " (プレミアム会員)" : "") + "</p>";
			var list = new StringBuilder("<ul>");
			foreach (var v in _data.Videos.Values.Where(v => v.Deleted == 0))
				list.Append("<li><a href=\"" + Base(ctx) + "watch/" + v.Id + "\">" + HttpUtility.HtmlEncode(v.Title) + "</a></li>");
			list.Append("</ul>");
			SendText(ctx, 200, "text/html; charset=utf-8", Html("ニコニコ動画", state + list));
		}

		void WatchPage(HttpListenerContext ctx, string id)
		{
			var v = _data.FindVideo(id);
			if (v == null)
			{
				SendText(ctx, 404, "text/html; charset=utf-8", Html("404 Not Found", "<p>動画が見つかりません。</p>"));
				return;
			}
			var tags = string.Join(",", v.Tags.Select(t => "{\"tag\":" + Json(t.Key) + ",\"lck\":\"" + (t.Value ? "1" : "0") + "\"}"));
			string json = "{\"videoDetail\":{" +
				"\"id\":" + Json(v.Id) +
				",\"thread_id\":" + Json(v.ThreadId) +
				",\"title\":" + Json(v.Title) +
				",\"description\":" + Json(v.Description) +
				",\"movie_type\":" + Json(v.MovieType) +
				",\"length\":" + v.Length +
				",\"postedAt\":" + Json(v.Posted.ToString("yyyy/MM/dd HH:mm:ss", Inv)) +
				",\"thumbnail\":" + Json(Base(ctx) + "thumbnails/" + v.Id) +
				",\"viewCount\":" + v.ViewCounter +
				",\"mylistCount\":" + v.MylistCounter +
				",\"commentCount\":" + CommentCount(v) +
				",\"category\":" + Json(v.Category) +
				",\"is_deleted\":" + (v.Deleted != 0 ? "true" : "false") +
				",\"deleted\":" + v.Deleted +
				",\"community_id\":" + (v.CommunityId != "" ? Json(v.CommunityId) : "null") +
				",\"is_official\":" + (v.Id.StartsWith("so") ? "true" : "false") +
				",\"tagList\":[" + tags + "]}" +
				",\"csrfToken\":" + Json(RandomHex(16)) + "}";
			SendText(ctx, 200, "text/html; charset=utf-8", Html(v.Title + " - ニコニコ動画",
				"<h1>" + HttpUtility.HtmlEncode(v.Title) + "</h1>" +
				"<div id=\"watchAPIDataContainer\" style=\"display:none\">" + HttpUtility.HtmlEncode(json) + "</div>"));
		}

		#endregion
		#region API

		void GetFlv(HttpListenerContext ctx, Account user, string id)
		{
			var v = _data.FindVideo(id);
			string body;
			if (user == null)
				body = "closed=1&done=true";
			else if (v == null)
				body = "error=invalid_v1&done=true";
			else if (v.Deleted != 0)
				body = "error=invalid_v1&deleted=" + v.Deleted + "&done=true";
			else
			{
				bool low = v.Economy && !user.IsPremium;
				body = "thread_id=" + v.ThreadId +
					"&l=" + v.Length +
					"&url=" + Uri.EscapeDataString(Base(ctx) + "smile?m=" + v.Id + (low ? "low" : "")) +
					"&ms=" + Uri.EscapeDataString(Base(ctx) + "api/") +
					"&user_id=" + user.UserId +
					"&is_premium=" + (user.IsPremium ? "1" : "0") +
					"&nickname=" + Uri.EscapeDataString(user.Nickname) +
					"&time=" + DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() +
					"&done=true";
				if (v.OptionalThreadId != "")
					body += "&optional_thread_id=" + v.OptionalThreadId;
				if (v.NicosThreadId != "")
					body += "&nicos_thread_id=" + v.NicosThreadId;
				if (v.CommunityId != "")
					body += "&needs_key=1";
			}
			SendText(ctx, 200, "text/plain; charset=utf-8", body);
		}

		void GetThumbInfo(HttpListenerContext ctx, string id)
		{
			var v = _data.FindVideo(id);
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			if (v == null || v.Deleted != 0)
			{
				sb.Append("<nicovideo_thumb_response status=\"fail\"><error>");
				sb.Append(v == null ? "<code>NOT_FOUND</code><description>not found or invalid</description>" : "<code>DELETED</code><description>deleted</description>");
				sb.Append("</error></nicovideo_thumb_response>");
			}
			else
			{
				sb.Append("<nicovideo_thumb_response status=\"ok\">");
				Thumb(sb, ctx, v);
				sb.Append("</nicovideo_thumb_response>");
			}
			SendText(ctx, 200, "text/xml; charset=utf-8", sb.ToString());
		}

		/// <summary> getthumbinfo と動画検索の thumb 要素 </summary>
		void Thumb(StringBuilder sb, HttpListenerContext ctx, Video v)
		{
			long high = FileSize(_data.VideoFile(v, false));
			string lowFile = _data.VideoFile(v, true);
			sb.Append("<thumb>");
			Elem(sb, "video_id", v.Id);
			Elem(sb, "title", v.Title);
			Elem(sb, "description", v.Description);
			Elem(sb, "thumbnail_url", Base(ctx) + "thumbnails/" + v.Id);
			Elem(sb, "first_retrieve", v.Posted.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Inv));
			Elem(sb, "length", (v.Length / 60) + ":" + (v.Length % 60).ToString("00"));
			Elem(sb, "movie_type", v.MovieType);
			Elem(sb, "size_high", high.ToString());
			Elem(sb, "size_low", (lowFile != null ? FileSize(lowFile) : high).ToString());
			Elem(sb, "view_counter", v.ViewCounter.ToString());
			Elem(sb, "comment_num", CommentCount(v).ToString());
			Elem(sb, "mylist_counter", v.MylistCounter.ToString());
			Elem(sb, "last_res_body", LastResBody(v));
			Elem(sb, "watch_url", Base(ctx) + "watch/" + v.Id);
			Elem(sb, "thumb_type", "video");
			Elem(sb, "embeddable", "1");
			Elem(sb, "no_live_play", "0");
			sb.Append("<tags domain=\"jp\">");
			foreach (var t in v.Tags)
				sb.Append(t.Value ? "<tag lock=\"1\">" : "<tag>").Append(X(t.Key)).Append("</tag>");
			sb.Append("</tags>");
			Elem(sb, "user_id", v.UserId);
			sb.Append("</thumb>");
		}

		void GetThreadKey(HttpListenerContext ctx)
		{
			string tid = ctx.Request.QueryString["thread"] ?? "";
			string body = _data.Threads.ContainsKey(tid) ? "threadkey=" + ThreadKey(tid) + "&force_184=1" : "";
			SendText(ctx, 200, "text/plain; charset=utf-8", body);
		}

		void GetWaybackKey(HttpListenerContext ctx, Account user)
		{
			string tid = ctx.Request.QueryString["thread"] ?? "";
			string key = user != null && user.IsPremium && _data.Threads.ContainsKey(tid) ? WaybackKey(tid, user.UserId) : "";
			SendText(ctx, 200, "text/plain; charset=utf-8", "waybackkey=" + key);
		}

		void GetPostKey(HttpListenerContext ctx, Account user)
		{
			string tid = ctx.Request.QueryString["thread"] ?? "";
			int block;
			string key = user != null && _data.Threads.ContainsKey(tid) && int.TryParse(ctx.Request.QueryString["block_no"], out block) && block >= 0 ? PostKey(tid, block, user.UserId) : "";
			SendText(ctx, 200, "text/plain; charset=utf-8", "postkey=" + key);
		}

		static string ThreadKey(string tid)
		{
			return tid + "." + Hash("threadkey:" + tid).Substring(0, 20);
		}

		static string WaybackKey(string tid, string userId)
		{
			return tid + "." + Hash("wayback:" + tid + ":" + userId).Substring(0, 20);
		}

		/// <summary> コメント投稿用のキー (ブロック番号 = 最後のコメント番号 / 100) </summary>
		static string PostKey(string tid, int blockNo, string userId)
		{
			return Hash("postkey:" + tid + ":" + blockNo + ":" + userId).Substring(0, 20);
		}

		static string Ticket(string tid)
		{
			return "0x" + Hash("ticket:" + tid).Substring(0, 8);
		}

		#endregion
		#region サムネイル HTML・関連動画・提供・検索

		/// <summary> 動画サムネイル HTML (外部のページに貼るサムネイル)。削除された動画と知らない動画は 404。 </summary>
		void ThumbWatch(HttpListenerContext ctx, string id)
		{
			var v = _data.FindVideo(id);
			if (v == null || v.Deleted != 0)
			{
				SendText(ctx, 404, "text/html; charset=utf-8", Html("404 Not Found", "<p>動画が見つかりません。</p>"));
				return;
			}
			string watch = H(Base(ctx) + "watch/" + v.Id), title = H(v.Title);
			SendText(ctx, 200, "text/html; charset=utf-8", Html(v.Title + " - ニコニコ動画",
				"<div class=\"nicovideo_thumb\" id=\"thumb_" + H(v.Id) + "\">" +
				"<a class=\"thumb_link\" href=\"" + watch + "\"><img class=\"thumb_img\" src=\"" + H(Base(ctx) + "thumbnails/" + v.Id) + "\" alt=\"" + title + "\" /></a>" +
				"<p class=\"thumb_title\"><a href=\"" + watch + "\">" + title + "</a></p>" +
				"<p class=\"thumb_description\">" + H(v.Description) + "</p>" +
				"<p class=\"thumb_info\"><span class=\"thumb_length\">" + (v.Length / 60) + ":" + (v.Length % 60).ToString("00") + "</span> " +
				"<time class=\"thumb_date\" datetime=\"" + v.Posted.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Inv) + "\">" + v.Posted.ToString("yyyy年MM月dd日 HH:mm", Inv) + "</time> 投稿</p>" +
				"<p class=\"thumb_counter\">再生 <strong class=\"view_counter\">" + v.ViewCounter.ToString("N0", Inv) +
				"</strong> コメント <strong class=\"comment_num\">" + CommentCount(v).ToString("N0", Inv) +
				"</strong> マイリスト <strong class=\"mylist_counter\">" + v.MylistCounter.ToString("N0", Inv) + "</strong></p>" +
				"<p class=\"last_res_body\">" + H(LastResBody(v)) + "</p></div>"));
		}

		/// <summary>
		/// 関連動画: video とタグを共有する公開動画。sort: p 関連度 (共有するタグの数), v 再生数, r コメント数, m マイリスト数, f 投稿日時。
		/// order: a 昇順 | d 降順。page: 1 から、1 ページ VideosPerPage 件。
		/// </summary>
		void GetRelation(HttpListenerContext ctx)
		{
			var q = ctx.Request.QueryString;
			var v = _data.FindVideo(q["video"]);
			var tags = v != null ? TagSet(v) : new HashSet<string>();
			var scores = PublicVideos().Where(r => r != v).ToDictionary(r => r, r => (long)TagSet(r).Count(t => tags.Contains(t)));
			string sort = q["sort"] ?? "p";
			var related = Sorted(scores.Keys.Where(r => scores[r] > 0), r => sort == "p" ? scores[r] : VideoKey(r, sort), q["order"]);
			int page = PageNo(q["page"]);
			var shown = related.Skip((page - 1) * VideosPerPage).Take(VideosPerPage).ToList();
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<nicovideo_thumb_relatives status=\"ok\">");
			Elem(sb, "total_count", related.Count.ToString());
			Elem(sb, "page_count", ((related.Count + VideosPerPage - 1) / VideosPerPage).ToString());
			Elem(sb, "data_count", shown.Count.ToString());
			foreach (var r in shown)
			{
				sb.Append("<video>");
				Elem(sb, "url", Base(ctx) + "watch/" + r.Id);
				Elem(sb, "thumbnail", Base(ctx) + "thumbnails/" + r.Id);
				Elem(sb, "title", r.Title);
				Elem(sb, "view", r.ViewCounter.ToString());
				Elem(sb, "comment", CommentCount(r).ToString());
				Elem(sb, "mylist", r.MylistCounter.ToString());
				Elem(sb, "length", r.Length.ToString());
				Elem(sb, "time", r.Posted.ToUnixTimeSeconds().ToString());
				sb.Append("</video>");
			}
			sb.Append("</nicovideo_thumb_relatives>");
			SendText(ctx, 200, "text/xml; charset=utf-8", sb.ToString());
		}

		/// <summary> ニコニ広告の提供: v の動画の提供を、ポイントの多い順 (同じなら新しい順) に count 件 (0 か省略ならすべて) </summary>
		void GetSponsor(HttpListenerContext ctx)
		{
			var q = ctx.Request.QueryString;
			var v = _data.FindVideo(q["v"]);
			bool ok = v != null && v.Deleted == 0;
			var all = ok ? _data.Sponsors.Where(x => x.VideoId == v.Id).OrderByDescending(x => x.Sum).ThenByDescending(x => x.Timestamp).ToList() : new List<Sponsor>();
			int count;
			var shown = int.TryParse(q["count"], out count) && count > 0 ? all.Take(count).ToList() : all;
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			sb.Append("<ResultSet resultCount=\"" + shown.Count + "\" availableCount=\"" + all.Count + "\" resultSucceed=\"" + (ok ? "true" : "false") + "\">");
			foreach (var x in shown)
			{
				sb.Append("<Result>");
				Elem(sb, "sum", x.Sum.ToString());
				Elem(sb, "count", x.Count.ToString());
				Elem(sb, "idvideo", x.VideoId);
				Elem(sb, "contact", x.Contact);
				Elem(sb, "campaignname", x.CampaignName);
				Elem(sb, "timestamp", x.Timestamp.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Inv));
				sb.Append("</Result>");
			}
			sb.Append("</ResultSet>");
			SendText(ctx, 200, "text/xml; charset=utf-8", sb.ToString());
		}

		/// <summary>
		/// 動画検索: tag ならタグがキーワードと等しい公開動画、そうでなければタイトル・説明・タグにキーワードを含む公開動画 (大文字と小文字は区別しない)。
		/// sort: f 投稿日時, v 再生数, n 最新コメント日時, r コメント数, m マイリスト数, l 再生時間。order: a | d。page: 1 から、1 ページ VideosPerPage 件。
		/// </summary>
		void VideoSearch(HttpListenerContext ctx, string keyword, bool tag)
		{
			var q = ctx.Request.QueryString;
			string k = keyword.Trim();
			string sort = q["sort"] ?? "f";
			var hits = Sorted(PublicVideos().Where(v => tag
				? v.Tags.Any(t => string.Equals(t.Key, k, StringComparison.OrdinalIgnoreCase))
				: Contains(v.Title, k) || Contains(v.Description, k) || v.Tags.Any(t => Contains(t.Key, k))), v => VideoKey(v, sort), q["order"]);
			int page = PageNo(q["page"]);
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
			sb.Append("<nicovideo_video_search status=\"ok\" total_count=\"" + hits.Count + "\" page=\"" + page + "\" page_count=\"" + (hits.Count + VideosPerPage - 1) / VideosPerPage + "\">");
			foreach (var v in hits.Skip((page - 1) * VideosPerPage).Take(VideosPerPage))
				Thumb(sb, ctx, v);
			sb.Append("</nicovideo_video_search>");
			SendText(ctx, 200, "text/xml; charset=utf-8", sb.ToString());
		}

		/// <summary>
		/// タグ検索のページ: キーワードを含むタグと、そのタグが付いた公開動画の数 (多い順、同じなら名前順)。1 ページ TagsPerPage 件、続きがあれば class="nextpage" のリンク。
		/// </summary>
		void TagPage(HttpListenerContext ctx, string keyword)
		{
			string k = keyword.Trim();
			var tags = PublicVideos().SelectMany(v => TagSet(v)).Where(t => Contains(t, k))
				.GroupBy(t => t).Select(g => new KeyValuePair<string, int>(OriginalTag(g.Key), g.Count()))
				.OrderByDescending(t => t.Value).ThenBy(t => t.Key, StringComparer.Ordinal).ToList();
			int page = PageNo(ctx.Request.QueryString["page"]);
			var shown = tags.Skip((page - 1) * TagsPerPage).Take(TagsPerPage).ToList();
			var body = new StringBuilder("<h1>「" + H(k) + "」を含むタグ</h1>");
			if (shown.Count > 0)
			{
				body.Append("<table class=\"TXT12\" style=\"color:#666;\">");
				foreach (var t in shown)
					body.Append("<tr><td><a href=\"" + H(Base(ctx) + "tag/" + Uri.EscapeDataString(t.Key)) + "\">" + H(t.Key) + "</a> (" + t.Value + ")</td></tr>");
				body.Append("</table>");
			}
			else
				body.Append("<p>該当するタグはありません。</p>");
			if (page * TagsPerPage < tags.Count)
				body.Append("<p><a class=\"nextpage\" href=\"" + H(Base(ctx) + "tag/" + Uri.EscapeDataString(k) + "?page=" + (page + 1)) + "\">次のページ</a></p>");
			SendText(ctx, 200, "text/html; charset=utf-8", Html(k + " のタグ - ニコニコ動画", body.ToString()));
		}

		IEnumerable<Video> PublicVideos()
		{
			return _data.Videos.Values.Where(v => v.Deleted == 0);
		}

		/// <summary> 動画のタグ (小文字にそろえたもの) </summary>
		static HashSet<string> TagSet(Video v)
		{
			return new HashSet<string>(v.Tags.Select(t => t.Key.ToLowerInvariant()));
		}

		/// <summary> 小文字にそろえたタグの、データでの表記 (最初に見つかったもの) </summary>
		string OriginalTag(string lower)
		{
			return PublicVideos().SelectMany(v => v.Tags).First(t => t.Key.ToLowerInvariant() == lower).Key;
		}

		/// <summary> 並べ替えの値 (f 投稿日時, v 再生数, n 最新コメント日時, r コメント数, m マイリスト数, l 再生時間) </summary>
		long VideoKey(Video v, string sort)
		{
			switch (sort)
			{
				case "v": return v.ViewCounter;
				case "n":
					var chats = _data.GetChats(v.ThreadId, false);
					return chats.Count > 0 ? chats.Max(c => c.Date) : 0;
				case "r": return CommentCount(v);
				case "m": return v.MylistCounter;
				case "l": return v.Length;
				default: return v.Posted.ToUnixTimeSeconds();
			}
		}

		/// <summary> order が a なら昇順、ほかは降順。同じ値は動画 ID 順。 </summary>
		static List<Video> Sorted(IEnumerable<Video> videos, Func<Video, long> key, string order)
		{
			var keyed = videos.Select(v => new KeyValuePair<Video, long>(v, key(v)));
			return (order == "a" ? keyed.OrderBy(x => x.Value) : keyed.OrderByDescending(x => x.Value))
				.ThenBy(x => x.Key.Id, StringComparer.Ordinal).Select(x => x.Key).ToList();
		}

		static int PageNo(string value)
		{
			int page;
			return int.TryParse(value, out page) && page > 1 ? page : 1;
		}

		static bool Contains(string text, string keyword)
		{
			return (text ?? "").IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		#endregion
		#region メッセージサーバー

		void MessageServer(HttpListenerContext ctx, Account user)
		{
			var doc = new XmlDocument();
			try
			{
				using (var r = new StreamReader(ctx.Request.InputStream, Utf8))
					doc.LoadXml(r.ReadToEnd());
			}
			catch (XmlException)
			{
				SendText(ctx, 400, "text/plain; charset=utf-8", "bad packet");
				return;
			}
			var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><packet>");
			var threads = doc.DocumentElement.Name == "thread"
				? new List<XmlElement> { doc.DocumentElement }
				: doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "thread").ToList();
			foreach (var t in threads)
				ThreadResponse(sb, t, user);
			var chats = doc.DocumentElement.Name == "chat"
				? new List<XmlElement> { doc.DocumentElement }
				: doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == "chat").ToList();
			foreach (var c in chats)
				PostChat(sb, c, user);
			sb.Append("</packet>");
			SendText(ctx, 200, "text/xml; charset=utf-8", sb.ToString());
		}

		/// <summary> thread 要素 1 つ分の応答 </summary>
		void ThreadResponse(StringBuilder sb, XmlElement req, Account user)
		{
			string tid = req.GetAttribute("thread");
			bool fork = req.GetAttribute("fork") == "1";
			string serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
			string forkAttr = fork ? " fork=\"1\"" : "";
			Video v;
			if (!_data.Threads.TryGetValue(tid, out v))
			{
				sb.Append("<thread resultcode=\"1\" thread=\"" + X(tid) + "\" revision=\"1\" server_time=\"" + serverTime + "\"" + forkAttr + "/>");
				return;
			}

			IEnumerable<Chat> chats = _data.GetChats(tid, fork);
			if (req.HasAttribute("when"))
			{
				// 過去ログ: waybackkey はセッションの会員か user_id 属性の会員のもの
				long when;
				string key = req.GetAttribute("waybackkey");
				bool ok = long.TryParse(req.GetAttribute("when"), out when) && key != "" &&
					((user != null && key == WaybackKey(tid, user.UserId)) || (req.HasAttribute("user_id") && key == WaybackKey(tid, req.GetAttribute("user_id"))));
				if (!ok)
				{
					sb.Append("<thread resultcode=\"11\" thread=\"" + X(tid) + "\" revision=\"1\" server_time=\"" + serverTime + "\"" + forkAttr + "/>");
					return;
				}
				chats = chats.Where(c => c.Date <= when);
			}
			var all = chats.ToList();
			int lastRes = all.Count > 0 ? all[all.Count - 1].No : 0;

			int resFrom;
			int.TryParse(req.GetAttribute("res_from"), out resFrom);
			List<Chat> picked = resFrom < 0
				? all.Skip(Math.Max(0, all.Count - Math.Min(-resFrom, MaxChats))).ToList()
				: all.Where(c => c.No >= resFrom).Take(MaxChats).ToList();

			sb.Append("<thread resultcode=\"0\" thread=\"" + X(tid) + "\" last_res=\"" + lastRes + "\" ticket=\"" + Ticket(tid) +
				"\" revision=\"1\" server_time=\"" + serverTime + "\"" + forkAttr + "/>");
			if (!fork && tid == v.ThreadId)
				sb.Append("<view_counter video=\"" + v.ViewCounter + "\" id=\"" + X(v.Id) + "\" mylist=\"" + v.MylistCounter + "\"/>");
			foreach (var c in picked)
			{
				sb.Append("<chat thread=\"" + X(tid) + "\" no=\"" + c.No + "\" vpos=\"" + c.Vpos + "\" date=\"" + c.Date +
					"\" mail=\"" + X(c.Mail) + "\" user_id=\"" + HashedUserId(c.UserId) + "\"");
				if (c.Premium) sb.Append(" premium=\"1\"");
				if (c.Anonymity) sb.Append(" anonymity=\"1\"");
				if (c.Deleted) sb.Append(" deleted=\"1\"");
				sb.Append(forkAttr).Append(">").Append(X(c.Text)).Append("</chat>");
			}
		}

		/// <summary>
		/// コメントの投稿 (chat 要素)。chat_result の status: 0 成功 (no は付いた番号), 1 失敗 (ログインしていない・user_id がセッションの会員と違う・
		/// コメントが空・コミュニティ動画に匿名 (mail に 184)), 2 スレッドがない, 3 ticket が違う, 4 postkey が違う。
		/// </summary>
		void PostChat(StringBuilder sb, XmlElement req, Account user)
		{
			string tid = req.GetAttribute("thread");
			string mail = req.GetAttribute("mail");
			bool anonymity = mail.Split(' ').Contains("184");
			Chat posted = null;
			int status;
			Video v;
			lock (_syncPost)	// postkey の確かめと追加を 1 件ずつ
			{
				if (!_data.Threads.TryGetValue(tid, out v))
					status = 2;
				else if (user == null || req.GetAttribute("user_id") != user.UserId || req.InnerText == "" || anonymity && v.CommunityId != "")
					status = 1;
				else if (req.GetAttribute("ticket") != Ticket(tid))
					status = 3;
				else if (req.GetAttribute("postkey") != PostKey(tid, LastNo(tid) / 100, user.UserId))
					status = 4;
				else
				{
					int vpos;
					int.TryParse(req.GetAttribute("vpos"), out vpos);
					posted = _data.AddChat(tid, new Chat
					{
						Vpos = vpos,
						Date = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
						Mail = mail,
						UserId = user.UserId,
						Premium = user.IsPremium,
						Anonymity = anonymity,
						Text = req.InnerText,
					});
					status = 0;
				}
			}
			sb.Append("<chat_result thread=\"" + X(tid) + "\" status=\"" + status + "\"" + (posted != null ? " no=\"" + posted.No + "\"" : "") + "/>");
		}

		/// <summary> コメントの user_id (会員 ID のハッシュ、27 文字) </summary>
		static string HashedUserId(string userId)
		{
			using (var sha = SHA1.Create())
				return Convert.ToBase64String(sha.ComputeHash(Utf8.GetBytes(Secret + ":user:" + userId))).Substring(0, 27).Replace('+', '-').Replace('/', '_');
		}

		#endregion
		#region ファイル

		void Smile(HttpListenerContext ctx, Account user)
		{
			if (user == null)
			{
				SendText(ctx, 403, "text/plain; charset=utf-8", "forbidden");
				return;
			}
			string m = ctx.Request.QueryString["m"] ?? "";
			var v = _data.FindVideo(m);
			bool low = false;
			if (v == null && m.EndsWith("low"))
			{
				v = _data.FindVideo(m.Substring(0, m.Length - 3));
				low = true;
			}
			string path = v != null && v.Deleted == 0 ? _data.VideoFile(v, low) : null;
			if (path == null)
			{
				SendText(ctx, 404, "text/plain; charset=utf-8", "not found");
				return;
			}
			SendFile(ctx, path, v.MovieType == "flv" ? "video/x-flv" : "video/mp4", true);
		}

		void Thumbnail(HttpListenerContext ctx, string id)
		{
			string path = _data.FindVideo(id) != null ? _data.ThumbnailFile(id) : null;
			if (path == null)
				SendText(ctx, 404, "text/plain; charset=utf-8", "not found");
			else
				SendFile(ctx, path, path.EndsWith(".png") ? "image/png" : "image/jpeg", false);
		}

		/// <summary> ファイルを送ります。ranges なら Range: bytes=N-, N-M, -N に応えます。 </summary>
		static void SendFile(HttpListenerContext ctx, string path, string contentType, bool ranges)
		{
			var res = ctx.Response;
			using (var fs = File.OpenRead(path))
			{
				long total = fs.Length, start = 0, end = total - 1;
				bool partial = false;
				string range = ranges ? ctx.Request.Headers["Range"] : null;
				if (ranges)
					res.AddHeader("Accept-Ranges", "bytes");
				if (range != null && range.StartsWith("bytes=") && range.IndexOf(',') < 0)
				{
					string spec = range.Substring(6).Trim();
					int dash = spec.IndexOf('-');
					long a, b = 0;
					if (dash > 0 && long.TryParse(spec.Substring(0, dash), out a))
					{
						string rest = spec.Substring(dash + 1);
						if (rest == "" || long.TryParse(rest, out b) && b >= a)
						{
							if (a >= total)
							{
								res.AddHeader("Content-Range", "bytes */" + total);
								SendText(ctx, 416, "text/plain; charset=utf-8", "range not satisfiable");
								return;
							}
							start = a;
							end = rest == "" ? total - 1 : Math.Min(b, total - 1);
							partial = true;
						}
					}
					else if (dash == 0 && long.TryParse(spec.Substring(1), out b) && b > 0)
					{
						start = Math.Max(0, total - b);
						partial = true;
					}
				}
				res.StatusCode = partial ? 206 : 200;
				res.ContentType = contentType;
				if (partial)
					res.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + total);
				res.ContentLength64 = end - start + 1;
				if (ctx.Request.HttpMethod == "HEAD")
					return;
				fs.Position = start;
				var buf = new byte[16384];
				long left = end - start + 1;
				while (left > 0)
				{
					int n = fs.Read(buf, 0, (int)Math.Min(buf.Length, left));
					if (n <= 0)
						break;
					res.OutputStream.Write(buf, 0, n);
					left -= n;
				}
			}
		}

		#endregion
		#region 下請け

		static void SendText(HttpListenerContext ctx, int status, string contentType, string text)
		{
			var res = ctx.Response;
			byte[] body = Utf8.GetBytes(text);
			res.StatusCode = status;
			res.ContentType = contentType;
			res.ContentLength64 = body.Length;
			if (ctx.Request.HttpMethod != "HEAD")
				res.OutputStream.Write(body, 0, body.Length);
		}

		/// <summary> http://127.0.0.1:PORT/ (要求のホスト名どおり) </summary>
		static string Base(HttpListenerContext ctx)
		{
			return ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
		}

		/// <summary> スレッドの最後のコメントの番号 (コメントがなければ 0) </summary>
		int LastNo(string tid)
		{
			var chats = _data.GetChats(tid, false);
			return chats.Count > 0 ? chats[chats.Count - 1].No : 0;
		}

		/// <summary> 最近のコメント 3 件 (削除されたものと空のものを除く) </summary>
		string LastResBody(Video v)
		{
			var shown = _data.GetChats(v.ThreadId, false).Where(c => !c.Deleted && c.Text != "").Select(c => c.Text).ToList();
			return string.Join(" ", shown.Skip(Math.Max(0, shown.Count - 3)));
		}

		int CommentCount(Video v)
		{
			return LastNo(v.ThreadId);
		}

		static long FileSize(string path)
		{
			return path != null ? new FileInfo(path).Length : 0;
		}

		static string Html(string title, string body)
		{
			return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\" /><title>" + HttpUtility.HtmlEncode(title) + "</title></head>\n<body>" + body + "</body></html>\n";
		}

		static void Elem(StringBuilder sb, string name, string value)
		{
			sb.Append('<').Append(name).Append('>').Append(X(value)).Append("</").Append(name).Append('>');
		}

		static string H(string s)
		{
			return HttpUtility.HtmlEncode(s ?? "");
		}

		/// <summary> XML の文字列と属性値のエスケープ </summary>
		static string X(string s)
		{
			return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary> JSON の文字列 </summary>
		static string Json(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s ?? "")
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < 0x20)
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.Append('"').ToString();
		}

		/// <summary> SHA-1 の 16 進 (キーやチケットの計算) </summary>
		static string Hash(string s)
		{
			using (var sha = SHA1.Create())
				return string.Concat(sha.ComputeHash(Utf8.GetBytes(Secret + ":" + s)).Select(b => b.ToString("x2")));
		}

		static string RandomHex(int bytes)
		{
			var buf = new byte[bytes];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(buf);
			return string.Concat(buf.Select(b => b.ToString("x2")));
		}

		#endregion
	}
}
