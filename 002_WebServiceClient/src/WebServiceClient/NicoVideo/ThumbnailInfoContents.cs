/*
 * Holds one video's thumbnail information as read-only values, plus the XmlSerializer mapping
 * types for the service's reply. The ThumbnailInfoXmlRoot tree mirrors the reply: a status
 * attribute, an optional error block, and thumb entries with their tag groups, kept as raw strings
 * and ints. ThumbnailInfoContents presents the result in converted forms such as a TimeSpan length
 * and a bool embed flag. Its fields are protected and every property is get-only, so outside its
 * constructor only derived types can assign them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	[TypeConverter(typeof(ExpandableObjectConverter)), ComVisible(true), DebuggerDisplay("VideoId = {VideoId}, ErrorCode = {ErrorCode}"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IThumbnailInfoContents))]
	public class ThumbnailInfoContents : IThumbnailInfoContents
	{
		#region フィールド
		/// <summary>
		/// The raw reply text; like every string field here it starts as empty rather than null.
		/// </summary>
		protected string _rawData;
		protected string _errorCode;
		protected string _errorDescription;
		/// <summary>
		/// Stays NicoDeletedStatus.None unless a derived type sets it.
		/// </summary>
		protected NicoDeletedStatus _deleted;
		protected string _videoId;
		protected string _threadId;
		protected string _title;
		protected string _description;
		protected string _type;
		/// <summary>
		/// Zero until assigned; the COM-facing IThumbnailInfoContents.Length truncates it to whole
		/// seconds, so 2 min 5.7 s gives 125.
		/// </summary>
		protected TimeSpan _length;
		/// <summary>
		/// The constructor leaves this at default(DateTime), which is DateTime.MinValue.
		/// </summary>
		protected DateTime _firstRetrieve;
		protected string _lastResBody;
		protected string _watchUrl;
		protected string _thumbnailUrl;
		protected bool _embeddable;
		protected int _viewCount;
		protected int _commentCount;
		protected int _mylistCount;
		protected NicoTags _tags;
		#endregion
		#region プロパティ
		/// <summary>取得元データを取得します。</summary>
		public string RawData { get { return _rawData; } }
		/// <summary>エラーコードを取得します。</summary>
		public string ErrorCode { get { return _errorCode; } }
		/// <summary>エラーの詳細な説明を取得します。</summary>
		public string ErrorDescription { get { return _errorDescription; } }
		/// <summary>動画が削除されているか、転載されている場合は、削除または転載されている理由を表す値を取得します。</summary>
		public NicoDeletedStatus Deleted { get { return _deleted; } }
		/// <summary>動画IDを取得します。</summary>
		public string VideoId { get { return _videoId; } }
		/// <summary>動画IDに対応するスレッドIDを取得します。</summary>
		public string ThreadId { get { return _threadId; } }
		/// <summary>タイトルを取得します。</summary>
		public string Title { get { return _title; } }
		/// <summary>動画の説明を取得します。</summary>
		public string Description { get { return _description; } }
		/// <summary>動画の種類を取得します。</summary>
		public string Type { get { return _type; } }
		/// <summary>動画の長さを取得します。</summary>
		public TimeSpan Length { get { return _length; } }
		/// <summary>動画の長さを秒単位で取得します。</summary>
		int IThumbnailInfoContents.Length { get { return (int)_length.TotalSeconds; } }
		/// <summary>動画の作成日時を取得します。</summary>
		public DateTime FirstRetrieve { get { return _firstRetrieve; } }
		/// <summary>最終投稿コメントを取得します。</summary>
		public string LastResBody { get { return _lastResBody; } }
		/// <summary>動画へのリンクURLを取得します。</summary>
		public string WatchUrl { get { return _watchUrl; } }
		/// <summary>サムネイルを取得します。</summary>
		public string ThumbnailUrl { get { return _thumbnailUrl; } }
		/// <summary>他サイトへの埋め込みが許可されているかどうかを表す値を取得します。</summary>
		public bool Embeddable { get { return _embeddable; } }
		/// <summary>動画が投稿されてから再生回数を取得します。</summary>
		public int ViewCount { get { return _viewCount; } }
		/// <summary>動画が投稿されてからコメント数を取得します。</summary>
		public int CommentCount { get { return _commentCount; } }
		/// <summary>動画が投稿されてからマイリスト数を取得します。</summary>
		public int MylistCount { get { return _mylistCount; } }
		/// <summary>動画に付けられたタグを取得します。</summary>
		public NicoTags Tags { get { return _tags; } }
		#endregion
		#region コンストラクタ
		/// <summary>
		/// Strings start as "" so unset text reads as empty, deletion status starts at None and
		/// tags get a fresh NicoTags, while length, counts, embeddable and the first-retrieve date
		/// keep their type defaults.
		/// </summary>
		public ThumbnailInfoContents() { _rawData = _errorCode = _errorDescription = _videoId = _threadId = _title = _description = _type = _lastResBody = _watchUrl = _thumbnailUrl = ""; _deleted = NicoDeletedStatus.None; _tags = new NicoTags(); }
		#endregion
	}
	/// <summary>
	/// Deserialization target for the whole reply; its status attribute and its error and thumb
	/// child elements map onto the fields below.
	/// </summary>
	[ComVisible(false), Serializable, DebuggerDisplay("Count = {Thumb.Length}"), EditorBrowsable(EditorBrowsableState.Never), XmlType("ThumbnailInfoXmlRoot")]
	public class ThumbnailInfoXmlRoot
	{
		#region フィールド
		[XmlAttribute("status")]
		public string Status = "";
		/// <summary>
		/// Null when the reply carries no error element; otherwise it holds the service's code and
		/// description.
		/// </summary>
		[XmlElement("error", typeof(ThumbnailInfoErrorXml), IsNullable = false)]
		public ThumbnailInfoErrorXml Error;
		/// <summary>
		/// Each thumb element becomes one array entry, in document order.
		/// </summary>
		[XmlElement("thumb", typeof(ThumbnailInfoXml), IsNullable = false)]
		public ThumbnailInfoXml[] Thumb;
		#endregion

		[ComVisible(false), Serializable, DebuggerDisplay("Description = {Description}"), EditorBrowsable(EditorBrowsableState.Never)]
		public class ThumbnailInfoErrorXml
		{
			#region フィールド
			[XmlElement("code", typeof(string), IsNullable = false)]
			public string Code = "";
			[XmlElement("description", typeof(string), IsNullable = false)]
			public string Description = "";
			/// <summary>
			/// XmlAnyElement collects child elements that no field maps, so unknown elements are
			/// kept rather than dropped.
			/// </summary>
			[XmlAnyElement]
			public XmlElement[] Any;
			#endregion
		}
		[ComVisible(false), Serializable, DebuggerDisplay("Title = {Title}"), EditorBrowsable(EditorBrowsableState.Never)]
		public class ThumbnailInfoXml
		{
			#region フィールド
			[XmlElement("video_id", typeof(string), IsNullable = false)]
			public string VideoId = "";
			[XmlElement("title", typeof(string), IsNullable = false)]
			public string Title = "";
			[XmlElement("description", typeof(string), IsNullable = false)]
			public string Description = "";
			[XmlElement("thumb_type", typeof(string), IsNullable = false)]
			public string ThumbType = "";
			/// <summary>
			/// Kept as raw text; nothing in this type parses it into a TimeSpan.
			/// </summary>
			[XmlElement("length", typeof(string), IsNullable = false)]
			public string Length = "";
			/// <summary>
			/// Read by the serializer as an xsd dateTime; stays DateTime.MinValue when the element
			/// is absent.
			/// </summary>
			[XmlElement("first_retrieve", typeof(DateTime), IsNullable = false)]
			public DateTime FirstRetrieve = DateTime.MinValue;
			[XmlElement("last_res_body", typeof(string), IsNullable = false)]
			public string LastResBody = "";
			[XmlElement("watch_url", typeof(string), IsNullable = false)]
			public string WatchUrl = "";
			[XmlElement("thumbnail_url", typeof(string), IsNullable = false)]
			public string ThumbnailUrl = "";
			/// <summary>
			/// Numeric flag as sent; the contents type exposes embeddability as a bool.
			/// </summary>
			[XmlElement("embeddable", typeof(int), IsNullable = false)]
			public int Embeddable;
			[XmlElement("view_counter", typeof(int), IsNullable = false)]
			public int ViewCounter;
			[XmlElement("comment_num", typeof(int), IsNullable = false)]
			public int CommentNum;
			[XmlElement("mylist_counter", typeof(int), IsNullable = false)]
			public int MylistCounter;
			[XmlAnyElement]
			public XmlElement[] Any;
			/// <summary>
			/// One entry per tags element, and each group carries its own domain attribute.
			/// </summary>
			[XmlElement("tags", typeof(ThumbnailTagsXml), IsNullable = true)]
			public ThumbnailTagsXml[] Tags;
			#endregion
		}
		[ComVisible(false), Serializable, DebuggerDisplay("Locale = {Domain}"), EditorBrowsable(EditorBrowsableState.Never)]
		public class ThumbnailTagsXml
		{
			#region フィールド
			/// <summary>
			/// Maps the domain attribute despite the field's name.
			/// </summary>
			[XmlAttribute("domain")]
			public string Locale = "";
			[XmlElement("tag", typeof(ThumbnailTagXml), IsNullable = true)]
			public ThumbnailTagXml[] Tags;
			[XmlAnyElement]
			public XmlElement[] Any;
			#endregion
		}
		[ComVisible(false), Serializable, DebuggerDisplay("Tag = {Value}, Locked = {Locked}"), EditorBrowsable(EditorBrowsableState.Never)]
		public class ThumbnailTagXml
		{
			#region フィールド
			/// <summary>
			/// XmlText takes the element's inner text as the tag name; the lock attribute reads as
			/// 0 when missing.
			/// </summary>
			[XmlText]
			public string Value = "";
			[XmlAttribute("lock")]
			public int Locked;
			[XmlAnyElement]
			public XmlElement[] Any;
			#endregion
		}
	}
}
