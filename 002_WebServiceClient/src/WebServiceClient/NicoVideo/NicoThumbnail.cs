using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索で見つかった動画 1 件のサムネイル情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoThumbnail))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
    public class NicoThumbnail : INicoThumbnail, IComparable<NicoThumbnail>
    {
        /// <summary>
        /// The fields are protected so that derived types can fill or replace them; this class only
        /// sets them in the constructor, apart from _image.
        /// </summary>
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
        protected object _image;
        protected NicoAdvertisement _advertisement;

        /// <param name="rawData">thumb 要素の XML</param>
        /// <param name="thumb">thumb 要素を読み取った結果</param>
        public NicoThumbnail(string rawData, ThumbnailInfoXmlRoot.ThumbnailInfoXml thumb)
        {
            // RawData is never null; a missing XML source becomes an empty string.
            _rawData = rawData ?? "";
            _videoId = thumb.VideoId;
            _title = thumb.Title;
            _description = thumb.Description;
            // The length comes as "minutes:seconds", e.g. "5:07" gives 5 * 60 + 7 = 307 seconds. A
            // value with any other number of parts leaves Length at 0.
            string[] parts = thumb.Length.Split(':');
            if (parts.Length == 2)
                _length = int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
            _firstRetrieve = thumb.FirstRetrieve;
            _lastResBody = thumb.LastResBody;
            _watchUrl = thumb.WatchUrl;
            _thumbnailUrl = thumb.ThumbnailUrl;
            _viewCount = thumb.ViewCounter;
            _commentCount = thumb.CommentNum;
            _mylistCount = thumb.MylistCounter;
        }

        /// <summary>
        /// XML 原文を取得します。
        /// </summary>
        public string RawData
        {
            get { return _rawData; }
        }

        /// <summary>
        /// 動画 ID を取得します。
        /// </summary>
        public string VideoId
        {
            get { return _videoId; }
        }

        /// <summary>
        /// 動画のタイトルを取得します。
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        /// <summary>
        /// 動画の説明文を取得します。
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// 動画の長さ (秒) を取得します。
        /// </summary>
        public int Length
        {
            get { return _length; }
        }

        /// <summary>
        /// 動画の投稿日時を取得します。
        /// </summary>
        public DateTime FirstRetrieve
        {
            get { return _firstRetrieve; }
        }

        /// <summary>
        /// 最近のコメントを取得します。
        /// </summary>
        public string LastResBody
        {
            get { return _lastResBody; }
        }

        /// <summary>
        /// 視聴ページの URL を取得します。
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
        /// 再生数を取得します。
        /// </summary>
        public int ViewCount
        {
            get { return _viewCount; }
        }

        /// <summary>
        /// コメント数を取得します。
        /// </summary>
        public int CommentCount
        {
            get { return _commentCount; }
        }

        /// <summary>
        /// マイリスト数を取得します。
        /// </summary>
        public int MylistCount
        {
            get { return _mylistCount; }
        }

        /// <summary>
        /// サムネイル画像 (<see cref="System.Drawing.Image"/>) を取得します。画像を取得しなかった場合は null。
        /// </summary>
        public object Image
        {
            get { return _image; }
            // Set after construction, only when the search asked for the thumbnail image, which is
            // why Image can be null.
            internal set { _image = value; }
        }

        /// <summary>
        /// 広告情報を取得します。広告情報がなければ null。
        /// </summary>
        public NicoAdvertisement Advertisement
        {
            get { return _advertisement; }
        }

        /// <summary>
        /// Explicit implementation, so it is reached through IComparable&lt;NicoThumbnail&gt; (e.g.
        /// List.Sort). Compares video IDs with string.CompareTo, which is culture-sensitive, not
        /// ordinal.
        /// </summary>
        int IComparable<NicoThumbnail>.CompareTo(NicoThumbnail thumbnail)
        {
            return _videoId.CompareTo(thumbnail._videoId);
        }
    }
}
