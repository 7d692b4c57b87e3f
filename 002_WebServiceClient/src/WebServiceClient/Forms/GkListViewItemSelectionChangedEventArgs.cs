/*
 * Wraps a ListViewItemSelectionChangedEventArgs so that selection handlers see the changed item as
 * a GkListViewItem, together with its index and new selection state. Every property reads straight
 * from the wrapped instance, so the wrapper always reflects the event data it was built from.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// ListView の項目の選択状態の変更に関するデータを保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("ItemIndex = {ItemIndex}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkListViewItemSelectionChangedEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private ListViewItemSelectionChangedEventArgs _args;

        
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.Forms.GkListViewItemSelectionChangedEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">選択状態がが変更された項目に関するデータ。</param>
        protected internal GkListViewItemSelectionChangedEventArgs(ListViewItemSelectionChangedEventArgs args)
        {
            _args = args;
        }


        //
        // プロパティ
        //

        /// <summary>
        /// 状態が変化した ListViewItem を取得します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // Null for items that are not GkListViewItem instances; ItemIndex still gives the row
            // in that case.
            get { return _args.Item as GkListViewItem; }
        }

        /// <summary>
        /// 選択状態が変更された ListViewItem の項目インデックスを取得します。
        /// </summary>
        public virtual Int32 ItemIndex
        {
            // Taken from the wrapped event data, not from Item, so it stays usable even when Item
            // is null.
            get { return _args.ItemIndex; }
        }

        /// <summary>
        /// 項目が選択されているかどうかを示す値を取得します。
        /// </summary>
        public virtual Boolean IsSelected
        {
            // True when the event reports the item as newly selected, and false when it reports it
            // as deselected.
            get { return _args.IsSelected; }
        }
    }
}
