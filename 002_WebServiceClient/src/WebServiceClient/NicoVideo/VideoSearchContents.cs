using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画検索の条件と、検索で見つかった動画を格納するクラスです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IVideoSearchContents))]
    [ComVisible(true)]
    [DebuggerDisplay("Keyword = {Keyword}, Thumbnails = {Thumbnails}, Pages = {Pages}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class VideoSearchContents : IVideoSearchContents
    {
        protected string _keyword;
        protected NicoVideoSearchTarget _target;
        protected NicoVideoSearchSort _sort;
        protected NicoVideoSearchOrder _order;
        protected int _start;
        protected int _pages;
        protected int _currentPage;
        protected int _currentIndex;
        protected NicoThumbnails _thumbnails;

        public VideoSearchContents()
        {
            _keyword = String.Empty;
            _thumbnails = new NicoThumbnails();
        }

        /// <summary>
        /// 検索したキーワードを取得します。
        /// </summary>
        public string Keyword
        {
            get { return _keyword; }
        }

        /// <summary>
        /// 検索対象 (キーワードかタグか) を取得します。
        /// </summary>
        public NicoVideoSearchTarget Target
        {
            get { return _target; }
        }

        /// <summary>
        /// ソート方法を取得します。
        /// </summary>
        public NicoVideoSearchSort Sort
        {
            get { return _sort; }
        }

        /// <summary>
        /// ソートの順序を取得します。
        /// </summary>
        public NicoVideoSearchOrder Order
        {
            get { return _order; }
        }

        /// <summary>
        /// 検索を始めたページを取得します。
        /// </summary>
        public int Start
        {
            get { return _start; }
        }

        /// <summary>
        /// 検索するページ数を取得します。
        /// </summary>
        public int Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// 取得を終えたページを取得します。
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// 直前に取得したページの最初の動画の位置を取得します。
        /// </summary>
        public int CurrentIndex
        {
            get { return _currentIndex; }
        }

        /// <summary>
        /// 見つかった動画のサムネイル情報を取得します。
        /// </summary>
        public NicoThumbnails Thumbnails
        {
            get { return _thumbnails; }
        }
    }
}
