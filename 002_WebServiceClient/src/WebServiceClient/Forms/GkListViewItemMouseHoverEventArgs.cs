/*
 * Wraps a ListViewItemMouseHoverEventArgs so that hover handlers get the item under the pointer as
 * a GkListViewItem. The wrapped event data is kept by reference and read when the property is
 * used.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// ユーザーが ListView コントロールのリスト項目の上にマウスを置いたときのデータを保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("Index = {Item.Index}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkListViewItemMouseHoverEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private ListViewItemMouseHoverEventArgs _args;

        
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.Forms.GkListViewItemMouseHoverEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">マウス ポインタがサブ項目に停止したときのデータ。</param>
        protected internal GkListViewItemMouseHoverEventArgs(ListViewItemMouseHoverEventArgs args)
        {
            _args = args;
        }


        //
        // プロパティ
        //

        /// <summary>
        /// マウス ポインタが静止したときにマウス ポインタが乗っていた項目を取得します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // The value is null when the hovered item is not a GkListViewItem, so a handler must
            // check it before reading Index or other members.
            get { return _args.Item as GkListViewItem; }
        }
    }
}
