using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace WebServiceClient.Text
{
    /// <summary>
    /// 文字列に含まれる数値を数値として比較する、自然順の比較を行います。
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(INaturalComparer))]
    public class NaturalComparer : INaturalComparer, IComparer, IComparer<string>
    {
        #region フィールド
        private NaturalSortOrder _sortOrder;
        private NaturalComparerOptions _options;
        private readonly char[] _ignoreCharacter;
        #endregion

        #region コンストラクタ
        public NaturalComparer()
            : this(NaturalSortOrder.Ascending, NaturalComparerOptions.Default)
        {
        }

        public NaturalComparer(NaturalSortOrder sortOrder, NaturalComparerOptions options)
            : this(sortOrder, options, new char[0])
        {
        }

        public NaturalComparer(NaturalSortOrder sortOrder, NaturalComparerOptions options, char[] ignoreCharacter)
        {
            _sortOrder = sortOrder;
            _options = options;
            _ignoreCharacter = ignoreCharacter ?? new char[0];
        }
        #endregion

        #region プロパティ
        public NaturalSortOrder SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public NaturalComparerOptions Options
        {
            get { return _options; }
            set { _options = value; }
        }
        #endregion

        #region 比較
        [Description("オブジェクトの大小関係を比較します。")]
        public int Compare(string s1, string s2)
        {
            if (_sortOrder == NaturalSortOrder.None)
                return 0;
            int result = CompareAscending(s1 ?? "", s2 ?? "");
            return _sortOrder == NaturalSortOrder.Descending ? -result : result;
        }

        int IComparer.Compare(object x, object y)
        {
            return Compare(x as string ?? (x == null ? null : x.ToString()), y as string ?? (y == null ? null : y.ToString()));
        }

        private int CompareAscending(string s1, string s2)
        {
            string x = Normalize(s1), y = Normalize(s2);
            int i = 0, j = 0, tieBreak = 0;
            while (i < x.Length && j < y.Length)
            {
                long nx, ny;
                int lx = ReadNumber(x, i, out nx), ly = ReadNumber(y, j, out ny);
                if (lx > 0 && ly > 0)
                {
                    if (nx != ny)
                        return nx < ny ? -1 : 1;
                    if (tieBreak == 0 && (_options & NaturalComparerOptions.IgnoreNumber) == 0)
                        tieBreak = lx - ly;
                    i += lx;
                    j += ly;
                    continue;
                }
                if (x[i] != y[j])
                    return x[i] < y[j] ? -1 : 1;
                i++;
                j++;
            }
            if (x.Length - i != y.Length - j)
                return (x.Length - i) < (y.Length - j) ? -1 : 1;
            return Math.Sign(tieBreak);
        }

        /// <summary>
        /// 無視する文字を取り除き、オプションに従って文字の種類をそろえます。
        /// </summary>
        private string Normalize(string s)
        {
            StringBuilder builder = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (Array.IndexOf(_ignoreCharacter, c) >= 0)
                    continue;
                if ((_options & NaturalComparerOptions.IgnoreSpace) != 0 && char.IsWhiteSpace(c))
                    continue;
                char n = c;
                if ((_options & NaturalComparerOptions.IgnoreWide) != 0 && n >= '\uFF01' && n <= '\uFF5E')
                    n = (char)(n - 0xFEE0);
                if ((_options & NaturalComparerOptions.IgnoreCase) != 0)
                    n = char.ToLowerInvariant(n);
                if ((_options & NaturalComparerOptions.IgnoreKana) != 0 && n >= '\u30A1' && n <= '\u30F6')
                    n = (char)(n - 0x60);
                builder.Append(n);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 指定位置から始まる数値を読み取ります。
        /// </summary>
        /// <returns>数値として読み取った文字数。数値でなければ 0。</returns>
        private int ReadNumber(string s, int index, out long value)
        {
            value = 0;
            int length = 0;
            int digit;
            // 算用数字 (半角/全角) は連続した桁として読み取ります
            if ((_options & NaturalComparerOptions.Number) != 0)
            {
                while (index + length < s.Length && (digit = ArabicDigit(s[index + length])) >= 0)
                {
                    value = value * 10 + digit;
                    length++;
                }
                if (length > 0)
                    return length;
            }
            if ((_options & NaturalComparerOptions.KanjiNumber) != 0)
            {
                while (index + length < s.Length && (digit = "〇一二三四五六七八九".IndexOf(s[index + length])) >= 0)
                {
                    value = value * 10 + digit;
                    length++;
                }
                if (length > 0)
                    return length;
            }
            char c = s[index];
            // ローマ数字 (Ⅰ～Ⅻ) / 小文字のローマ数字 (ⅰ～ⅻ) / 丸数字 (①～⑳) は 1 文字で 1 つの数値です
            if ((_options & NaturalComparerOptions.RomanNumber) != 0 && c >= '\u2160' && c <= '\u216B')
                value = c - '\u2160' + 1;
            else if ((_options & NaturalComparerOptions.JpRomanNumber) != 0 && c >= '\u2170' && c <= '\u217B')
                value = c - '\u2170' + 1;
            else if ((_options & NaturalComparerOptions.CircleNumber) != 0 && c >= '\u2460' && c <= '\u2473')
                value = c - '\u2460' + 1;
            else
                return 0;
            return 1;
        }

        private static int ArabicDigit(char c)
        {
            if (c >= '0' && c <= '9')
                return c - '0';
            if (c >= '\uFF10' && c <= '\uFF19')
                return c - '\uFF10';
            return -1;
        }
        #endregion
    }
}
