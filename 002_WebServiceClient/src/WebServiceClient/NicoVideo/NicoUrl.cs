using System.ComponentModel;
using System.Configuration;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// ニコニコ動画の各ページと API のアドレスを地域ごとに提供します。<br />
	/// アプリケーション構成ファイルの appSettings に "NicoUrl.BaseAddress" (例: http://127.0.0.1:8080/) があれば、
	/// すべてのアドレスをそのサーバーの同じパスに向けます。設定はプロセスで最初に使うときに一度だけ読み取ります。
	/// </summary>
	[ComVisible(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public partial class NicoUrl
	{
		private static readonly string _baseAddress = ReadBaseAddress();
		private LocaleCode _locale;

		public NicoUrl(LocaleCode locale)
		{
			_locale = locale;
		}

		public LocaleCode Locale
		{
			get { return _locale; }
			set { _locale = value; }
		}

		/// <summary> 構成ファイルで指定されたサーバーのアドレス。指定がなければ null </summary>
		private static string BaseAddress
		{
			get { return _baseAddress; }
		}

		private static string ReadBaseAddress()
		{
			string value = ConfigurationManager.AppSettings["NicoUrl.BaseAddress"];
			return string.IsNullOrEmpty(value) ? null : value.TrimEnd('/') + "/";
		}

		/// <summary> 地域ごとのサイト (www) </summary>
		private string Site
		{
			get
			{
				switch (_locale)
				{
					case LocaleCode.Taiwan: return BaseAddress ?? "http://tw.nicovideo.jp/";
					case LocaleCode.Spanien: return BaseAddress ?? "http://es.nicovideo.jp/";
					case LocaleCode.Germany: return BaseAddress ?? "http://de.nicovideo.jp/";
					default: return BaseAddress ?? "http://www.nicovideo.jp/";
				}
			}
		}

		private static string Secure
		{
			get { return BaseAddress ?? "https://secure.nicovideo.jp/"; }
		}

		private static string Ext
		{
			get { return BaseAddress ?? "http://ext.nicovideo.jp/"; }
		}

		private static string FlashApi
		{
			get { return BaseAddress ?? "http://flapi.nicovideo.jp/"; }
		}

		public string TopPage
		{
			get { return Site; }
		}

		public string Login
		{
			get { return Secure + "secure/login?site=niconico"; }
		}

		/// <summary> 視聴ページ ({0}: 動画 ID) </summary>
		public string Watch
		{
			get { return Site + "watch/{0}"; }
		}

		public string NicoPlayer
		{
			get { return Site + "swf/nicoplayer.swf"; }
		}

		/// <summary> 動画情報 API ({0}: 動画 ID) </summary>
		public string VideoInfo
		{
			get { return FlashApi + "api/getflv/{0}"; }
		}

		/// <summary> サムネイル情報 API ({0}: 動画 ID) </summary>
		public string ThumbnailInfo
		{
			get { return Ext + "api/getthumbinfo/{0}"; }
		}

		public string GetThreadKey
		{
			get { return FlashApi + "api/getthreadkey"; }
		}

		public string GetThreadKeyReferer
		{
			get { return NicoPlayer; }
		}

		public string GetWaybackKey
		{
			get { return FlashApi + "api/getwaybackkey"; }
		}

		public string GetWaybackKeyReferer
		{
			get { return NicoPlayer; }
		}

		public string GetCommentReferer
		{
			get { return NicoPlayer; }
		}

		public string GetPostKey
		{
			get { return FlashApi + "api/getpostkey"; }
		}

		public string GetPostKeyReferer
		{
			get { return NicoPlayer; }
		}

		public string PostCommentReferer
		{
			get { return NicoPlayer; }
		}

		/// <summary> タグ検索 ({0}: キーワード, {1}: ページ) </summary>
		public string TagSearch
		{
			get { return Site + "tag/{0}?page={1}"; }
		}

		public string TagSearchReferer
		{
			get { return TopPage; }
		}
	}
}
