/*
 * Wraps a RetrieveVirtualItemEventArgs so that a virtual-mode ListView handler can supply the item
 * for a requested index as a GkListViewItem. The handler reads ItemIndex and assigns Item, and the
 * assignment lands directly in the wrapped event data, which is where the ListView reads it from.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// 仮想モードの ListView コントロールの表示アイテムの需要をハンドルするデータを保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("ItemIndex = {ItemIndex}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkRetrieveVirtualItemEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private RetrieveVirtualItemEventArgs _args;


        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.Forms.GkRetrieveVirtualItemEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">表示項目の在庫要求に答えるために使用されるデータ。</param>
        protected internal GkRetrieveVirtualItemEventArgs(RetrieveVirtualItemEventArgs args)
        {
            // Only the reference is kept, so assigning Item later writes into this same wrapped
            // object.
            _args = args;
        }


        //
        // プロパティ
        //

        /// <summary>
        /// 取得する表示項目を示すオブジェクトを取得または設定します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // Reads back through "as", so an item placed on the wrapped args as a plain
            // ListViewItem shows up as null here.
            get { return _args.Item as GkListViewItem; }
            // Stores the value on the wrapped event data, where the virtual-mode ListView picks up
            // the item it will display for ItemIndex.
            set { _args.Item = value; }
        }

        /// <summary>
        /// 取得される表示項目の配列のインデックスを取得します。 
        /// </summary>
        public virtual Int32 ItemIndex
        {
            get { return _args.ItemIndex; }
        }
    }
}
