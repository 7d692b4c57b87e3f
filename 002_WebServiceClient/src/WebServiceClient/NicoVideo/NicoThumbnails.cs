using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索で見つかった動画のサムネイル情報を、見つかった順に保持します。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INicoThumbnails))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("Count = {Count}")]
    public class NicoThumbnails : IEnumerable<KeyValuePair<string, NicoThumbnail>>, INicoThumbnails
    {
        protected OrderedDictionary<string, NicoThumbnail> _thumbnails;

        public NicoThumbnails()
        {
            _thumbnails = new OrderedDictionary<string, NicoThumbnail>();
        }

        /// <summary>
        /// 指定したインデックスのサムネイル情報を取得します。
        /// </summary>
        public NicoThumbnail this[int index]
        {
            get { return _thumbnails[index]; }
        }

        public NicoThumbnail this[string videoId]
        {
            get { return _thumbnails[videoId]; }
        }

        /// <summary>
        /// サムネイル情報の件数を取得します。
        /// </summary>
        public int Count
        {
            get { return _thumbnails != null ? _thumbnails.Count : 0; }
        }

        /// <summary>
        /// サムネイル情報を追加します。
        /// </summary>
        internal void Add(NicoThumbnail thumbnail)
        {
            _thumbnails.Add(thumbnail.VideoId, thumbnail);
        }

        /// <summary>
        /// 指定した動画 ID のサムネイル情報を含んでいるかどうかを返します。
        /// </summary>
        public bool ContainsKey(string videoId)
        {
            return _thumbnails.ContainsKey(videoId);
        }

        public override string ToString()
        {
            return String.Format("Count = {0}", Count);
        }

        IEnumerator<KeyValuePair<string, NicoThumbnail>> IEnumerable<KeyValuePair<string, NicoThumbnail>>.GetEnumerator()
        {
            return _thumbnails.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _thumbnails.GetEnumerator();
        }

        System.Collections.IEnumerator INicoThumbnails.GetEnumerator()
        {
            return (this as System.Collections.IEnumerable).GetEnumerator();
        }

        NicoThumbnail INicoThumbnails.FindValue(string videoId)
        {
            return _thumbnails[videoId];
        }
    }
}
