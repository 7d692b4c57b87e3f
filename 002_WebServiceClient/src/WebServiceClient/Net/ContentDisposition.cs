/*
 * Parses a Content-Disposition header value into a disposition type, a parameter collection, and
 * typed filename, size, creation-date and modification-date fields, and exposes the parameters as
 * HeaderNameValue pairs to .NET and COM callers. The constructor sets sentinel defaults and calls
 * ParseValue only for non-empty input. ParseValue first tries one anchored regex over the whole
 * value. Any field still unset afterward is filled by a looser per-field regex, and those
 * fallbacks also add what they find to the parameter collection. All enumerators walk that same
 * collection.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダに記述された Content-Disposition を表すクラスです。
    /// </summary>
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( IContentDisposition ) )]
    [ComVisible( true )]
    public class ContentDisposition : IContentDisposition, IEnumerable<HeaderNameValue>, IEnumerable {
        /// <summary>
        /// The raw header value; the constructor turns null into an empty string, so this is never
        /// null afterward.
        /// </summary>
        protected string _contentDisposition;
        protected string _dispositionType;
        protected string _filename;
        /// <summary>
        /// -1 means no size was found; ParseValue's fallback step checks for this sentinel.
        /// </summary>
        protected long _size;
        /// <summary>
        /// DateTime.MinValue means no creation date was found; the modification date uses the same
        /// sentinel.
        /// </summary>
        protected DateTime _creationDate;
        protected DateTime _modificationDate;
        /// <summary>
        /// A default NameValueCollection compares keys case-insensitively, so lookups such as
        /// "filename" also match "FileName".
        /// </summary>
        protected NameValueCollection _parameters;

        // RFC 822 の日時 (曜日は省略可能)
        private static readonly string[] DateFormats = { "ddd, d MMM yyyy HH':'mm':'ss zzz", "d MMM yyyy HH':'mm':'ss zzz" };

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="contentDisposition">ヘッダから抽出した要素</param>
        public ContentDisposition( string contentDisposition ) {
            this._parameters = new NameValueCollection();
            this._contentDisposition = contentDisposition ?? "";
            this._size = -1;
            this._creationDate = DateTime.MinValue;
            this._modificationDate = DateTime.MinValue;

            // For empty or null input, DispositionType and Filename stay null, Size stays -1 and
            // both dates stay MinValue.
            if ( this._contentDisposition != "" ) {
                this.ParseValue();
            }
        }

        /// <summary>
        /// 指定したパラメータを取得します。
        /// </summary>
        public string this[string name] {
            get { return this._parameters[name]; }
        }

        /// <summary>
        /// パラメータ数を取得します。
        /// </summary>
        public int Count {
            get { return this._parameters.Count; }
        }

        /// <summary>
        ///  disposition の種類を取得します。
        /// </summary>
        public string DispositionType {
            get { return this._dispositionType; }
        }

        /// <summary>
        /// ファイル名を取得します。
        /// </summary>
        public string Filename {
            get { return this._filename; }
        }

        /// <summary>
        /// ペイロードのサイズを取得します。
        /// </summary>
        public long Size {
            get { return this._size; }
        }

        /// <summary>
        /// ペイロードの作成日時 (Date) を取得します。
        /// </summary>
        public DateTime CreationDate {
            get { return this._creationDate; }
        }

        /// <summary>
        /// ペイロードの更新日時 (Date) を取得します。
        /// </summary>
        public DateTime ModificationDate {
            get { return this._modificationDate; }
        }

        /// <summary>
        /// 初期化時に指定した情報を元に Content-disposition の値を解析します。
        /// </summary>
        protected virtual void ParseValue() {
            // The pattern matches a leading disposition token, then repeated "; key=value" pairs.
            // A key may end in "*" or "*N*" for RFC 2231 forms. A value is either quoted with
            // matching quotes, taken lazily, or a run of non-whitespace. It is anchored at both
            // ends, so one malformed pair makes the whole match fail and leaves everything to the
            // fallbacks below.
            Regex regex = new Regex( @"^(?<disposition>[\w-\.]+)(;(?:\s*)(?<key>[\w-\.]+((?<d>\*)(\d+\k<d>)?)?)\s*=(?<value>((?<q>(""|')).*?\k<q>|\S+));?(?:\S*))*$" );
            Match match = regex.Match( this._contentDisposition );
            if ( match.Success ) {
                CaptureCollection capKeys = match.Groups["key"].Captures;
                CaptureCollection capValues  = match.Groups["value"].Captures;
                // Each repetition of the pair group captures exactly one key and one value, so the
                // two capture lists line up by index.
                for ( int i = 0; i < capKeys.Count; i++ ) {
                    string key = capKeys[i].Value;
                    string value = capValues[i].Value;
                    // The non-whitespace alternative can swallow a trailing semicolon;
                    // "attachment; size=10;" yields "10;", which is trimmed to "10".
                    if ( value[value.Length - 1] == ';' ) {
                        value = value.Substring( 0, value.Length - 1 );
                    }
                    // Quoted values are at least two characters long; the first and last
                    // characters are dropped, so "\"a.txt\"" becomes a.txt.
                    if ( value.Length >= 2 ) {
                        if ( value[0] == '\'' || value[0] == '\"' ) {
                            value = value.Substring( 1, value.Length - 2 );
                        }
                    }
                    // A repeated key gets its values concatenated: filename="a" twice gives "aa".
                    if ( this._parameters[key] == null ) {
                        this._parameters.Add( key, value );
                    } else {
                        this._parameters[key] += value;
                    }
                }

                this._dispositionType = match.Groups["disposition"].Value;
                this._filename = this._parameters["filename"];

                // long.Parse and DateTime.ParseExact throw on text that does not fit, and the
                // exception leaves the constructor.
                this._size = this._parameters["size"] == null ? -1 : long.Parse( this._parameters["size"] );
                this._creationDate = this._parameters["creation-date"] == null ? DateTime.MinValue : DateTime.ParseExact( this._parameters["creation-date"], DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                this._modificationDate = this._parameters["modification-date"] == null ? DateTime.MinValue : DateTime.ParseExact( this._parameters["modification-date"], DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );

                if ( this._filename != null ) {
                    this._filename = StringHelper.RFC2183Decode( this._filename );
                }
            }

            // Reached when the anchored match failed. For example, "attachment; filename=a b.txt"
            // has an unquoted space, so only the leading token "attachment" is recovered here.
            if ( this._dispositionType == null ) {
                regex = new Regex( @"^\s*(?<disposition>[\w-\.]+)" );
                match = regex.Match( this._contentDisposition );
                if ( match.Success ) {
                    this._dispositionType = match.Groups["disposition"].Value;
                }
            }

            if ( this._filename == null ) {
                // Case-insensitive and limited to token characters, so for the example above the
                // filename becomes "a". When the anchored match has failed, the collection is
                // still empty, so Add introduces the key.
                regex = new Regex( @"[\s;]\s*filename\s*=\s*(?<filename>[\w-\.]+)", RegexOptions.IgnoreCase );
                match = regex.Match( this._contentDisposition );
                if ( match.Success ) {
                    this._filename = StringHelper.RFC2183Decode( match.Groups["filename"].Value );
                    this._parameters.Add( "filename", this._filename );
                }
            }

            // RFC 2231 forms: a single "filename*", or numbered parts "filename*0*",
            // "filename*1*", and so on, collected in order until the first missing number and
            // decoded together.
            if ( this._filename == null ) {
                if ( this._parameters["filename*"] != null ) {
                    this._filename = StringHelper.RFC2231Decode( new string[] { this._parameters["filename*"] } );
                } else if ( this._parameters["filename*0*"] != null ) {
                    List<string> values = new List<string>();

                    int part = 0;
                    while ( true ) {
                        string value = this._parameters["filename*" + part.ToString() + "*"];
                        if ( value == null ) {
                            break;
                        }

                        values.Add( value );
                        ++part;
                    }

                    this._filename = StringHelper.RFC2231Decode( values.ToArray() );
                }
            }

            // The size fallback accepts only digits. The value is written back to the parameters
            // so the indexer and enumeration see it.
            if ( this._size == -1 ) {
                regex = new Regex( @"[\s;]\s*size\s*=\s*(?<size>[0-9]+)" );
                match = regex.Match( this._contentDisposition );
                if ( match.Success ) {
                    this._size = long.Parse( match.Groups["size"].Value );
                    this._parameters.Add( "size", this._size.ToString() );
                }
            }

            if ( this._creationDate == DateTime.MinValue ) {
                // Allows an optional opening quote and stops at a semicolon or quote. The parsed
                // date is stored back through DateTime.ToString(), so the parameter text follows
                // the current culture rather than the header text.
                regex = new Regex( @"[\s;]\s*creation-date\s*=\s*""?(?<creation>[^;""]+)" );
                match = regex.Match( this._contentDisposition );
                if ( match.Success ) {
                    this._creationDate = DateTime.ParseExact( match.Groups["creation"].Value, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                    this._parameters.Add( "creation-date", this._creationDate.ToString() );
                }
            }

            if ( this._modificationDate == DateTime.MinValue ) {
                regex = new Regex( @"[\s;]\s*modification-date\s*=\s*""?(?<modification>[^;""]+)" );
                match = regex.Match( this._contentDisposition );
                if ( match.Success ) {
                    this._modificationDate = DateTime.ParseExact( match.Groups["modification"].Value, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None );
                    this._parameters.Add( "modification-date", this._modificationDate.ToString() );
                }
            }
        }

        /// <summary>
        /// Yields a new HeaderNameValue per key. For a key holding several values, the
        /// NameValueCollection indexer returns them comma-joined.
        /// </summary>
        IEnumerator<HeaderNameValue> IEnumerable<HeaderNameValue>.GetEnumerator() {
            foreach ( string key in this._parameters.Keys ) {
                yield return new HeaderNameValue( key, this._parameters[key] );
            }
        }

        IEnumerator IEnumerable.GetEnumerator() {
            foreach ( string key in this._parameters.Keys ) {
                yield return new HeaderNameValue( key, this._parameters[key] );
            }
        }

        int IContentDisposition.Size {
            // The COM view narrows the long to int; the -1 sentinel stays -1.
            get { return ( int ) this._size; }
        }

        IEnumerator IContentDisposition.GetEnumerator() {
            // Reuses the non-generic enumerator so COM clients see the same pairs.
            return ( ( IEnumerable ) this ).GetEnumerator();
        }
    }
}
