/*
 * Declares the COM-facing contract of a multi-line string object. The Guid attribute pins the
 * interface identifier so COM clients keep binding to it, and each member carries a fixed DispId
 * so late-bound callers such as scripts reach members by number. Because COM cannot tell overloads
 * apart, each operation appears here under a single signature. The overload-rich managed
 * counterpart lives in IMultiLineString. Mutating members are declared to return MultiLineString
 * rather than void.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Text
{
    [Guid("188BA738-B727-476b-A1E1-977C08F0E5D0")]
    public interface IComMultiLineString
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum identifier, which lets script for-each loops
        /// iterate the object.
        /// </summary>
        [DispId(-4),Description("オブジェクトを反復処理する列挙体を取得します。")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 makes this indexer the default member, so a late-bound caller can write obj(i)
        /// to read or assign one line by index.
        /// </summary>
        [DispId(0)]
        string this[int lineIndex] { get; set; }

        /// <summary>
        /// Length has a setter, so callers can resize the text through it as well as read it.
        /// </summary>
        [DispId(1)]
        int Length { get; set; }

        [DispId(2)]
        int Lines { get; }

        [DispId(3)]
        bool IsReadOnly { get; }

        [DispId(4),Description("文字列をインスタンス文字列の末尾に追加します。")]
        MultiLineString Append(string value);

        [DispId(5),Description("0 個以上の書式指定を含んでいる書式付き文字列をインスタンス文字列の末尾に追加します。")]
        MultiLineString AppendFormat(string format, params object[] args);

        [DispId(6),Description("文字列と既定の行終端記号をインスタンス文字列の末尾に追加します。")]
        MultiLineString AppendLine(string value);

        [DispId(7),Description("文字列をインスタンス文字列の指定した位置に挿入します。")]
        MultiLineString Insert(int index, string value, int count);

        [DispId(8),Description("インスタンス文字列の指定範囲内を削除します。")]
        MultiLineString Remove(int startIndex, int length);

        /// <summary>
        /// This carries the same description text as Remove, but its parameter is a line count
        /// rather than a character length.
        /// </summary>
        [DispId(9),Description("インスタンス文字列の指定範囲内を削除します。")]
        MultiLineString RemoveLine(int startIndex, int lines);

        [DispId(10),Description("インスタンス文字列の指定範囲内に出現する指定の文字列を置換します。")]
        MultiLineString Replace(string oldValue, string newValue, int startIndex, int length);

        [DispId(11),Description("すべてのインスタンス文字列を削除します。")]
        void Clear();

        [DispId(12),Description("現在のインスタンスの読み取り専用のラッパークラスを取得します。")]
        ReadOnlyMultiLineString AsReadOnly();

        [DispId(13),Description("指定の行の長さを取得します。")]
        int GetLineLength(int lineIndex);

        [DispId(14),Description("指定の行の文字位置を取得します。")]
        int GetCharIndex(int lineIndex);

        [DispId(15),Description("文字位置に対応する行番号を取得します。")]
        int GetLineIndex(int index);

        [DispId(16),Description("指定の文字列と完全一致する最初の行番号を取得します。")]
        int FindLineString(string value, int startLine);

        [DispId(17),Description("インスタンス文字列の指定の位置にある文字を取得します。")]
        char GetChar(int index);

        [DispId(18),Description("インスタンス文字列の指定範囲にある部分文字列を取得します。")]
        MultiLineString SubString(int startLine, int lines);

        [DispId(19),Description("インスタンス文字列の指定範囲にある部分文字列をコピーします。")]
        void CopyTo(string[] array, int arrayIndex);

        [DispId(20),Description("インスタンス文字列を行ごとに分割した配列を取得します。")]
        string[] ToArray(int lineIndex, int lines);

        /// <summary>
        /// This overload hides object.ToString for COM callers, so only the ranged form with a
        /// start index and length is dispatchable.
        /// </summary>
        [DispId(21),Description("インスタンス文字列の指定範囲にある部分文字列を取得します。")]
        string ToString(int startIndex, int length);
    }
}
