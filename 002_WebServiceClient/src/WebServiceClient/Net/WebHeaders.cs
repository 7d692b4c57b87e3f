/*
 * Copies the headers of a server response into an ordered name-to-value map once, when the object
 * is constructed, and after that only reads from it: by position, by name or by enumeration. Each
 * read by position or by enumeration wraps the stored pair in a new HeaderNameValue, so callers
 * get fresh objects that share only the strings. The COM-facing enumerator goes through the
 * non-generic one, so COM and .NET clients see the same order.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace WebServiceClient.Net {
    /// <summary>
    /// HTTP ヘッダに含まれているフィールドのコレクションを表します。
    /// </summary>
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( IWebHeaders ) )]
    [ComVisible( true )]
    public class WebHeaders : IWebHeaders, IEnumerable<HeaderNameValue>, IEnumerable {
        protected Collections.OrderedDictionary<string, string> _headers;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="headers">サーバーから返されたヘッダを格納したオブジェクト</param>
        public WebHeaders( System.Net.WebHeaderCollection headers ) {
            this._headers = new Collections.OrderedDictionary<string, string>();

            // Walks the response collection by index so the copy keeps the server's order. Each
            // GetKey(i)/headers[i] pair is one field name with its value string, and several
            // values of one name arrive already joined by the collection.
            for ( int i = 0; i < headers.Count; ++i ) {
                this._headers.Add( headers.GetKey( i ), headers[i] );
            }
        }

        /// <summary>
        /// 指定した番号に位置するヘッダのフィールド名と値を取得します。
        /// </summary>
        public HeaderNameValue this[int index] {
            // Keys[index] and the positional indexer must address the same entry. A new wrapper is
            // built on every read, so two reads of the same index do not return the same object.
            get { return new HeaderNameValue( this._headers.Keys[index], this._headers[index] ); }
        }

        /// <summary>
        /// ヘッダのフィールド名/値の登録数を取得します。
        /// </summary>
        public int Count {
            get { return this._headers.Count; }
        }

        /// <summary>
        /// ヘッダ フィールドが含まれているかどうかを判定します。
        /// </summary>
        /// <param name="name">ヘッダのフィールド名</param>
        /// <returns>指定したフィールドが含まれているかどうか</returns>
        public bool Contains( string name ) {
            return this._headers.ContainsKey( name );
        }

        /// <summary>
        /// 指定したヘッダ フィールドの値を取得します。
        /// </summary>
        /// <param name="name">ヘッダのフィールド名</param>
        public string GetValue( string name ) {
            return this._headers[ name ];
        }

        /// <summary>
        /// ユーザーが指定した型の反復子を使用して、コレクションを反復処理するための列挙子を返します。
        /// </summary>
        /// <returns>ユーザーが指定した型の反復子に使用できる列挙子</returns>
        IEnumerator<HeaderNameValue> IEnumerable<HeaderNameValue>.GetEnumerator() {
            foreach ( KeyValuePair<string, string> pair in this._headers ) {
                yield return new HeaderNameValue( pair.Key, pair.Value );
            }
        }

        /// <summary>
        /// 反復子を使用して、コレクションを反復処理するための列挙子を返します。
        /// </summary>
        /// <returns>反復子に使用できる列挙子</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            foreach ( KeyValuePair<string, string> pair in this._headers ) {
                yield return new HeaderNameValue( pair.Key, pair.Value );
            }
        }

        /// <summary>
        /// コレクションを反復処理する列挙子を取得する IEnumerator.GetEnumerator() メソッドを公開します。
        /// </summary>
        /// <returns>コレクションを反復処理するのに使用できる列挙子</returns>
        IEnumerator IWebHeaders.GetEnumerator() {
            return ( ( IEnumerable ) this ).GetEnumerator();
        }
    }
}
