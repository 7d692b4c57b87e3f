/*
 * Holds one mylist's ID and name, both fixed at construction, and orders mylists by their ID.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace WebServiceClient.NicoVideo {
    /// <summary>
    /// マイリスト情報を表します。
    /// </summary>
    [ClassInterface( ClassInterfaceType.None )]
    [ComDefaultInterface( typeof( INicoMylist ) )]
    [ComVisible( true )]
    [DebuggerDisplay( "MylistId = {MylistId}, MylistName = {MylistName}" )]
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public class NicoMylist : INicoMylist, IComparable<NicoMylist> {
        protected string _mylistId;
        protected string _mylistName;

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mylistId">マイリスト ID</param>
        /// <param name="mylistName">マイリスト名</param>
        public NicoMylist( string mylistId, string mylistName ) {
            this._mylistId = mylistId;
            this._mylistName = mylistName;
        }

        /// <summary>
        /// マイリスト ID を取得します。
        /// </summary>
        public string MylistId {
            get { return this._mylistId; }
        }

        /// <summary>
        /// マイリスト名を取得します。
        /// </summary>
        public string MylistName {
            get { return this._mylistName; }
        }

        /// <summary>
        /// マイリスト ID を比較し、並べ替え順序を判定します。
        /// </summary>
        /// <param name="mylist">比較するマイリスト</param>
        /// <returns>並べ替え順序を示す値</returns>
        int IComparable<NicoMylist>.CompareTo( NicoMylist mylist ) {
            // Orders by ID as text through string.CompareTo, which compares culture-aware rather
            // than numerically: "10" sorts before "9" because '1' precedes '9'. The argument must
            // not be null, since its field is read directly. As an explicit implementation, this
            // is reached only through IComparable<NicoMylist>, as default sorting does.
            return this._mylistId.CompareTo( mylist._mylistId );
        }
    }
}
