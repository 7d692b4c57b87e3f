/*
 * Wraps an ItemCheckedEventArgs so that check-change handlers receive the toggled item as a
 * GkListViewItem. The wrapped instance is held by reference and is read again on each access.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// ListView のチェックしたリスト項目のデータを保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("Item = {Item.Index}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkItemCheckedEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private ItemCheckedEventArgs _args;

        
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.Forms.GkItemCheckedEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">チェックした項目のデータ。</param>
        protected internal GkItemCheckedEventArgs(ItemCheckedEventArgs args)
        {
            _args = args;
        }


        //
        // プロパティ
        //

        /// <summary>
        /// チェックがオンまたはオフに切り替えられた項目を取得します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // Because of "as", an item that is not a GkListViewItem comes back as null instead of
            // throwing, so callers should test for null.
            get { return _args.Item as GkListViewItem; }
        }
    }
}
