/*
 * Keeps mylists in an ordered map keyed by their ID, and entries come back in the order they were
 * added. The map is filled only from inside the assembly through Add, and is read by position, by
 * ID, by enumeration or through the COM lookup FindValue. Enumeration yields key/value pairs
 * rather than bare mylists, so callers read .Value for each entry. The COM enumerator goes through
 * the non-generic one, so both kinds of client see the same sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo {
    /// <summary>
    /// マイリスト情報を格納したコレクションを表します。
    /// </summary>
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( INicoMylists ) )]
    [ComVisible( true )]
    [DebuggerDisplay( "Count = {Count}" )]
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public class NicoMylists : INicoMylists, IEnumerable<KeyValuePair<string, NicoMylist>>, IEnumerable {
        protected OrderedDictionary<string, NicoMylist> _mylists;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public NicoMylists() {
            this._mylists = new OrderedDictionary<string, NicoMylist>();
        }

        /// <summary>
        /// 指定した番号に位置するマイリスト情報を取得します。
        /// </summary>
        public NicoMylist this[int index] {
            // Position follows insertion order: after adding IDs "b" then "a", index 0 returns the
            // "b" mylist.
            get { return this._mylists[index]; }
        }

        /// <summary>
        /// 指定した ID のマイリスト情報を取得します。
        /// </summary>
        public NicoMylist this[string mylistId] {
            get { return this._mylists[mylistId]; }
        }

        /// <summary>
        /// 列挙子数を取得します。
        /// </summary>
        public int Count {
            get { return ( this._mylists != null ) ? this._mylists.Count : 0; }
        }

        /// <summary>
        /// マイリストを追加します。
        /// </summary>
        /// <param name="mylist">追加するマイリスト情報</param>
        internal void Add( NicoMylist mylist ) {
            // The key is taken from the mylist itself, so the string indexer, ContainsKey and
            // FindValue all find an entry by the same MylistId it carries.
            this._mylists.Add( mylist.MylistId, mylist );
        }

        /// <summary>
        /// 指定した ID を含むマイリストがあるかどうかを判定します。
        /// </summary>
        /// <param name="mylistId">マイリスト ID</param>
        /// <returns>指定した ID を含むかどうか</returns>
        public bool ContainsKey( string mylistId ) {
            return this._mylists.ContainsKey( mylistId );
        }

        /// <summary>
        /// 現在のオブジェクトの書式設定されて表示される文字列を取得します。
        /// </summary>
        /// <returns>現在のオブジェクトを表す System.String オブジェクト</returns>
        public override string ToString() {
            // Gives the same text as the DebuggerDisplay attribute, so the debugger and the
            // ExpandableObjectConverter display show the same count.
            return string.Format( "Count = {0}", this.Count );
        }

        /// <summary>
        /// コレクションを反復処理する反復子を取得します。
        /// </summary>
        /// <returns>ユーザーが指定した型の反復子</returns>
        IEnumerator<KeyValuePair<string, NicoMylist>> IEnumerable<KeyValuePair<string, NicoMylist>>.GetEnumerator() {
            return this._mylists.GetEnumerator();
        }

        /// <summary>
        /// 反復子を使用して、コレクションを反復処理するための列挙子を返します。
        /// </summary>
        /// <returns>反復子に使用できる列挙子</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            return this._mylists.GetEnumerator();
        }

        /// <summary>
        /// コレクションを反復処理する反復子を取得する IEnumerator.GetEnumerator() メソッドを公開します。
        /// </summary>
        /// <returns>コレクションを反復処理するのに使用できる反復子</returns>
        IEnumerator INicoMylists.GetEnumerator() {
            return ( ( IEnumerable ) this ).GetEnumerator();
        }

        /// <summary>
        /// コレクションからマイリスト情報を検索します。
        /// </summary>
        /// <param name="mylistId">検索するマイリストの ID</param>
        /// <returns>検索したマイリスト情報</returns>
        NicoMylist INicoMylists.FindValue( string mylistId ) {
            // Does the same lookup as the string indexer; it is exposed here so COM clients, which
            // see only the interface, can search by ID.
            return this._mylists[mylistId];
        }
    }
}
