/*
 * Parses one page of tag search HTML into keyword and count pairs, and reports whether a further
 * page exists. The parameterless constructor starts with an empty keyword and an empty tag
 * collection. The HTML constructor parses the page at once and discards the next-page result.
 * Every SetSearchResult call adds to the same _tags, so repeated calls over several pages
 * accumulate tags.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;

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
        /// <summary>
        /// Only subclasses write the start page, the page count and the two current-position
        /// fields; this class leaves them at zero.
        /// </summary>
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
            // The returned next-page flag is dropped, so a page parsed this way gives no sign of
            // whether more pages exist.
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
            const RegexOptions options = RegexOptions.Singleline | RegexOptions.IgnoreCase;

            // 目的のデータ (class="TXT12" かつ style="color:#666;" の要素) を探す
            Match container = Regex.Match(html, "<(\\w+)(?=[^>]*\\sclass=\"TXT12\")(?=[^>]*\\sstyle=\"color:#666;\")[^>]*>(.*?)</\\1>", options);
            // Only the first element whose opening tag carries both attributes is used, and its
            // content ends at the first closing tag of the same name. If no element matches, no
            // tags are added, but the next-page check below still runs on the whole HTML.
            if (container.Success)
            {
                // 子要素 (<td><a>キーワード</a> (登録数)</td>) を処理する
                foreach (Match cell in Regex.Matches(container.Groups[2].Value, "<td[^>]*>\\s*<a[^>]*>(.*?)</a>([^<]*)", options))
                {
                    // キーワードと登録数を取得する
                    String word = HttpUtility.HtmlDecode(cell.Groups[1].Value);
                    // The text after the link up to the next tag, such as " (123)", is split on
                    // spaces and parentheses, which leaves "123", so the count is 123. Empty text
                    // makes the [0] index throw, and non-numeric text makes Parse throw.
                    Int32 count = Int32.Parse(cell.Groups[2].Value.Split(new Char[] { ' ', '(', ')' }, StringSplitOptions.RemoveEmptyEntries)[0]);

                    // 追加する
                    if (!_tags.ContainsKey(word))
                    {
                        // A word that ContainsKey already reports is skipped, so the count from
                        // its first appearance is kept.
                        _tags.Add(new NicoSearchTag(word, count));
                    }
                }
            }

            // 次ページのリンクが存在するかどうかを返す
            return Regex.IsMatch(html, "<[^>]*\\sclass=\"nextpage\"", options);
        }
    }
}
