// Stand-in for the niconico site (ニコニコ動画) for local runs and tests: the site's data (accounts, videos, comment threads, sponsors) read from the data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace NicoServer
{
	/// <summary> 会員 (accounts.tsv の 1 行) </summary>
	public class Account
	{
		public string Mail;
		public string Password;
		public string UserId;
		public string Nickname;
		public bool IsPremium;
	}

	/// <summary> 動画 (videos.xml の video 要素) </summary>
	public class Video
	{
		public string Id;
		public string Title;
		public string Description;
		public string MovieType;	// mp4 | flv
		public int Length;	// 秒
		public DateTimeOffset Posted;	// 日本時間
		public string UserId;	// 投稿者
		public string ThreadId;
		public string OptionalThreadId;	// なければ ""
		public string NicosThreadId;	// なければ ""
		public long ViewCounter;
		public long MylistCounter;
		public string Category;
		public bool Economy;	// 一般会員には low ファイル
		public int Deleted;	// 0 公開, 1 投稿者, 2 運営, 3 権利者
		public string CommunityId;	// コミュニティ動画ならコミュニティ ID、なければ ""
		public List<KeyValuePair<string, bool>> Tags = new List<KeyValuePair<string, bool>>();	// タグ, ロック
	}

	/// <summary> コメント 1 件 </summary>
	public class Chat
	{
		public int No;
		public int Vpos;
		public long Date;
		public string Mail;
		public string UserId;
		public bool Premium;
		public bool Anonymity;
		public bool Deleted;
		public string Text;
	}

	/// <summary> ニコニ広告の提供 (sponsors.tsv の 1 行) </summary>
	public class Sponsor
	{
		public string VideoId;
		public string Contact;	// 提供者名
		public int Sum;	// ポイント合計
		public int Count;	// 件数
		public string CampaignName;	// 宣伝文
		public DateTimeOffset Timestamp;	// 日本時間
	}

	/// <summary> data フォルダの中身。投稿されたコメントがスレッドに加わるほかは、読み込んだあとは変わりません (ファイルには書きません)。 </summary>
	public class SiteData
	{
		public static readonly TimeSpan Jst = TimeSpan.FromHours(9);

		public readonly string Folder;
		public readonly List<Account> Accounts = new List<Account>();
		public readonly Dictionary<string, Video> Videos = new Dictionary<string, Video>();
		/// <summary> スレッド ID → 動画 </summary>
		public readonly Dictionary<string, Video> Threads = new Dictionary<string, Video>();
		public readonly List<Sponsor> Sponsors = new List<Sponsor>();
		readonly Dictionary<string, List<Chat>> _chats = new Dictionary<string, List<Chat>>();

		public SiteData(string folder)
		{
			Folder = Path.GetFullPath(folder);
			LoadAccounts(Path.Combine(Folder, "accounts.tsv"));
			LoadVideos(Path.Combine(Folder, "videos.xml"));
			LoadSponsors(Path.Combine(Folder, "sponsors.tsv"));
		}

		public Account FindAccount(string mail, string password)
		{
			return Accounts.FirstOrDefault(a => string.Equals(a.Mail, mail, StringComparison.OrdinalIgnoreCase) && a.Password == password);
		}

		public Account FindAccountById(string userId)
		{
			return Accounts.FirstOrDefault(a => a.UserId == userId);
		}

		public Video FindVideo(string id)
		{
			Video v;
			return id != null && Videos.TryGetValue(id, out v) ? v : null;
		}

		/// <summary> スレッドのコメント (no 順)。fork なら投稿者コメント。ファイルがなければ空。 </summary>
		public List<Chat> GetChats(string threadId, bool fork)
		{
			string key = threadId + (fork ? ".fork" : "");
			lock (_chats)
			{
				List<Chat> list;
				if (!_chats.TryGetValue(key, out list))
				{
					list = LoadChats(Path.Combine(Folder, "comments", key + ".tsv"));
					_chats[key] = list;
				}
				return list;
			}
		}

		/// <summary>
		/// スレッドにコメントを 1 件加えます。番号は最後のコメントの次です。
		/// 読み取り中のリストは変えず、新しいリストに差し替えます。
		/// </summary>
		public Chat AddChat(string threadId, Chat chat)
		{
			lock (_chats)
			{
				var list = new List<Chat>(GetChats(threadId, false));
				chat.No = list.Count > 0 ? list[list.Count - 1].No + 1 : 1;
				list.Add(chat);
				_chats[threadId] = list;
				return chat;
			}
		}

		/// <summary> 動画ファイルのパス (low: エコノミー用)。なければ null。 </summary>
		public string VideoFile(Video v, bool low)
		{
			string path = Path.Combine(Folder, "videos", v.Id + (low ? "low" : "") + "." + v.MovieType);
			return File.Exists(path) ? path : null;
		}

		/// <summary> サムネイル画像のパス。なければ null。 </summary>
		public string ThumbnailFile(string id)
		{
			foreach (string ext in new[] { ".png", ".jpg" })
			{
				string path = Path.Combine(Folder, "thumbnails", id + ext);
				if (File.Exists(path))
					return path;
			}
			return null;
		}

		void LoadAccounts(string path)
		{
			foreach (string[] f in ReadTsv(path))
				Accounts.Add(new Account { Mail = f[0], Password = f[1], UserId = f[2], Nickname = f[3], IsPremium = f[4] == "1" });
		}

		void LoadVideos(string path)
		{
			var doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("video"))
			{
				var v = new Video
				{
					Id = e.GetAttribute("id"),
					MovieType = e.GetAttribute("movie_type"),
					Length = int.Parse(e.GetAttribute("length")),
					Posted = new DateTimeOffset(DateTime.ParseExact(e.GetAttribute("posted"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), Jst),
					UserId = e.GetAttribute("user_id"),
					ThreadId = e.GetAttribute("thread_id"),
					OptionalThreadId = e.GetAttribute("optional_thread_id"),
					NicosThreadId = e.GetAttribute("nicos_thread_id"),
					ViewCounter = long.Parse(e.GetAttribute("view_counter")),
					MylistCounter = long.Parse(e.GetAttribute("mylist_counter")),
					Category = e.GetAttribute("category"),
					Economy = e.GetAttribute("economy") == "1",
					Deleted = e.HasAttribute("deleted") ? int.Parse(e.GetAttribute("deleted")) : 0,
					CommunityId = e.GetAttribute("community"),
					Title = e["title"]?.InnerText ?? "",
					Description = e["description"]?.InnerText ?? "",
				};
				foreach (XmlElement t in e.GetElementsByTagName("tag"))
					v.Tags.Add(new KeyValuePair<string, bool>(t.InnerText, t.GetAttribute("lock") == "1"));
				Videos[v.Id] = v;
				foreach (string tid in new[] { v.ThreadId, v.OptionalThreadId, v.NicosThreadId })
					if (tid != "")
						Threads[tid] = v;
			}
		}

		void LoadSponsors(string path)
		{
			if (!File.Exists(path))
				return;
			foreach (string[] f in ReadTsv(path))
			{
				Sponsors.Add(new Sponsor
				{
					VideoId = f[0],
					Contact = f[1],
					Sum = int.Parse(f[2]),
					Count = int.Parse(f[3]),
					CampaignName = f[4],
					Timestamp = new DateTimeOffset(DateTime.ParseExact(f[5], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), Jst),
				});
			}
		}

		static List<Chat> LoadChats(string path)
		{
			var list = new List<Chat>();
			if (!File.Exists(path))
				return list;
			foreach (string[] f in ReadTsv(path))
			{
				list.Add(new Chat
				{
					No = int.Parse(f[0]),
					Vpos = int.Parse(f[1]),
					Date = long.Parse(f[2]),
					Mail = f[3],
					UserId = f[4],
					Premium = f[5] == "1",
					Anonymity = f[6] == "1",
					Deleted = f[7] == "1",
					Text = Unescape(f.Length > 8 ? f[8] : ""),
				});
			}
			list.Sort((a, b) => a.No.CompareTo(b.No));
			return list;
		}

		/// <summary> タブ区切りの行 (# で始まる行と空行は飛ばす) </summary>
		static IEnumerable<string[]> ReadTsv(string path)
		{
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				if (line.Trim() == "" || line.StartsWith("#"))
					continue;
				yield return line.Split('\t');
			}
		}

		/// <summary> \n, \t, \\ を戻す </summary>
		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0)
				return s;
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
