/*
 * Keeps an editable text in a StringBuilder and lets callers use it both as characters and as a
 * list of lines split by a configurable set of separators. Line boundaries are found lazily:
 * _inspected marks how far the text has been scanned, and UpdateLineIndex extends the _lines table
 * of (start, length) entries only as far as a request needs. Edits first call ResetLineIndex,
 * which drops entries from the edit point backed off by the longest separator length; Clear resets
 * the table directly instead. Edits also bump _version, which the line enumerators check to detect
 * changes made during iteration. The same state is persisted through ISerializable and
 * IXmlSerializable, and after Dispose the guarded members throw ObjectDisposedException.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WebServiceClient.Text
{
    /// <summary>
    /// 複数行の文字列を処理するクラスです。
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("Lines = {Lines}")]
    [DebuggerTypeProxy(typeof(MultiLineStringDebugView))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IComMultiLineString))]
    [ComVisible(true)]
    public class MultiLineString :
        MarshalByRefObject,
        IMultiLineString, IComMultiLineString,
        IList<string>,
        ISerializable, IXmlSerializable, IDisposable
    {
        #region メンバ変数

        /// <summary>
        /// 走査バッファの長さに関する値を表します。このフィールドは定数です。
        /// </summary>
        protected const int _blockLength = 0x2000;
        /// <summary>
        /// リソースを解放しているかどうかを示す値を表します。
        /// </summary>
        protected bool _disposing = false;
        /// <summary>
        /// 走査を終えた文字の位置を表します。
        /// </summary>
        protected int _inspected;
        /// <summary>
        /// 常に使用する区切り文字を表します。
        /// </summary>
        protected string _defaultSeparator;
        /// <summary>
        /// 使用できる区切り文字を表します。
        /// </summary>
        protected string[] _separators;
        /// <summary>
        /// 区切り文字の最大長を表します。
        /// </summary>
        protected int _maxLength;
        /// <summary>
        /// 行ごとの開始位置と行の文字数を表します。
        /// </summary>
        protected List<Line> _lines;
        /// <summary>
        /// 保持するバッファを表します。
        /// </summary>
        protected StringBuilder _string;
        /// <summary>
        /// 列挙可能かどうかを判別するためのバージョンを表します。
        /// </summary>
        protected int _version = 0;

        #endregion

        #region アクセスメソッド

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MultiLineString()
            : this("", "\r\n", new string[] { "\r\n", "\n", "\r" })
        {
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        public MultiLineString(string source)
            : this(source, "\r\n", new string[] { "\r\n", "\n", "\r" })
        {
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        /// <param name="defaultSeparator">常に使用される区切り文字を指定します。</param>
        public MultiLineString(string source, string defaultSeparator)
            : this(source, defaultSeparator, new string[] { defaultSeparator })
        {
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        /// <param name="defaultSeparator">常に使用される区切り文字を指定します。</param>
        /// <param name="separators">検出対象とする区切り文字を指定します。</param>
        public MultiLineString(string source, string defaultSeparator, string[] separators)
        {
            // The default separator must be one of the separators, because AppendLine, Add and
            // IList Insert write _defaultSeparator, while UpdateLineIndex only recognizes entries
            // of _separators as line breaks.
            if (!Array.Exists(separators, delegate(string element) { return element == defaultSeparator; }))
            {
                // The message takes its parameter names from the running method's reflection data
                // through a StackFrame, with index 2 being separators and index 1
                // defaultSeparator, so reordering these parameters changes what the message names.
                ParameterInfo[] parameters = new StackFrame().GetMethod().GetParameters();
                throw new ArgumentException(string.Format("{0} に {1} が含まれていません", parameters[2].Name, parameters[1].Name));
            }
            // The separators array is stored as passed, not copied, and its order later decides
            // which separator wins when several match at the same position.
            _defaultSeparator = defaultSeparator;
            _separators = separators;
            _string = new StringBuilder(source);
            // This must run after _separators is set, since it derives _maxLength from them and
            // seeds _lines with one empty line at 0 with nothing scanned yet.
            this.InitializeComponent();
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        public MultiLineString(StringBuilder source)
            : this(source, "\r\n", new string[] { "\r\n", "\n", "\r" })
        {
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        /// <param name="defaultSeparator">常に使用される区切り文字を指定します。</param>
        public MultiLineString(StringBuilder source, string defaultSeparator)
            : this(source, defaultSeparator, new string[] { defaultSeparator })
        {
        }

        /// <summary>
        /// MultiLineString クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">初期化する文字列を指定します。</param>
        /// <param name="defaultSeparator">常に使用される区切り文字を指定します。</param>
        /// <param name="separators">検出対象とする区切り文字を指定します。</param>
        public MultiLineString(StringBuilder source, string defaultSeparator, string[] separators)
        {
            // Same rule as the string constructor: defaultSeparator has to appear in separators or
            // construction fails before any field is set.
            if (!Array.Exists(separators, delegate(string element) { return element == defaultSeparator; }))
            {
                ParameterInfo[] parameters = new StackFrame().GetMethod().GetParameters();
                throw new ArgumentException(string.Format("{0} に {1} が含まれていません", parameters[2].Name, parameters[1].Name));
            }
            _defaultSeparator = defaultSeparator;
            _separators = separators;
            // The source builder is copied through a reusable buffer of _blockLength (8192)
            // characters per step; for example 20000 characters go over as chunks of 8192, 8192
            // and 3616.
            char[] buffer = new char[_blockLength];
            int sourceLength = source.Length;
            // Capacity is preset to the source length, so the chunk appends fill the builder
            // without growing it.
            _string = new StringBuilder(sourceLength);
            for (int i = 0; i < sourceLength; i += _blockLength)
            {
                // Math.Min trims the final chunk to whatever remains, so the loop never reads past
                // the end of source.
                int length = Math.Min(sourceLength - i, _blockLength);
                source.CopyTo(i, buffer, 0, length);
                _string.Append(buffer, 0, length);
            }
            this.InitializeComponent();
        }

        /// <summary>
        /// リソースが解放されているかどうかを示す値を取得します。
        /// </summary>
        [Browsable(false)]
        public virtual bool Disposing
        {
            get { return _disposing; }
        }

        /// <summary>
        /// MultiLineString クラスを廃棄します。
        /// </summary>
        public virtual void Dispose()
        {
            // The flag turns repeated calls into no-ops; after the first call the fields are null,
            // and every member that starts with RaiseExceptionIfDisposed throws instead of
            // touching them.
            if (!_disposing)
            {
                _separators = null;
                _lines.Clear();
                _lines = null;
                _string = null;
                _disposing = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// リソースが解放されている場合は例外を発生させます。
        /// </summary>
        protected void RaiseExceptionIfDisposed()
        {
            // Guarded members call this as their first step; the exception carries the runtime
            // type name, so a derived class reports its own name.
            if (_disposing)
                throw new ObjectDisposedException(this.GetType().ToString());
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 指定した行番号の文字列を取得または設定します。
        /// </summary>
        public string this[int lineIndex]
        {
            get
            {
                this.RaiseExceptionIfDisposed();
                // A scan is only needed while the text is not fully scanned and the requested line
                // may be the last known entry, whose length can still be provisional;
                // UpdateLineIndex(-1, lineIndex) stops as soon as line lineIndex + 1 has started,
                // which fixes the length of line lineIndex.
                if (_inspected < _string.Length && lineIndex + 1 >= _lines.Count)
                    this.UpdateLineIndex(-1, lineIndex);
                // After the scan, the index is out of range only when negative or when the whole
                // text has been scanned and the table is still too short; a scan that stopped
                // early has already produced lineIndex + 2 entries.
                if (lineIndex < 0 || (_inspected >= _string.Length && lineIndex >= _lines.Count))
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
                Line line = _lines[lineIndex];
                // The returned text excludes the line's separator, because Line.Length counts only
                // the characters before it.
                return _string.ToString(line.Index, line.Length);
            }
            set
            {
                this.RaiseExceptionIfDisposed();
                if (_inspected < _string.Length && lineIndex + 1 >= _lines.Count)
                    this.UpdateLineIndex(-1, lineIndex);
                if (lineIndex < 0 || (_inspected >= _string.Length && lineIndex >= _lines.Count))
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
                Line line = _lines[lineIndex];
                // Bumping the version makes any running line enumerator throw on its next step.
                _version++;
                // The reset uses the line's start as measured in the old text, so entries ending
                // before that start minus _maxLength survive and all later ones are rescanned.
                this.ResetLineIndex(line.Index);
                // Only the line's text is replaced and its separator is kept; a value containing
                // separators yields extra lines on the next scan, so with "\n", lines a, b, c and
                // this[1] = "x\ny" the text becomes "a\nx\ny\nc" with four lines.
                _string.Remove(line.Index, line.Length).Insert(line.Index, value);
            }
        }

        /// <summary>
        /// この <see cref="MultiLineString"/> クラスの現在の文字の長さを取得または設定します。
        /// </summary>
        public int Length
        {
            get
            {
                this.RaiseExceptionIfDisposed();
                return _string.Length;
            }
            set
            {
                this.RaiseExceptionIfDisposed();
                // Negative lengths are rejected here with the parameter name from reflection,
                // before the version or the line table changes.
                if (value < 0)
                    throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
                _version++;
                // The reset runs before the length change so entries past the new end are dropped;
                // growing the builder pads it with '\0' characters, which the next scan treats as
                // ordinary text.
                ResetLineIndex(value);
                _string.Length = value;
            }
        }

        /// <summary>
        /// MultiLineString オブジェクトの行数を取得します。
        /// </summary>
        public int Lines
        {
            get
            {
                this.RaiseExceptionIfDisposed();
                // A full scan runs so the count covers the whole text; empty text counts as one
                // line and a trailing separator adds an empty last line, so "a\r\nb\r\n" has 3
                // lines.
                return this.UpdateLineIndex(-1, -1);
            }
        }

        /// <summary>
        /// 変更できるかどうかを示す値を取得します。
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                this.RaiseExceptionIfDisposed();
                return false;
            }
        }

        #endregion

        #region 変更メソッド

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字列を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(StringBuilder value)
        {
            this.RaiseExceptionIfDisposed();
            _version++;
            // The reset at the old end backs off by _maxLength, so a separator split across the
            // join is rescanned, such as a trailing "\r" followed by an appended "\n" that
            // together form one "\r\n" break.
            this.ResetLineIndex(_string.Length);
            // The appended builder is copied in 8192-character chunks through a buffer, as in the
            // StringBuilder constructor.
            char[] buffer = new char[_blockLength];
            int sourceLength = value.Length;
            for (int i = 0; i < sourceLength; i += _blockLength)
            {
                int length = Math.Min(sourceLength - i, _blockLength);
                value.CopyTo(i, buffer, 0, length);
                _string.Append(buffer, 0, length);
            }
            return this;
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字列を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(IMultiLineString value)
        {
            this.RaiseExceptionIfDisposed();
            _version++;
            this.ResetLineIndex(_string.Length);
            char[] buffer = new char[_blockLength];
            // Length and CopyTo are read through the interface; when value is empty the loop body
            // never runs, so CopyTo's requirement that its start index lies inside the text is
            // never reached.
            int sourceLength = value.Length;
            for (int i = 0; i < sourceLength; i += _blockLength)
            {
                int length = Math.Min(sourceLength - i, _blockLength);
                value.CopyTo(i, buffer, 0, length);
                _string.Append(buffer, 0, length);
            }
            return this;
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字列を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(string value)
        {
            this.RaiseExceptionIfDisposed();
            // Most typed Append overloads convert their value to a string and end up here, so this
            // is where their version bump and line reset happen.
            _version++;
            this.ResetLineIndex(_string.Length);
            _string.Append(value);
            return this;
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字列を指定します。</param>
        /// <param name="count"><paramref name="value"/> を繰り返す回数を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(string value, int count)
        {
            this.RaiseExceptionIfDisposed();
            if (count < 0)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            // Appending count copies is done as an insert at the current end; a count of 0 inserts
            // nothing but still bumps _version.
            return this.Insert(_string.Length, value, count);
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字列を指定します。</param>
        /// <param name="startIndex">追加する文字列内開始位置を指定します。</param>
        /// <param name="length">文字列の長さを指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(string value, int startIndex, int length)
        {
            this.RaiseExceptionIfDisposed();
            // startIndex must point inside value, so an empty value is rejected even with a length
            // of 0; for "abc", 1, 2 the appended text is "bc".
            if (startIndex < 0 || startIndex >= value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            if (length < 0 || startIndex + length > value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);
            return this.Append(value.Substring(startIndex, length));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(char[] value)
        {
            this.RaiseExceptionIfDisposed();
            // An empty array becomes an empty string, which is still appended and still bumps the
            // version.
            string charToString = value.Length == 0 ? "" : new string(value, 0, value.Length);
            return this.Append(charToString);
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字を指定します。</param>
        /// <param name="count"><paramref name="value"/> を繰り返す回数を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(char value, int count)
        {
            this.RaiseExceptionIfDisposed();
            if (count < 0)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);

            // The array holds count copies of the character, so Append('-', 3) appends "---" and a
            // count of 0 appends an empty string.
            char[] values = new char[count];
            for (int i = 0; i < values.Length; i++)
                values[i] = value;
            return this.Append(new string(values, 0, values.Length));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する文字を指定します。</param>
        /// <param name="startIndex">文字範囲の先頭のインデックスを指定します。</param>
        /// <param name="charCount"><paramref name="value"/> から使用する <see cref="System.Char"/> の数。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(char[] value, int startIndex, int charCount)
        {
            this.RaiseExceptionIfDisposed();
            // As with the string overload, startIndex must lie inside the array, so an empty array
            // always fails this check.
            if (startIndex < 0 || startIndex >= value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            if (charCount < 0 || startIndex + charCount > value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);

            string charToString = charCount == 0 ?
                "" : new string(value, startIndex, charCount);
            return this.Append(charToString);
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Boolean"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(bool value)
        {
            this.RaiseExceptionIfDisposed();
            // Boolean text comes from bool.ToString, which gives "True" or "False" without any
            // culture formatting.
            return this.Append(value.ToString());
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Byte"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(byte value)
        {
            this.RaiseExceptionIfDisposed();
            // Numeric overloads format with the current culture, so the appended text depends on
            // the thread's culture settings, for example the decimal mark used for float, double
            // and decimal.
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.SByte"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(sbyte value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Char"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(char value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString());
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Int16"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(short value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.UInt16"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(ushort value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Int32"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(int value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.UInt32"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(uint value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Int64"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(long value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.UInt64"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(ulong value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Single"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(float value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Double"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(double value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Decimal"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(decimal value)
        {
            this.RaiseExceptionIfDisposed();
            return this.Append(value.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">あとに追加する <see cref="System.Object"/> の値を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Append(object value)
        {
            this.RaiseExceptionIfDisposed();
            // A null value appends nothing and returns early, leaving _version and the line table
            // untouched.
            if (value == null)
                return this;
            else
                return this.Append(value.ToString());
        }
        
        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="provider">書式指定に使用するカルチャ固有の書式設定情報です。</param>
        /// <param name="format">複合書式の文字列。</param>
        /// <param name="args">書式設定する対象のオブジェクトの配列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendFormat(IFormatProvider provider, string format, params object[] args)
        {
            // The disposal check happens inside Append(string), so string.Format runs first and a
            // bad format string throws FormatException before the disposal check.
            return this.Append(string.Format(provider, format, args));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="format">複合書式の文字列。</param>
        /// <param name="args">書式設定する対象のオブジェクトの配列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendFormat(string format, params object[] args)
        {
            // Without a provider, string.Format uses the current culture, as the numeric Append
            // overloads do.
            return this.Append(string.Format(format, args));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="format">複合書式の文字列。</param>
        /// <param name="arg0">書式設定する <see cref="System.Object"/>。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendFormat(string format, object arg0)
        {
            return this.Append(string.Format(format, arg0));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="format">複合書式の文字列。</param>
        /// <param name="arg0">書式設定する 1 つ目の <see cref="System.Object"/>。</param>
        /// <param name="arg1">書式設定する 2 つ目の <see cref="System.Object"/>。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendFormat(string format, object arg0, object arg1)
        {
            return this.Append(string.Format(format, arg0, arg1));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="format">複合書式の文字列。</param>
        /// <param name="arg0">書式設定する 1 つ目の <see cref="System.Object"/>。</param>
        /// <param name="arg1">書式設定する 2 つ目の <see cref="System.Object"/>。</param>
        /// <param name="arg2">書式設定する 3 つ目の <see cref="System.Object"/>。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendFormat(string format, object arg0, object arg1, object arg2)
        {
            return this.Append(string.Format(format, arg0, arg1, arg2));
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <param name="value">後とに追加する文字列を指定します。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendLine(string value)
        {
            // AppendLine(value) places value at the end of the current last line and then starts a
            // new empty line, so "a" followed by AppendLine("b") gives "ab\r\n" with the lines
            // "ab" and "".
            this.RaiseExceptionIfDisposed();
            _version++;
            this.ResetLineIndex(_string.Length);
            _string.Append(value + _defaultSeparator);
            return this;
        }

        /// <summary>
        /// オブジェクトの値を追加します。
        /// </summary>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString AppendLine()
        {
            this.RaiseExceptionIfDisposed();
            _version++;
            this.ResetLineIndex(_string.Length);
            // Only the default separator is written, which closes the current last line and opens
            // an empty one.
            _string.Append(_defaultSeparator);
            return this;
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, StringBuilder value)
        {
            this.RaiseExceptionIfDisposed();
            // When scanning is unfinished and index is at or next to the end, the scan is first
            // carried to index + 1; ResetLineIndex below then rolls _inspected back to index minus
            // _maxLength.
            if (_inspected < _string.Length && index + 1 >= _string.Length)
                this.UpdateLineIndex(index, -1);
            _version++;
            this.ResetLineIndex(index);
            char[] buffer = new char[_blockLength];
            int sourceLength = value.Length;
            for (int i = 0; i < sourceLength; i += _blockLength)
            {
                int length = Math.Min(sourceLength - i, _blockLength);
                value.CopyTo(i, buffer, 0, length);
                // Each chunk goes in at index + i, right after the previous chunk, so chunks keep
                // their order; 20000 characters are inserted at offsets 0, 8192 and 16384.
                _string.Insert(index + i, buffer, 0, length);
            }
            return this;
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, IMultiLineString value)
        {
            this.RaiseExceptionIfDisposed();
            // Same pre-scan, reset and chunked insert as the StringBuilder overload, reading the
            // source through the interface's Length and CopyTo.
            if (_inspected < _string.Length && index + 1 >= _string.Length)
                this.UpdateLineIndex(index, -1);
            _version++;
            this.ResetLineIndex(index);
            char[] buffer = new char[_blockLength];
            int sourceLength = value.Length;
            for (int i = 0; i < sourceLength; i += _blockLength)
            {
                int length = Math.Min(sourceLength - i, _blockLength);
                value.CopyTo(i, buffer, 0, length);
                _string.Insert(index + i, buffer, 0, length);
            }
            return this;
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, string value)
        {
            this.RaiseExceptionIfDisposed();
            // The pre-scan runs before the range check, then index is checked against the whole
            // text, where inserting at exactly the length means appending.
            if (_inspected < _string.Length && index + 1 >= _string.Length)
                this.UpdateLineIndex(index, -1);
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value, 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <param name="count"><paramref name="value"/> を繰り返し挿入する回数。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, string value, int count)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // A count of 0 passes the check and reaches InsertBase, which inserts nothing but
            // still bumps _version.
            if (count < 0)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);
            return this.InsertBase(index, value, count);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, char[] value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // An empty array becomes an empty string before the shared insert.
            string charToString = value.Length <= 0 ? "" : new string(value, 0, value.Length);
            return this.InsertBase(index, charToString, 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <param name="startIndex">文字範囲の先頭のインデックス。</param>
        /// <param name="charCount"><paramref name="value"/> から使用する <see cref="System.Char"/> の数。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, char[] value, int startIndex, int charCount)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            if (startIndex < 0 || startIndex > value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[3].Name);
            if (charCount < 0 || charCount + startIndex > value.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[3].Name);

            // Only the slice from startIndex of length charCount is inserted; a charCount of 0
            // gives an empty string.
            return this.InsertBase(index, new string(value, startIndex, charCount), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Boolean"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, bool value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // Like Append(bool), the inserted text is "True" or "False".
            return this.InsertBase(index, value.ToString(), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Byte"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, byte value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.SByte"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, sbyte value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Char"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, char value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // The character goes in as a one-character string through the shared insert path.
            return this.InsertBase(index, char.ToString(value), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Int16"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, short value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.UInt16"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, ushort value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Int32"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, int value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.UInt32"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, uint value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Int64"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, long value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.UInt64"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, ulong value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Single"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, float value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Double"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, double value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Decimal"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, decimal value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.InsertBase(index, value.ToString(CultureInfo.CurrentCulture), 1);
        }

        /// <summary>
        /// 指定されたインデックス位置にオブジェクトの値を挿入します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する <see cref="System.Object"/> の値。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Insert(int index, object value)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // The index is checked before the null test, so a null value with a bad index still
            // throws, while a null value with a valid index inserts nothing.
            if (value == null)
                return this;
            return this.InsertBase(index, value.ToString(), 1);
        }

        /// <summary>
        /// 挿入メソッドを実行します。
        /// </summary>
        /// <param name="index">挿入するインデックス位置。</param>
        /// <param name="value">挿入する文字列。</param>
        /// <param name="count"><paramref name="value"/> を繰り返し挿入する回数。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        private IMultiLineString InsertBase(int index, string value, int count)
        {
            // Shared tail of the string inserts: bump the version, reset the line table from index
            // in the pre-insert text, then insert.
            _version++;
            this.ResetLineIndex(index);
            // StringBuilder.Insert with a count inserts that many copies, so ("ab", 3) inserts
            // "ababab".
            _string.Insert(index, value, count);
            return this;
        }

        /// <summary>
        /// オブジェクトの値を削除します。
        /// </summary>
        /// <param name="startIndex">文字列の先頭のインデックス。</param>
        /// <param name="length">文字列の長さ。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Remove(int startIndex, int length)
        {
            this.RaiseExceptionIfDisposed();
            // startIndex must lie inside the text, so Remove always throws on empty text; a length
            // of 0 is accepted and still bumps _version.
            if (startIndex < 0 || startIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            if (length < 0 || startIndex + length > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            _version++;
            this.ResetLineIndex(startIndex);
            _string.Remove(startIndex, length);
            return this;
        }

        /// <summary>
        /// 指定された行の文字列を削除します。
        /// </summary>
        /// <param name="lineIndex">文字列の削除を開始する行のインデックス。</param>
        /// <param name="lines">削除する行数。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString RemoveLine(int lineIndex, int lines)
        {
            this.RaiseExceptionIfDisposed();
            // The pre-scan carries the table far enough that the entry for line lineIndex + lines,
            // the first line kept after the removed range, exists when there is one.
            if (_inspected < _string.Length && lineIndex + lines >= _lines.Count)
                this.UpdateLineIndex(-1, lineIndex + lines);
            // Both checks run against the table after that scan, so lineIndex + lines may equal
            // the line count, which means removing through the last line.
            if (lineIndex < 0 || lineIndex >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            if (lineIndex + lines > _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            _version++;
            // 次の行の先頭まで区切り文字ごと削除し、末尾の行まで削除するときは前の行の区切り文字から削除します
            int startIndex = _lines[lineIndex].Index;
            // With "a\nb\nc" the lines start at 0, 2 and 4: RemoveLine(1, 1) removes 2..4 to give
            // "a\nc", RemoveLine(2, 1) starts at 3, the end of "b", to give "a\nb", and
            // RemoveLine(0, 3) removes all 5 characters.
            int endIndex = _string.Length;
            if (lineIndex + lines < _lines.Count)
                endIndex = _lines[lineIndex + lines].Index;
            else if (lineIndex > 0)
                startIndex = _lines[lineIndex - 1].Index + _lines[lineIndex - 1].Length;
            // The reset is taken from the computed start, before the characters move, so the line
            // table is rescanned from there.
            this.ResetLineIndex(startIndex);
            _string.Remove(startIndex, endIndex - startIndex);
            return this;
        }

        /// <summary>
        /// オブジェクト内の指定された文字列に一致する文字をすべて置換します。
        /// </summary>
        /// <param name="oldValue">置換する文字列。</param>
        /// <param name="newValue">置換後の文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Replace(string oldValue, string newValue)
        {
            this.RaiseExceptionIfDisposed();
            // The full-range form passes 0 and the whole length, so on empty text it reaches
            // StringBuilder.Replace with a count of 0 instead of throwing.
            return this.ReplaceBase(oldValue, newValue, 0, _string.Length);
        }

        /// <summary>
        /// オブジェクト内の指定された文字列に一致する文字をすべて置換します。
        /// </summary>
        /// <param name="oldValue">置換する文字列。</param>
        /// <param name="newValue">置換後の文字列。</param>
        /// <param name="startIndex">置換の開始位置。</param>
        /// <param name="length">置換する文字列の長さ。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Replace(string oldValue, string newValue, int startIndex, int length)
        {
            this.RaiseExceptionIfDisposed();
            // The range overload requires startIndex inside the text, so it always throws on empty
            // text.
            if (startIndex < 0 || startIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);
            if (startIndex + length > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[3].Name);
            return this.ReplaceBase(oldValue, newValue, startIndex, length);
        }

        /// <summary>
        /// オブジェクト内の指定された文字列に一致する文字をすべて置換します。
        /// </summary>
        /// <param name="oldValue">置換する文字列。</param>
        /// <param name="newValue">置換後の文字列。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Replace(char oldValue, char newValue)
        {
            this.RaiseExceptionIfDisposed();
            // Characters are turned into one-character strings so both char forms share
            // ReplaceBase with the string forms.
            return this.ReplaceBase(char.ToString(oldValue), char.ToString(newValue), 0, _string.Length);
        }

        /// <summary>
        /// オブジェクト内の指定された文字列に一致する文字をすべて置換します。
        /// </summary>
        /// <param name="oldValue">置換する文字列。</param>
        /// <param name="newValue">置換後の文字列。</param>
        /// <param name="startIndex">置換の開始位置。</param>
        /// <param name="length">置換する文字列の長さ。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        public IMultiLineString Replace(char oldValue, char newValue, int startIndex, int length)
        {
            this.RaiseExceptionIfDisposed();
            if (startIndex < 0 || startIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);
            if (startIndex + length > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[3].Name);
            return this.ReplaceBase(char.ToString(oldValue), char.ToString(newValue), startIndex, length);
        }

        /// <summary>
        /// オブジェクト内の指定された文字列に一致する文字をすべて置換します。
        /// </summary>
        /// <param name="oldValue">置換する文字列。</param>
        /// <param name="newValue">置換後の文字列。</param>
        /// <param name="startIndex">置換の開始位置。</param>
        /// <param name="length">置換する文字列の長さ。</param>
        /// <returns>この <see cref="IMultiLineString"/> クラスへの参照を返します。</returns>
        private IMultiLineString ReplaceBase(string oldValue, string newValue, int startIndex, int length)
        {
            // Replacements can change lengths and create or remove separators anywhere after
            // startIndex, so the line table is reset from there before StringBuilder.Replace
            // rewrites each match in the range.
            _version++;
            this.ResetLineIndex(startIndex);
            _string.Replace(oldValue, newValue, startIndex, length);
            return this;
        }

        /// <summary>
        /// 文字列を削除します。
        /// </summary>
        public void Clear()
        {
            this.RaiseExceptionIfDisposed();
            _version++;
            // Clear rebuilds the initial state directly, with nothing scanned and one empty line
            // at 0, instead of going through ResetLineIndex.
            _inspected = 0;
            _lines.Clear();
            _lines.Add(new Line(0, 0));
            _string.Remove(0, _string.Length);
        }

        /// <summary>
        /// 読み取り専用にしたラッパーを生成して返します。
        /// </summary>
        /// <returns>読み取り専用にした <see cref="ReadOnlyMultiLineString"/> クラスへの参照を返します。</returns>
        public ReadOnlyMultiLineString AsReadOnly()
        {
            this.RaiseExceptionIfDisposed();
            // The returned object is built from this instance itself, so it shares the same text
            // and line table.
            return new ReadOnlyMultiLineString(this);
        }
        #endregion

        #region 特殊処理メソッド

        /// <summary>
        /// 指定した行の文字列の長さを返します。
        /// </summary>
        /// <param name="lineIndex">長さを返す行。</param>
        /// <returns><paramref name="lineIndex"/> の文字列の長さ。</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="lineIndex"/> が 0 未満か行数内にありません。
        /// </exception>
        public int GetLineLength(int lineIndex)
        {
            this.RaiseExceptionIfDisposed();
            // The scan runs only when the requested line may be the last known entry, so the
            // returned length, which excludes the separator, is final.
            if (_inspected < _string.Length && lineIndex + 1 >= _lines.Count)
                this.UpdateLineIndex(-1, lineIndex);
            if (lineIndex < 0 || lineIndex >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return _lines[lineIndex].Length;
        }

        /// <summary>
        /// 指定した行の先頭のインデックスを返します。
        /// </summary>
        /// <param name="lineIndex">インデックスを返す行。</param>
        /// <returns><paramref name="lineIndex"/> の文字列の先頭のインデックス。</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="lineIndex"/> が 0 未満か行数内にありません。
        /// </exception>
        public int GetCharIndex(int lineIndex)
        {
            this.RaiseExceptionIfDisposed();
            // Same lazy scan and range check as GetLineLength; the result is the offset of the
            // line's first character.
            if (_inspected < _string.Length && lineIndex + 1 >= _lines.Count)
                this.UpdateLineIndex(-1, lineIndex);
            if (lineIndex < 0 || lineIndex >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return _lines[lineIndex].Index;
        }

        /// <summary>
        /// 指定した文字がある行を返します。
        /// </summary>
        /// <param name="charIndex">含む行を返すチャーインデックス。</param>
        /// <returns><paramref name="charIndex"/> の文字を含む行のインデックス。</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="charIndex"/> が 0 未満か文字内にありません。
        /// </exception>
        public int GetLineIndex(int charIndex)
        {
            this.RaiseExceptionIfDisposed();
            // charIndex must lie inside the text, so this always throws on empty text.
            if (charIndex < 0 || charIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // A full scan is needed because the search below reads entries anywhere in the table.
            this.UpdateLineIndex(-1, -1);
            int minIndex = 0;
            int maxIndex = _lines.Count - 1;
            // The first guess assumes lines of even length: for "ab\ncd\nef", length 8 with lines
            // at 0, 3 and 6, charIndex 4 gives (int)(2 * 4 / 8.0) = 1.
            int tryIndex = (int)(maxIndex * (charIndex > 0 ? (double)charIndex / _string.Length : 0));
            // The loop keeps the answer between minIndex and maxIndex, and tryIndex stays below
            // maxIndex while they differ, so _lines[tryIndex + 1] is always a valid entry.
            while (minIndex < maxIndex)
            {
                if (charIndex < _lines[tryIndex].Index)
                {
                    maxIndex = (tryIndex) - 1;
                    tryIndex = (maxIndex - minIndex) / 2 + minIndex;
                }
                else
                {
                    if (charIndex < _lines[tryIndex + 1].Index)
                        break;
                    minIndex = tryIndex + 1;
                    tryIndex = (maxIndex - minIndex) / 2 + minIndex;
                }
            }
            return tryIndex;
        }

        /// <summary>
        /// 最初に出現する同じ内容の行のインデックスを返します。
        /// </summary>
        /// <param name="value">検索する文字列。</param>
        /// <returns><paramref name="value"/> がオブジェクト内で最初に出現する位置のインデックス。指定した値が見つからない場合は -1。</returns>
        public int FindLineString(string value)
        {
            return this.FindLineString(value, 0);
        }

        /// <summary>
        /// 最初に出現する同じ内容の行のインデックスを返します。
        /// </summary>
        /// <param name="value">検索する文字列。</param>
        /// <param name="startLine">検索を開始する行番号。</param>
        /// <returns><paramref name="value"/> がオブジェクト内で最初に出現する位置のインデックス。指定した値が見つからない場合は -1。</returns>
        public int FindLineString(string value, int startLine)
        {
            this.RaiseExceptionIfDisposed();
            // Every line from startLine on is compared through the indexer with ordinal string
            // equality; a negative startLine makes the indexer throw, and a startLine past the
            // last line returns -1.
            this.UpdateLineIndex(-1, -1);
            for (int i = startLine; i < _lines.Count; i++)
                if (this[i] == value)
                    return i;
            return -1;
        }

        /// <summary>
        /// 現在のオブジェクト内の指定した位置にある文字を返します。
        /// </summary>
        /// <param name="index">文字の位置。</param>
        /// <returns>位置 <paramref name="index"/> にあるオブジェクトの文字。</returns>
        public char GetChar(int index)
        {
            this.RaiseExceptionIfDisposed();
            if (index < 0 || index >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // This reads the builder directly and needs no line scan.
            return _string[index];
        }

        /// <summary>
        /// 現在のオブジェクトから部分組み合わせ文字列を取得します。
        /// </summary>
        /// <param name="startLine">部分文字列の先頭となる行。</param>
        /// <returns>行 <paramref name="startLine"/> から始まるこのインスタンス内に含まれる部分文字列。</returns>
        public MultiLineString SubString(int startLine)
        {
            this.RaiseExceptionIfDisposed();
            // The full scan has to come before the check so the line count is final.
            this.UpdateLineIndex(-1, -1);
            if (startLine < 0 || startLine >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return this.SubString(startLine, _lines.Count - startLine);
        }

        /// <summary>
        /// 現在のオブジェクトから部分組み合わせ文字列を取得します。
        /// </summary>
        /// <param name="startLine">部分文字列の先頭となる行。</param>
        /// <param name="lines">部分文字列の長さ。</param>
        /// <returns>行 <paramref name="startLine"/> から始まるこのインスタンス内に含まれる部分文字列。</returns>
        public MultiLineString SubString(int startLine, int lines)
        {
            this.RaiseExceptionIfDisposed();
            this.UpdateLineIndex(-1, -1);
            if (startLine < 0 || startLine >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // Zero lines gives an empty instance with the same separators, rather than reading a
            // range.
            if (startLine + lines > _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            else if (lines == 0)
                return new MultiLineString("", _defaultSeparator, _separators);
            // The range runs from the first line's start to the end of the last line's text,
            // leaving out its trailing separator; for "a\nb\nc", SubString(0, 2) spans 3
            // characters and gives "a\nb".
            int length = _lines[startLine + lines - 1].Index + _lines[startLine + lines - 1].Length - _lines[startLine].Index;
            string value = _string.ToString(_lines[startLine].Index, length);
            return new MultiLineString(value, _defaultSeparator, _separators);
        }

        /// <summary>
        /// この <see cref="MultiLineString"/> クラスの各行を文字列の配列の指定した位置にコピーします。
        /// </summary>
        /// <param name="array"><see cref="MultiLineString"/> クラスの各行のコピー先の System.String 配列。</param>
        /// <param name="arrayIndex"><paramref name="array"/> の 0 から始まるインデックス。ここから、<see cref="MultiLineString"/> クラスの各行のコピーが始まります。</param>
        /// <exception cref="ArgumentSmallOfSizeException"><paramref name="array"/> が小さすぎます。</exception>
        public void CopyTo(string[] array, int arrayIndex)
        {
            this.RaiseExceptionIfDisposed();
            // The array must hold every line from arrayIndex on, otherwise
            // ArgumentSmallOfSizeException is thrown before anything is written.
            this.UpdateLineIndex(-1, -1);
            if (array.Length < arrayIndex + _lines.Count)
                throw new ArgumentSmallOfSizeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            for (int i = 0; i < _lines.Count; i++)
                array[arrayIndex + i] = this[i];
        }

        /// <summary>
        /// この <see cref="MultiLineString"/> クラスの指定された位置からの文字を文字の配列の指定した位置にコピーします。
        /// </summary>
        /// <param name="sourceIndex">この <see cref="MultiLineString"/> クラスからのコピー元の開始位置。</param>
        /// <param name="destination"><paramref name="sourceIndex"/> からコピーされた <see cref="MultiLineString"/> クラスのサブストリング別 Char 配列。</param>
        /// <param name="destinationIndex">コピーが開始される、<paramref name="destination"/> 内の開始位置。</param>
        /// <param name="charCount">コピーするの最大数の <see cref="System.Char"/>。</param>
        public void CopyTo(int sourceIndex, char[] destination, int destinationIndex, int charCount)
        {
            this.RaiseExceptionIfDisposed();
            // sourceIndex must lie inside the text, so copying from empty text always throws; the
            // chunked Append and Insert overloads only call this inside loops that skip empty
            // sources.
            if (sourceIndex < 0 || sourceIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            if (destinationIndex < 0 || destinationIndex >= destination.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[2].Name);
            if (sourceIndex + charCount > _string.Length || destinationIndex + charCount > destination.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[3].Name);
            _string.CopyTo(sourceIndex, destination, destinationIndex, charCount);
        }

        /// <summary>
        /// この <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列を返します。
        /// </summary>
        /// <returns>この <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列。</returns>
        public string[] ToArray()
        {
            this.RaiseExceptionIfDisposed();
            // The scan is skipped when the whole text is already scanned, so repeated calls reuse
            // the table.
            if (_inspected < _string.Length)
                this.UpdateLineIndex(-1, -1);
            return this.ToArray(0, _lines.Count);
        }

        /// <summary>
        /// 指定された行から始まるこの <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列を返します。
        /// </summary>
        /// <param name="lineIndex">コピーの開始位置。</param>
        /// <returns>行 <paramref name="lineIndex"/> から始まるこの <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列。</returns>
        public string[] ToArray(int lineIndex)
        {
            this.RaiseExceptionIfDisposed();
            if (_inspected < _string.Length)
                this.UpdateLineIndex(-1, -1);
            // The count is taken from the scanned table, so lineIndex through the last line is
            // returned.
            return ToArray(lineIndex, _lines.Count - lineIndex);
        }

        /// <summary>
        /// 指定された行から指定された文字の長さまでの範囲を持つこの <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列を返します。
        /// </summary>
        /// <param name="lineIndex">コピーの開始位置。</param>
        /// <param name="lines">コピーの最大行。</param>
        /// <returns>行 <paramref name="lineIndex"/> から始まり <paramref name="lines"/> で指定された行までの範囲を持つこの <see cref="MultiLineString"/> クラスの現在の文字列の 1 行のコピーを含む <see cref="System.String"/> 配列。</returns>
        public string[] ToArray(int lineIndex, int lines)
        {
            this.RaiseExceptionIfDisposed();
            // The pre-scan makes the entries through line lineIndex + lines available before the
            // range checks.
            if (_inspected < _string.Length && lineIndex + lines >= _lines.Count)
                this.UpdateLineIndex(-1, lineIndex + lines);
            if (lineIndex < 0 || lineIndex >= _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            if (lineIndex + lines > _lines.Count)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            string[] values = new string[lines];
            // lines is reused as the exclusive end line, so the loop covers lineIndex through
            // lineIndex + lines - 1 while the result slot is i - lineIndex.
            lines += lineIndex;
            for (int i = lineIndex; i < lines; i++)
            {
                Line line = _lines[i];
                values[i - lineIndex] = _string.ToString(line.Index, line.Length);
            }
            return values;
        }

        /// <summary>
        /// この <see cref="MultiLineString"/> クラスの文字列表現を返します。
        /// </summary>
        /// <returns>現在の <see cref="MultiLineString"/> クラスの文字列表現。</returns>
        public override string ToString()
        {
            this.RaiseExceptionIfDisposed();
            // The whole buffer is returned with its separators as stored.
            return _string.ToString();
        }

        /// <summary>
        /// このインスタンスの指定位置からの部分文字列を返します。
        /// </summary>
        /// <param name="startIndex">部分文字列の開始インデックス。</param>
        /// <returns>このインスタンスの部分文字列。</returns>
        public virtual string ToString(int startIndex)
        {
            this.RaiseExceptionIfDisposed();
            // startIndex must lie inside the text, so this always throws on empty text.
            if (startIndex < 0 || startIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            return _string.ToString(startIndex, _string.Length - startIndex);
        }

        /// <summary>
        /// このインスタンスの指定範囲の部分文字列を返します。
        /// </summary>
        /// <param name="startIndex">部分文字列の開始インデックス。</param>
        /// <param name="length">部分文字列の長さ。</param>
        /// <returns>このインスタンスの部分文字列。</returns>
        public virtual string ToString(int startIndex, int length)
        {
            this.RaiseExceptionIfDisposed();
            if (startIndex < 0 || startIndex >= _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[0].Name);
            // Only the end of the range is checked against the text; the start is checked above.
            if (startIndex + length > _string.Length)
                throw new ArgumentOutOfRangeException(new StackFrame().GetMethod().GetParameters()[1].Name);
            return _string.ToString(startIndex, length);
        }
        #endregion
        #region 内部処理メソッド

        /// <summary>
        /// 行インデックスの初期化を行います。
        /// </summary>
        private void InitializeComponent()
        {
            for (int i = 0; i < _separators.Length; i++)
                _maxLength = Math.Max(_maxLength, _separators[i].Length);
            _inspected = 0;
            _lines = new List<Line>();
            _lines.Add(new Line(0, 0));
        }

        /// <summary>
        /// 指定位置までのインデックスを更新します。
        /// </summary>
        /// <param name="charIndex">走査する文字インデックス。</param>
        /// <param name="lineIndex">インデックスを返す行。</param>
        /// <returns>現在の MultiLineString オブジェクトの行数。</returns>
        protected int UpdateLineIndex(int charIndex, int lineIndex)
        {
            // Line lineIndex is complete once line lineIndex + 1 exists, that is when Count
            // reaches lineIndex + 2; for lineIndex 0 the scan stops at the second entry.
            int linesPlusDefaultLines = lineIndex + 2;
            // A non-negative charIndex scans only up to charIndex + 1, capped at the text length,
            // while a negative value scans the whole text.
            int newerIndex = charIndex >= 0 ? Math.Min(charIndex + 1, _string.Length) : _string.Length;
            while (_inspected < newerIndex)
            {
                // Each step looks at a window of up to _maxLength characters at _inspected,
                // shorter near the end, so it can hold the longest separator.
                string str = _string.ToString(_inspected, Math.Min(_maxLength, _string.Length - _inspected));
                // Separators are tried in array order and the first match wins; with the default
                // order "\r\n" is one break, but with {"\r", "\n"} the text "a\r\nb" splits into
                // "a", "" and "b".
                for (int i = 0; i < _separators.Length; i++)
                {
                    // The comparison limits both substrings to the separator's length, so a window
                    // shorter than the separator near the end cannot match it.
                    if (string.Compare(_separators[i], 0, str, 0, _separators[i].Length) == 0)
                    {
                        Line line = _lines[_lines.Count - 1];
                        // The current last line is closed at the separator's position, so its
                        // length excludes the separator, and the changed entry is written back
                        // into the list.
                        line.Length = _inspected - line.Index;
                        _lines[_lines.Count - 1] = line;
                        // The new line starts right after the separator with a provisional length
                        // of 0, which is fixed later when its own end is found.
                        _lines.Add(new Line(_inspected + _separators[i].Length, 0));
                        _inspected += _separators[i].Length;
                        // An early return leaves _inspected at the start of the new line and its
                        // length at 0; the next call resumes from there.
                        if (lineIndex >= 0 && _lines.Count >= linesPlusDefaultLines)
                            return _lines.Count;
                        // Stepping back by one offsets the increment below, so the scan continues
                        // right after the separator; for "\r\n" at 1, _inspected goes to 3, then
                        // 2, then 3.
                        _inspected--;
                        break;
                    }
                }
                _inspected++;
            }
            // The last line's length is set to the scanned extent; if the scan stopped at
            // charIndex + 1 inside a line, this is partial and is computed again from its start on
            // the next scan.
            Line newLine = _lines[_lines.Count - 1];
            newLine.Length = _inspected - newLine.Index;
            _lines[_lines.Count - 1] = newLine;
            return _lines.Count;
        }

        /// <summary>
        /// 指定位置からの行インデックスをリセットします。
        /// </summary>
        /// <param name="charIndex">省略しない文字インデックス。</param>
        protected void ResetLineIndex(int charIndex)
        {
            // Backing off by _maxLength rescans any separator that may cross the edit point:
            // "ab\r" has lines at 0 and 3, and appending "\nc" resets from 1, so the scan finds
            // "\r\n" at 2 and the second line starts at 4.
            charIndex -= _maxLength;
            // When the scan has not reached the backed-off point, no entry depends on the edited
            // text and the table stays as is.
            if (_inspected < charIndex)
                return;
            else if (charIndex <= 0)
            {
                // An edit close to the start discards the whole table and returns to the initial
                // single empty line.
                _inspected = 0;
                _lines.Clear();
                _lines.Add(new Line(0, 0));
                return;
            }
            // This is the resume point when no entry starts after charIndex; the last line's
            // length is then recomputed from its start on the next scan.
            _inspected = charIndex;
            for (int i = 0; i < _lines.Count; i++)
            {
                // _lines[0] starts at 0 and charIndex is positive here, so a match is never at i =
                // 0 and _lines[i - 1] exists.
                if (charIndex < _lines[i].Index)
                {
                    _lines.RemoveRange(i, _lines.Count - i);
                    // 区切り文字の途中からは走査せず、前の行の末尾から走査します
                    _inspected = Math.Min(charIndex, _lines[i - 1].Index + _lines[i - 1].Length);
                    return;
                }
            }

        }
        #endregion

        #region COM公開用メソッド

        /// <summary>
        /// The explicit COM members forward to the public methods and cast the result, which those
        /// methods return as this instance, back to MultiLineString.
        /// </summary>
        MultiLineString IComMultiLineString.Append(string value)
        {
            return this.Append(value) as MultiLineString;
        }

        MultiLineString IComMultiLineString.AppendFormat(string format, params object[] args)
        {
            // The COM form formats with the current culture and goes through Append(string), so
            // the disposal check happens there.
            return this.Append(string.Format(format, args)) as MultiLineString;
        }

        MultiLineString IComMultiLineString.AppendLine(string value)
        {
            return this.AppendLine(value) as MultiLineString;
        }

        MultiLineString IComMultiLineString.Insert(int index, string value, int count)
        {
            return this.Insert(index, value, count) as MultiLineString;
        }

        MultiLineString IComMultiLineString.Remove(int startIndex, int length)
        {
            return this.Remove(startIndex, length) as MultiLineString;
        }

        MultiLineString IComMultiLineString.RemoveLine(int lineIndex, int lines)
        {
            return this.RemoveLine(lineIndex, lines) as MultiLineString;
        }

        MultiLineString IComMultiLineString.Replace(string oldValue, string newValue, int startIndex, int length)
        {
            return this.Replace(oldValue, newValue, startIndex, length) as MultiLineString;
        }

        #endregion

        #region インターフェイス実装

        int ICollection<string>.Count
        {
            get
            {
                this.RaiseExceptionIfDisposed();
                // Count is the line count, which forces a full scan of the text.
                return this.Lines;
            }
        }

        void ICollection<string>.Add(string item)
        {
            this.RaiseExceptionIfDisposed();
            // Add puts the default separator before the item, so it becomes a new last line; "a"
            // becomes "a\r\nb" after Add("b"), while on empty text the result is an empty first
            // line followed by the item.
            this.Append(_defaultSeparator + item);
        }

        bool ICollection<string>.Contains(string item)
        {
            this.RaiseExceptionIfDisposed();
            // The search goes through FindLineString, so it compares whole line texts, not
            // substrings.
            return this.FindLineString(item) != -1;
        }

        bool ICollection<string>.Remove(string item)
        {
            this.RaiseExceptionIfDisposed();
            // Only the first matching line is removed, together with its separator through
            // RemoveLine.
            int index = this.FindLineString(item);
            if (index != -1)
                this.RemoveLine(index, 1);
            return index != -1;
        }

        int IList<string>.IndexOf(string value)
        {
            this.RaiseExceptionIfDisposed();
            return FindLineString(value);
        }

        void IList<string>.Insert(int lineIndex, string value)
        {
            this.RaiseExceptionIfDisposed();
            // GetCharIndex requires an existing line, so lineIndex equal to the line count throws;
            // inserting value plus the separator at that line's start shifts the old line down,
            // and "a\r\nb" with Insert(1, "x") becomes "a\r\nx\r\nb".
            int index = this.GetCharIndex(lineIndex);
            this.Insert(index, value + _defaultSeparator);
        }

        void IList<string>.RemoveAt(int lineIndex)
        {
            this.RaiseExceptionIfDisposed();
            // Removes one line with its separator, following the rules of RemoveLine.
            this.RemoveLine(lineIndex, 1);
        }

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            // As an iterator, this body starts at the first MoveNext, so the disposal check, the
            // version capture and the full scan happen then rather than when the enumerator is
            // created.
            this.RaiseExceptionIfDisposed();
            int version = _version;
            this.UpdateLineIndex(-1, -1);
            for (int i = 0; i < _lines.Count; i++)
            {
                yield return this[i];
                // The check runs after the caller's loop body resumes the iterator, so an edit
                // made while handling a line throws on the next MoveNext.
                if (version != _version)
                    throw new InvalidOperationException();
            }
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Same lazy iterator as the generic form, yielding the lines as objects.
            this.RaiseExceptionIfDisposed();
            int version = _version;
            this.UpdateLineIndex(-1, -1);
            for (int i = 0; i < _lines.Count; i++)
            {
                yield return this[i];
                if (version != _version)
                    throw new InvalidOperationException();
            }
            yield break;
        }

        #endregion

        MultiLineString(SerializationInfo info, StreamingContext context)
        {
            // The keys match those written by GetObjectData; only the text and the separators are
            // restored, and the line table is rebuilt.
            _defaultSeparator = info.GetString("DefaultSeparator");
            _separators = (string[])info.GetValue("Separator", typeof(string[]));
            _string = (StringBuilder)info.GetValue("String", typeof(StringBuilder));
            // InitializeComponent sets _maxLength and the empty table, and the full scan rebuilds
            // every line entry before the object is used.
            this.InitializeComponent();
            this.UpdateLineIndex(-1, -1);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.RaiseExceptionIfDisposed();
            // These three keys are everything stored; _lines, _inspected and _version are rebuilt
            // or start over when the object is deserialized.
            info.AddValue("DefaultSeparator", _defaultSeparator);
            info.AddValue("Separator", _separators, typeof(string[]));
            info.AddValue("String", _string, typeof(StringBuilder));
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            // No schema is supplied for the custom XML layout written by WriteXml.
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // An empty element leaves the current state unchanged.
            if (!reader.IsEmptyElement)
            {
                XmlSerializer xsInt = new XmlSerializer(typeof(int));
                XmlSerializer xsByteArray = new XmlSerializer(typeof(byte[]));
                // This moves past the enclosing start element to the first child, Separator.
                reader.Read();

                reader.ReadStartElement("Separator");
                reader.ReadStartElement("Length");
                // The separator count comes first and sizes the array that the Item0, Item1 and
                // later elements fill.
                _separators = new string[(int)xsInt.Deserialize(reader)];
                reader.ReadEndElement();
                for (int i = 0; i < _separators.Length; i++)
                {
                    reader.ReadStartElement("Item" + i.ToString());
                    // Each separator is stored as UTF-16 bytes in a byte array element, matching
                    // WriteXml's encoding.
                    _separators[i] = Encoding.Unicode.GetString(
                        xsByteArray.Deserialize(reader) as byte[]);
                    reader.ReadEndElement();
                }
                reader.ReadEndElement();
                // 常に使用する区切り文字は保存されないため、読み込んだ区切り文字に含まれなければ先頭の区切り文字を使用します
                if (Array.IndexOf(_separators, _defaultSeparator) < 0)
                    _defaultSeparator = _separators[0];
                // Reinitializing after the separators change resets _maxLength, _inspected and
                // _lines for the new set.
                this.InitializeComponent();

                reader.ReadStartElement("Strings");
                reader.ReadStartElement("Length");
                // This is the total character count; the loop reads one Item element per 8192
                // characters, so 20000 characters mean Item0, Item1 and Item2.
                int strLength = (int)xsInt.Deserialize(reader);
                reader.ReadEndElement();
                for (int i = 0; i < strLength; i += _blockLength)
                {
                    reader.ReadStartElement("Item" + (i / _blockLength).ToString());
                    // Each decoded chunk is appended to _string as it stands.
                    _string.Append(Encoding.Unicode.GetString(
                        xsByteArray.Deserialize(reader) as byte[]));
                    reader.ReadEndElement();
                }
                reader.ReadEndElement();
                // The second end element closes the enclosing element entered by the Read call
                // above.
                reader.ReadEndElement();
                // A full scan rebuilds the line table for the loaded text.
                this.UpdateLineIndex(-1, -1);
            }
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            this.RaiseExceptionIfDisposed();
            XmlSerializer xsInt = new XmlSerializer(typeof(int));
            XmlSerializer xsByteArray = new XmlSerializer(typeof(byte[]));

            writer.WriteStartElement("Separator");
            writer.WriteStartElement("Length");
            // Writes the Separator element's count and UTF-16 byte items, which ReadXml reads back
            // in the same order; _defaultSeparator itself is not written.
            xsInt.Serialize(writer, _separators.Length);
            writer.WriteEndElement();
            for (int i = 0; i < _separators.Length; i++)
            {
                writer.WriteStartElement("Item" + i.ToString());
                xsByteArray.Serialize(writer, Encoding.Unicode.GetBytes(_separators[i]));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Strings");
            writer.WriteStartElement("Length");
            xsInt.Serialize(writer, _string.Length);
            writer.WriteEndElement();
            // The text is written in chunks of up to 8192 characters named Item0, Item1 and so on,
            // each serialized as a byte array of UTF-16 code units.
            for (int i = 0; i < _string.Length; i += _blockLength)
            {
                writer.WriteStartElement("Item" + (i / _blockLength).ToString());
                xsByteArray.Serialize(writer, Encoding.Unicode.GetBytes(
                    _string.ToString(i, Math.Min(_string.Length - i, _blockLength))));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// 行を列挙する列挙子を返します。
        /// </summary>
        /// <returns>現在の<see cref="T:System.Collections.IEnumerator">IEnumerator</see>。</returns>
        /// <filterpriority>2</filterpriority>
        IEnumerator IComMultiLineString.GetEnumerator()
        {
            // The COM enumerator reuses the non-generic iterator, so it has the same version check
            // and lazy start.
            return ((IEnumerable)this).GetEnumerator();
        }

        #region 内部クラス

        /// <summary>
        /// 行のインデックスと行の文字の長さを格納します。
        /// </summary>
        [ComVisible(false)]
        protected class Line
        {
            /// <summary>
            /// 行が始まる文字のインデックスを表します。
            /// </summary>
            public int Index;
            /// <summary>
            /// 行の文字の長さを表します。
            /// </summary>
            public int Length;

            /// <summary>
            /// 行のインデックスと行の文字の長さを格納します。
            /// </summary>
            /// <param name="index">行が始まる文字のインデックス。</param>
            /// <param name="length">行の文字の長さ。</param>
            public Line(int index, int length)
            {
                // Index is the offset of the line's first character and Length counts its
                // characters without the separator that ends it.
                this.Index = index;
                this.Length = length;
            }
        }

        #endregion
    }
}
