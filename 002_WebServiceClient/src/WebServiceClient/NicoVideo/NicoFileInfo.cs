using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画ファイルの情報 (ローカルファイルと、API から取得した動画情報) を表す基本クラスです。
	/// </summary>
	/// <remarks>
	/// 動画情報のフィールドは、各リクエストクラスが派生クラス (InternalContents) を通して設定します。
	/// </remarks>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoFileInfo))]
	[ComVisible(true)]
	[DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class NicoFileInfo : INicoFileInfo
	{
		#region Constants

		/// <summary>
		/// 動画情報を保存する NTFS 代替データストリームの名前 (パスの後ろに付けます)。
		/// </summary>
		private const string InfoStreamName = ":NicoVideoInfo";

		/// <summary>
		/// 一時ファイル (ダウンロード途中のファイル) の拡張子 (ピリオドなし)。
		/// </summary>
		private const string TemporaryExtension = "tmp";

		/// <summary>
		/// パス書式のうち、動画タイトルに置き換える部分。
		/// </summary>
		private const string TitleToken = "<TITLE>";

		/// <summary>
		/// パス書式のうち、動画 ID に置き換える部分。
		/// </summary>
		private const string IdToken = "<ID>";

		/// <summary>
		/// パス書式のうち、動画の種類 (拡張子) に置き換える部分。
		/// </summary>
		private const string ExtensionToken = "<EXT>";

		#endregion

		#region Fields

		protected string _localPath;
		protected DateTime _apiAccessTime;
		protected NicoDeletedStatus _deleted;
		protected string _videoId;
		protected string _threadId;
		protected string _optionalId;
		protected string _nicoScriptId;
		protected string _nicowariId;
		protected string _communityId;
		protected string _communityGlobalId;
		protected string _title;
		protected string _description;
		protected string _type;
		protected TimeSpan _length;
		protected DateTime _firstRetrieve;
		protected string _lastResBody;
		protected bool _isPremium;
		protected bool _isEconomy;
		protected bool _isMymemory;
		protected bool _isMonetized;
		protected bool _isMessenger;
		protected bool _isR18;
		protected bool _isCommunityVideo;
		protected bool _isCommunityThread;
		protected bool _isCommunityMember;
		protected bool _threadPublic;
		protected bool _isChannel;
		protected bool _isNicowari;
		protected bool _isRelatedVideo;
		protected bool _embeddable;
		protected string _watchUrl;
		protected string _thumbnailUrl;
		protected string _fileUrl;
		protected string _reportUrl;
		protected string _messageServer;
		protected int _viewCount;
		protected int _commentCount;
		protected int _mylistCount;
		protected NicoAdvertisement _advertisement;
		protected NicoSponsors _sponsors;
		protected NicoTags _tags;
		protected NicoReplaces _replace;

		#endregion

		#region Constructors

		/// <summary>
		/// 空の動画情報で新しいインスタンスを初期化します。削除状態は <see cref="NicoDeletedStatus.None"/> (削除されていない) です。
		/// </summary>
		protected NicoFileInfo()
		{
			_localPath = "";
			_deleted = NicoDeletedStatus.None;
			_videoId = "";
			_threadId = "";
			_optionalId = "";
			_nicoScriptId = "";
			_nicowariId = "";
			_communityId = "";
			_communityGlobalId = "";
			_title = "";
			_description = "";
			_type = "";
			_lastResBody = "";
			_watchUrl = "";
			_thumbnailUrl = "";
			_fileUrl = "";
			_reportUrl = "";
			_messageServer = "";
			_sponsors = new NicoSponsors();
			_tags = new NicoTags();
			_replace = new NicoReplaces();
		}

		#endregion

		#region Properties (ローカルファイル)

		/// <summary>
		/// ローカルファイルのパスを取得または設定します。
		/// </summary>
		public string LocalPath
		{
			get { return _localPath; }
			set { _localPath = value ?? ""; }
		}

		/// <summary>
		/// ローカルファイルのサイズを取得します。ファイルが無い場合は 0 です。
		/// </summary>
		public long LocalSize
		{
			get { return LocalFileExists ? new FileInfo(_localPath).Length : 0; }
		}

		/// <summary>
		/// ローカルファイルの属性を取得または設定します。ファイルが無い場合は 0 を返します。
		/// </summary>
		public FileAttributes Attributes
		{
			get { return LocalFileExists ? File.GetAttributes(_localPath) : (FileAttributes)0; }
			set { File.SetAttributes(_localPath, value); }
		}

		/// <summary>
		/// ローカルファイルが読み取り専用かどうかを取得または設定します。ファイルが無い場合は false を返します。
		/// </summary>
		public bool IsReadOnly
		{
			get { return LocalFileExists && new FileInfo(_localPath).IsReadOnly; }
			set { new FileInfo(_localPath).IsReadOnly = value; }
		}

		/// <summary>
		/// ローカルファイルの作成日時を取得または設定します。ファイルが無い場合は DateTime.MinValue を返します。
		/// </summary>
		public DateTime CreationTime
		{
			get { return LocalFileExists ? File.GetCreationTime(_localPath) : DateTime.MinValue; }
			set { File.SetCreationTime(_localPath, value); }
		}

		/// <summary>
		/// ローカルファイルの最終更新日時を取得または設定します。ファイルが無い場合は DateTime.MinValue を返します。
		/// </summary>
		public DateTime LastWriteTime
		{
			get { return LocalFileExists ? File.GetLastWriteTime(_localPath) : DateTime.MinValue; }
			set { File.SetLastWriteTime(_localPath, value); }
		}

		/// <summary>
		/// ローカルファイルの最終アクセス日時を取得または設定します。ファイルが無い場合は DateTime.MinValue を返します。
		/// </summary>
		public DateTime LastAccessTime
		{
			get { return LocalFileExists ? File.GetLastAccessTime(_localPath) : DateTime.MinValue; }
			set { File.SetLastAccessTime(_localPath, value); }
		}

		private bool LocalFileExists
		{
			get { return !string.IsNullOrEmpty(_localPath) && File.Exists(_localPath); }
		}

		#endregion

		#region Properties (動画情報)

		/// <summary>
		/// API へのアクセス日時を取得します。
		/// </summary>
		public DateTime ApiAccessTime
		{
			get { return _apiAccessTime; }
		}

		/// <summary>
		/// API へのアクセス日時を取得します (<see cref="ApiAccessTime"/> と同じ値です)。
		/// </summary>
		[Browsable(false)]
		public DateTime AccessTime
		{
			get { return _apiAccessTime; }
		}

		/// <summary>
		/// 動画の削除状態を取得します。削除されていない場合は <see cref="NicoDeletedStatus.None"/> です。
		/// </summary>
		public NicoDeletedStatus Deleted
		{
			get { return _deleted; }
		}

		/// <summary>
		/// 動画 ID を取得します。
		/// </summary>
		public string VideoId
		{
			get { return _videoId; }
		}

		/// <summary>
		/// スレッド ID を取得します。
		/// </summary>
		public string ThreadId
		{
			get { return _threadId; }
		}

		/// <summary>
		/// オプショナルスレッド ID を取得します。
		/// </summary>
		public string OptionalId
		{
			get { return _optionalId; }
		}

		/// <summary>
		/// スクリプトスレッド ID を取得します。
		/// </summary>
		public string NicoScriptId
		{
			get { return _nicoScriptId; }
		}

		/// <summary>
		/// ニコ割 ID を取得します。
		/// </summary>
		public string NicowariId
		{
			get { return _nicowariId; }
		}

		/// <summary>
		/// コミュニティ ID を取得します。
		/// </summary>
		public string CommunityId
		{
			get { return _communityId; }
		}

		/// <summary>
		/// コミュニティのグローバル ID を取得します。
		/// </summary>
		public string CommunityGlobalId
		{
			get { return _communityGlobalId; }
		}

		/// <summary>
		/// 動画タイトルを取得します。
		/// </summary>
		public string Title
		{
			get { return _title; }
		}

		/// <summary>
		/// 動画説明文を取得します。
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		/// <summary>
		/// 動画の種類 ("mp4"、"flv"、"swf") を取得します。
		/// </summary>
		public string Type
		{
			get { return _type; }
		}

		/// <summary>
		/// 動画の長さを取得します。
		/// </summary>
		public TimeSpan Length
		{
			get { return _length; }
		}

		/// <summary>
		/// 動画の長さ (秒) を取得します。
		/// </summary>
		public int Seconds
		{
			get { return (int)_length.TotalSeconds; }
		}

		/// <summary>
		/// 動画最初の投稿日時を取得します。
		/// </summary>
		public DateTime FirstRetrieve
		{
			get { return _firstRetrieve; }
		}

		/// <summary>
		/// (過去に取得できた) 最新レスポンスボディを取得します。
		/// </summary>
		public string LastResBody
		{
			get { return _lastResBody; }
		}

		/// <summary>
		/// プレミアム会員かどうかを取得します。
		/// </summary>
		public bool IsPremium
		{
			get { return _isPremium; }
		}

		/// <summary>
		/// エコノミーモードかどうかを取得します。
		/// </summary>
		public bool IsEconomy
		{
			get { return _isEconomy; }
		}

		/// <summary>
		/// マイメモリーかどうかを取得します。
		/// </summary>
		public bool IsMymemory
		{
			get { return _isMymemory; }
		}

		/// <summary>
		/// 収益化されているかどうかを取得します。
		/// </summary>
		public bool IsMonetized
		{
			get { return _isMonetized; }
		}

		/// <summary>
		/// メッセンジャーかどうかを取得します。
		/// </summary>
		public bool IsMessenger
		{
			get { return _isMessenger; }
		}

		/// <summary>
		/// R-18 動画かどうかを取得します。
		/// </summary>
		public bool IsR18
		{
			get { return _isR18; }
		}

		/// <summary>
		/// コミュニティ動画かどうかを取得します。
		/// </summary>
		public bool IsCommunityVideo
		{
			get { return _isCommunityVideo; }
		}

		/// <summary>
		/// コミュニティスレッドかどうかを取得します。
		/// </summary>
		public bool IsCommunityThread
		{
			get { return _isCommunityThread; }
		}

		/// <summary>
		/// コミュニティメンバーかどうかを取得します。
		/// </summary>
		public bool IsCommunityMember
		{
			get { return _isCommunityMember; }
		}

		/// <summary>
		/// スレッドが公開されているかどうかを取得します。
		/// </summary>
		public bool ThreadPublic
		{
			get { return _threadPublic; }
		}

		/// <summary>
		/// チャンネル動画かどうかを取得します。
		/// </summary>
		public bool IsChannel
		{
			get { return _isChannel; }
		}

		/// <summary>
		/// ニコ割かどうかを取得します。
		/// </summary>
		public bool IsNicowari
		{
			get { return _isNicowari; }
		}

		/// <summary>
		/// 関連動画かどうかを取得します。
		/// </summary>
		public bool IsRelatedVideo
		{
			get { return _isRelatedVideo; }
		}

		/// <summary>
		/// 埋め込み可能かどうかを取得します。
		/// </summary>
		public bool Embeddable
		{
			get { return _embeddable; }
		}

		/// <summary>
		/// 動画ページの URL を取得します。
		/// </summary>
		public string WatchUrl
		{
			get { return _watchUrl; }
		}

		/// <summary>
		/// サムネイル画像の URL を取得します。
		/// </summary>
		public string ThumbnailUrl
		{
			get { return _thumbnailUrl; }
		}

		/// <summary>
		/// 動画ファイルの URL を取得します。
		/// </summary>
		public string FileUrl
		{
			get { return _fileUrl; }
		}

		/// <summary>
		/// 通報用の URL を取得します。
		/// </summary>
		public string ReportUrl
		{
			get { return _reportUrl; }
		}

		/// <summary>
		/// メッセージサーバーを取得します。
		/// </summary>
		public string MessageServer
		{
			get { return _messageServer; }
		}

		/// <summary>
		/// 視聴回数を取得します。
		/// </summary>
		public int ViewCount
		{
			get { return _viewCount; }
		}

		/// <summary>
		/// コメント書き込み回数を取得します。
		/// </summary>
		public int CommentCount
		{
			get { return _commentCount; }
		}

		/// <summary>
		/// マイリスト登録回数を取得します。
		/// </summary>
		public int MylistCount
		{
			get { return _mylistCount; }
		}

		/// <summary>
		/// 広告情報を取得します。取得していない場合は null です。
		/// </summary>
		public NicoAdvertisement Advertisement
		{
			get { return _advertisement; }
		}

		/// <summary>
		/// スポンサー情報を取得します。
		/// </summary>
		public NicoSponsors Sponsors
		{
			get { return _sponsors; }
		}

		/// <summary>
		/// タグ情報を取得します。
		/// </summary>
		public NicoTags Tags
		{
			get { return _tags; }
		}

		/// <summary>
		/// 置換ルールを取得します。
		/// </summary>
		public NicoReplaces Replace
		{
			get { return _replace; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// 動画ファイルのパスを作成します。
		/// </summary>
		/// <param name="pathFormat">パス書式 (例: "フォルダ/&lt;TITLE&gt;(&lt;ID&gt;).&lt;EXT&gt;")</param>
		/// <param name="videoId">動画 ID (&lt;ID&gt; に置き換えます)</param>
		/// <param name="title">動画タイトル (ファイル名に使えない文字を置き換えて &lt;TITLE&gt; に置き換えます)</param>
		/// <param name="type">動画の種類 (&lt;EXT&gt; に置き換えます)</param>
		/// <returns>動画ファイルのパス</returns>
		public static string GetFileName(string pathFormat, string videoId, string title, string type)
		{
			return FormatPath(pathFormat, videoId, title, type);
		}

		/// <summary>
		/// ダウンロード途中の動画を保存する一時ファイルのパスを作成します。
		/// </summary>
		/// <param name="pathFormat">パス書式 (例: "フォルダ/&lt;TITLE&gt;(&lt;ID&gt;).&lt;EXT&gt;")</param>
		/// <param name="videoId">動画 ID (&lt;ID&gt; に置き換えます)</param>
		/// <param name="title">動画タイトル (ファイル名に使えない文字を置き換えて &lt;TITLE&gt; に置き換えます)</param>
		/// <returns>
		/// &lt;EXT&gt; を "tmp" に置き換えたパス。パス書式に &lt;EXT&gt; が無い場合は、<see cref="GetFileName"/> の結果の後ろに ".tmp" を付けたパス。
		/// 動画の種類が分かる前に決まり、動画ファイルのパスとは必ず異なります。
		/// </returns>
		public static string GetTemporaryFileName(string pathFormat, string videoId, string title)
		{
			if (pathFormat != null && pathFormat.Contains(ExtensionToken))
			{
				return FormatPath(pathFormat, videoId, title, TemporaryExtension);
			}
			return FormatPath(pathFormat, videoId, title, "") + "." + TemporaryExtension;
		}

		/// <summary>
		/// 動画情報を、指定したファイルの NTFS 代替データストリーム (パス + ":NicoVideoInfo") に XML で保存します。
		/// </summary>
		/// <param name="path">動画ファイルのパス</param>
		/// <remarks>Linux/Mono では、同じフォルダの "ファイル名:NicoVideoInfo" という名前のファイルになります。</remarks>
		public void Write(string path)
		{
			NicoFileInfoXml xml = new NicoFileInfoXml();
			xml.VideoId = _videoId;
			xml.ThreadId = _threadId;
			xml.Title = _title;
			xml.Type = _type;
			xml.Seconds = Seconds;
			xml.FirstRetrieve = _firstRetrieve;
			xml.ApiAccessTime = _apiAccessTime;
			xml.IsEconomy = _isEconomy;

			SerializeHelper.XmlSerialize(xml, path + InfoStreamName, new UTF8Encoding(false), true);
		}

		/// <summary>
		/// 指定したファイルに <see cref="Write"/> で保存された動画情報から、エコノミーモードで取得したかどうかを読み取ります。
		/// </summary>
		/// <param name="path">動画ファイル (またはダウンロード途中の一時ファイル) のパス</param>
		/// <returns>エコノミーモードで取得していた場合は true。動画情報が無いか読み取れない場合は false</returns>
		internal static bool ReadIsEconomy(string path)
		{
			try
			{
				return SerializeHelper.XmlDeserialize<NicoFileInfoXml>(path + InfoStreamName, true).IsEconomy;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}

		/// <summary>
		/// パス書式の &lt;TITLE&gt;、&lt;ID&gt;、&lt;EXT&gt; を置き換えます (置き換えた値の中はもう置き換えません)。
		/// </summary>
		private static string FormatPath(string pathFormat, string videoId, string title, string extension)
		{
			if (pathFormat == null)
			{
				throw new ArgumentNullException("pathFormat");
			}

			string safeTitle = FileIOHelper.ReplaceInvalidFileNameChars(title ?? "");
			return Regex.Replace(pathFormat, "<TITLE>|<ID>|<EXT>", delegate(Match match)
			{
				switch (match.Value)
				{
					case TitleToken:
						return safeTitle;
					case IdToken:
						return videoId ?? "";
					default:
						return extension;
				}
			});
		}

		#endregion

		#region NicoFileInfoXml

		/// <summary>
		/// 動画ファイルに保存する動画情報の XML 形式です。
		/// </summary>
		[ComVisible(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Serializable]
		[XmlRoot("NicoVideoInfo")]
		public class NicoFileInfoXml
		{
			[XmlElement("video_id")]
			public string VideoId = "";

			[XmlElement("thread_id")]
			public string ThreadId = "";

			[XmlElement("title")]
			public string Title = "";

			[XmlElement("type")]
			public string Type = "";

			[XmlElement("length")]
			public int Seconds;

			[XmlElement("first_retrieve")]
			public DateTime FirstRetrieve;

			[XmlElement("api_access_time")]
			public DateTime ApiAccessTime;

			[XmlElement("economy")]
			public bool IsEconomy;
		}

		#endregion
	}
}
