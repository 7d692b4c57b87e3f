/*
 * Wraps an ItemDragEventArgs so that drag-start handlers get the mouse button and the dragged
 * item, with the item typed as a GkListViewItem. Both properties read through to the wrapped
 * instance on each call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// ListView の項目のドラッグ操作に関するデータを保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("Button = {Button}, Item = {Item.Index}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkItemDragEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private ItemDragEventArgs _args;

        
        //
        // コンストラクタ
        //

        /// <summary>
        /// <see cref="WebServiceClient.Forms.GkItemDragEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">ドラッグ操作の項目に関するデータ。</param>
        protected internal GkItemDragEventArgs(ItemDragEventArgs args)
        {
            _args = args;
        }

        
        //
        // プロパティ
        //

        /// <summary>
        /// ドラッグの発生元となったボタンを示す値を取得します。
        /// </summary>
        public virtual MouseButtons Button
        {
            // Passed through unchanged and may combine several MouseButtons flags.
            get { return _args.Button; }
        }

        /// <summary>
        /// ドラッグの対象となった項目を取得します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // The wrapped Item is typed as object, so anything other than a GkListViewItem,
            // including null, gives null here.
            get { return _args.Item as GkListViewItem; }
        }
    }
}
