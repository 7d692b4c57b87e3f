using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;

using WebServiceClient.Html;

namespace WebServiceClient.NicoVideo
{
    /// <summary>
    /// 動画タグ検索の処理結果を格納するクラスです。
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ITagSearchContents))]
    [ComVisible(true)]
    [DebuggerDisplay("Keyword = {Keyword}, Tags = {Tags}, Pages = {Pages}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TagSearchContents : ITagSearchContents
    {
        //
        // メンバ変数
        //

        protected String _keyword;
        protected Int32 _start;
        protected Int32 _pages;
        protected Int32 _currentPage;
        protected Int32 _currentIndex;
        protected NicoSearchTags _tags;


        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchContents" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TagSearchContents()
        {
            _keyword = String.Empty;
            _tags = new NicoSearchTags();
        }

        /// <summary>
        /// <see cref="WebServiceClient.NicoVideo.TagSearchContents" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="html">検索した HTML 文字列。</param>
        public TagSearchContents(String html)
            : this()
        {
            SetSearchResult(html);
        }


        //
        // プロパティ
        //

        /// <summary>
        /// 検索により得られた動画のキーワードを取得します。
        /// </summary>
        public String Keyword
        {
            get { return _keyword; }
        }

        /// <summary>
        /// 検索の要求を開始したページを取得します。
        /// </summary>
        public Int32 Start
        {
            get { return _start; }
        }

        /// <summary>
        /// 検索された結果のページの総数を取得します。
        /// </summary>
        public Int32 Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// 検索したページの現在位置を取得します。
        /// </summary>
        public Int32 CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// 検索されたデータの現在位置を取得します。
        /// </summary>
        public Int32 CurrentIndex
        {
            get { return _currentIndex; }
        }

        /// <summary>
        /// 推奨タグ、キーワードのコレクションを取得します。
        /// </summary>
        public NicoSearchTags Tags
        {
            get { return _tags; }
        }


        //
        // メソッド
        //

        /// <summary>
        /// 取得処理を試行し結果を格納します。
        /// </summary>
        /// <param name="html">解析する HTML 文字列。</param>
        /// <returns>続きがあれば <see langword="true" />、終端の検索結果ならば <see langword="false" />。</returns>
        protected Boolean SetSearchResult(String html)
        {
            HtmlDocument doc = HtmlDocument.Create(html);

            // 目的のデータを探す
            HtmlNodeCollection c1 = doc.Nodes.FindByAttributeNameValue("class", "TXT12");
            HtmlNodeCollection c2 = c1.FindByAttributeNameValue("style", "color:#666;", false);
            if (c2.Count > 0)
            {
                // 子要素を処理する
                c1 = (c2[0] as HtmlElement).Nodes.FindByName("td", true);
                for (Int32 i = 0; i < c1.Count; i++)
                {
                    // キーワードと登録数を取得する
                    String word = HttpUtility.HtmlDecode(c1[i].FirstChild.FirstChild.HTML);
                    Int32 count = Int32.Parse(c1[i].FirstChild.Next.HTML.Split(new Char[] { ' ', '(', ')' }, StringSplitOptions.RemoveEmptyEntries)[0]);

                    // 追加する
                    if (!_tags.ContainsKey(word))
                    {
                        _tags.Add(new NicoSearchTag(word, count));
                    }
                }
            }

            // 次ページのリンクが存在するかどうかを返す
            return (doc.Nodes.FindByAttributeNameValue("class", "nextpage").Count > 0);
        }
    }
}
