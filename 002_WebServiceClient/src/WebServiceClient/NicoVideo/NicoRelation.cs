/*
 * Models one related-video entry from a video-info response. GetRelationXml and its nested
 * ThumbnailXml carry XmlSerializer attributes that map total_count, page_count, data_count and the
 * repeated video elements onto public fields. The NicoRelation constructor then turns one
 * ThumbnailXml into a read-only object: it derives the video id from the URL, converts the Unix
 * posting time to local time and converts the length in seconds to a TimeSpan. Instances order
 * themselves by video id through the explicit IComparable implementation.
 */
using System;
using System.Xml;
using WebServiceClient.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画関連情報を表します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoRelation))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("VideoId = {VideoId}, Title = {Title}")]
    public class NicoRelation : INicoRelation, IComparable<NicoRelation>
    {
        /// <summary>
        /// Backing fields are assigned in the constructor, and the shown members never reassign
        /// them; each public property just returns one of them.
        /// </summary>
        protected string _videoId;
        protected string _url;
        protected string _thumbnail;
        protected string _title;
        protected DateTime _firstRetrieve;
        protected TimeSpan _length;
        protected int _view;
        protected int _comment;
        protected int _mylist;

        public NicoRelation(GetRelationXml.ThumbnailXml video)
        {
            _videoId = video.Url.Substring(video.Url.LastIndexOf('/') + 1);
            _url = video.Url;
            _thumbnail = video.Thumbnail;
            _title = video.Title;
            // The time element holds seconds since the Unix epoch, read as a long, and TimeHelper
            // converts it to a local DateTime.
            _firstRetrieve = TimeHelper.UnixtimeToLocaltime(video.FirstRetrieve);
            // Length is a count of seconds placed in the seconds slot of the TimeSpan, so 215
            // becomes 00:03:35, and values above 59 carry over into minutes and hours.
            _length = new TimeSpan(0, 0, 0, video.Length, 0);
            _view = video.View;
            _comment = video.Comment;
            _mylist = video.Mylist;
        }


        /// <summary>
        /// IDを取得します。
        /// </summary>
        public string VideoId
        {
            get { return _videoId; }
        }

        /// <summary>
        /// URL を取得します。
        /// </summary>
        public string Url
        {
            get { return _url; }
        }

        /// <summary>
        /// サムネイル画像の URL を取得します。
        /// </summary>
        public string Thumbnail
        {
            get { return _thumbnail; }
        }

        /// <summary>
        /// 動画のタイトルを取得します。
        /// </summary>
        public string Title
        {
            get { return _title; }
        }

        /// <summary>
        /// 動画の投稿日時を取得します。
        /// </summary>
        public DateTime FirstRetrieve
        {
            get { return _firstRetrieve; }
        }

        /// <summary>
        /// 動画の再生時間を取得します。
        /// </summary>
        public TimeSpan Length
        {
            get { return _length; }
        }

        /// <summary>
        /// 動画をの再生数を取得します。
        /// </summary>
        public int View
        {
            get { return _view; }
        }

        /// <summary>
        /// 動画をのコメント数を取得します。
        /// </summary>
        public int Comment
        {
            get { return _comment; }
        }

        /// <summary>
        /// 動画のマイリスト数を取得します。
        /// </summary>
        public int Mylist
        {
            get { return _mylist; }
        }

        /// <summary>
        /// Because this is implemented explicitly, it is reached only through
        /// IComparable&lt;NicoRelation&gt;, for example by List.Sort with the default comparer.
        /// Ordering uses String.CompareTo on the ids, which is culture-sensitive, and a null
        /// relation throws NullReferenceException.
        /// </summary>
        int IComparable<NicoRelation>.CompareTo(NicoRelation relation)
        {
            return _videoId.CompareTo(relation._videoId);
        }

        /// <summary>
        /// 過去の動画情報の取得結果。
        /// </summary>
        [Serializable]
        [DebuggerDisplay("Total = {Total}")]
        [System.Runtime.InteropServices.ComVisible(false)]
        [XmlTypeAttribute(TypeName = "GetRelationXml")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class GetRelationXml
        {
            // ＜scheme＞
            //   ＜total_count＞動画総数＜/total_count＞
            //   ＜page_count＞返却される動画情報の件数＜/page_count＞
            //   ＜data_count＞返却される動画情報の件数＜/data_count＞
            //   ＜video＞動画１つに対しての情報を記載。通常は取得件数分繰り返し。/thumbRelatives要求の場合のみ１回繰り返し＜/video＞
            // ＜/scheme＞
            // ・<video/>要素（動画情報）
            // ＜scheme＞
            //   ＜url＞動画のURL＜/url＞
            //   ＜thumbnail＞サムネイルのURL＜/thumbnail＞
            //   ＜title＞動画のタイトル＜/title＞
            //   ＜view＞再生数＜/view＞
            //   ＜comment＞コメント数＜/comment＞
            //   ＜mylist＞マイリストに登録している人数＜/mylist＞
            //   ＜length＞再生時間(秒)＜/length＞
            //   ＜time＞投稿日時（UNIXタイム形式）＜/time＞
            // ＜/scheme＞
            // <?xml version="1.0" encoding="utf-8" ?>
            // <nicovideo_thumb_relatives>
            //    <total_count>14</total_count>
            //    <page_count>14</page_count>
            //    <data_count>14</data_count>
            //    <video>
            //        <url>http://nicovideo.jp/watch/sm11858659</url>
            //        <thumbnail>http://nicovideo.cdn.nimg.jp/thumbnails/11858659/11858659.11994559</thumbnail>
            //        <title>マイメロ</title>
            //        <view>23981</view>
            //        <comment>2019</comment>
            //            <mylist>765</mylist>
            //        <length>3:35</length>
            //        <time>1242950736</time>
            //    </video>
            // <nicovideo_thumb_relatives>
    
            [XmlElement("total_count", typeof(int), IsNullable = false)]
            public int Total;

            /// <summary>
            /// page_count and data_count are both described as the number of returned entries, and
            /// the NicoRelation constructor reads neither of them.
            /// </summary>
            [XmlElement("page_count", typeof(int), IsNullable = false)]
            public int Page;

            [XmlElement("data_count", typeof(int), IsNullable = false)]
            public int Data;

            /// <summary>
            /// Each repeated video element becomes one array entry, in document order, and each
            /// entry is the source for one NicoRelation.
            /// </summary>
            [XmlElement("video", typeof(ThumbnailXml), IsNullable = true)]
            public ThumbnailXml[] Thumbnail;

            /// <summary>
            /// Collects child elements that match none of the mapped fields, keeping them rather
            /// than dropping them.
            /// </summary>
            [XmlAnyElement]
            public XmlElement[] Any;

            [Serializable]
            [DebuggerDisplay("Title = {Title}")]
            [System.Runtime.InteropServices.ComVisible(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public  class ThumbnailXml
            {
                [XmlElement("url", typeof(string), IsNullable = false)]
                public string Url;

                [XmlElement("thumbnail", typeof(string), IsNullable = false)]
                public string Thumbnail;

                [XmlElement("title", typeof(string), IsNullable = false)]
                public string Title;

                [XmlElement("view", typeof(int), IsNullable = false)]
                public int View;

                [XmlElement("comment", typeof(int), IsNullable = false)]
                public int Comment;

                [XmlElement("mylist", typeof(int), IsNullable = false)]
                public int Mylist;

                /// <summary>
                /// Read as a whole number of seconds, which the NicoRelation constructor turns into
                /// a TimeSpan.
                /// </summary>
                [XmlElement("length", typeof(int), IsNullable = false)]
                public int Length;

                /// <summary>
                /// Unix time in seconds, declared long so that values beyond the 32-bit range still
                /// parse.
                /// </summary>
                [XmlElement("time", typeof(long), IsNullable = false)]
                public long FirstRetrieve;

                /// <summary>
                /// Holds the unmapped child elements of each video entry, as Any does for the outer
                /// element.
                /// </summary>
                [XmlAnyElement]
                public XmlElement[] Any;
            }
        }
    }
}
