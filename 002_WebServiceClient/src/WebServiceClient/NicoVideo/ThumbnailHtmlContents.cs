using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画サムネイル HTML (thumb_watch) から読み取った動画の公開情報です。
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IThumbnailHtmlContents))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
	public class ThumbnailHtmlContents : IThumbnailHtmlContents
	{
		protected string _rawData;
		protected string _videoId;
		protected string _title;
		protected string _description;
		protected int _length;
		protected DateTime _firstRetrieve;
		protected string _lastResBody;
		protected string _watchUrl;
		protected string _thumbnailUrl;
		protected int _viewCount;
		protected int _commentCount;
		protected int _mylistCount;

		public ThumbnailHtmlContents()
		{
			_rawData = _videoId = _title = _description = _lastResBody = _watchUrl = _thumbnailUrl = "";
		}

		/// <summary> 取得した HTML </summary>
		public string RawData { get { return _rawData; } }
		/// <summary> 動画 ID </summary>
		public string VideoId { get { return _videoId; } }
		/// <summary> タイトル </summary>
		public string Title { get { return _title; } }
		/// <summary> 動画の説明 </summary>
		public string Description { get { return _description; } }
		/// <summary> 動画の長さ (秒) </summary>
		public int Length { get { return _length; } }
		/// <summary> 投稿日時 </summary>
		public DateTime FirstRetrieve { get { return _firstRetrieve; } }
		/// <summary> 最近のコメント </summary>
		public string LastResBody { get { return _lastResBody; } }
		/// <summary> 視聴ページの URL </summary>
		public string WatchUrl { get { return _watchUrl; } }
		/// <summary> サムネイル画像の URL </summary>
		public string ThumbnailUrl { get { return _thumbnailUrl; } }
		/// <summary> 再生数 </summary>
		public int ViewCount { get { return _viewCount; } }
		/// <summary> コメント数 </summary>
		public int CommentCount { get { return _commentCount; } }
		/// <summary> マイリスト数 </summary>
		public int MylistCount { get { return _mylistCount; } }
	}
}
