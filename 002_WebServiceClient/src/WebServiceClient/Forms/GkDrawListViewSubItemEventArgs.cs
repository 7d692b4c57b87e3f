/*
 * Wraps a Windows Forms DrawListViewSubItemEventArgs so that owner-draw handlers for subitems see
 * the list's own Gk item, subitem and header types. Every property and drawing method forwards
 * straight to the wrapped instance, so reads, writes and drawing act on the same event data the
 * ListView raised; nothing is copied when the wrapper is built. The type-narrowing properties use
 * "as", so they return null whenever the underlying object is a plain ListViewItem, subitem or
 * ColumnHeader rather than its Gk subclass.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// ListView の表示要素を描画するために必要な情報を保持します。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("ItemIndex = {ItemIndex}, ColumnIndex = {ColumnIndex}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GkDrawListViewSubItemEventArgs : EventArgs
    {
        //
        // メンバ変数
        //

        private DrawListViewSubItemEventArgs _args;


        //
        // コンストラクタ
        //

        /// <summary>
        /// ListView の表示要素を描画するために使用するデータを格納する、
        /// <see cref="WebServiceClient.Forms.GkDrawListViewSubItemEventArgs" /> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="args">表示要素を描画するイベントデータ。</param>
        protected internal GkDrawListViewSubItemEventArgs(DrawListViewSubItemEventArgs args)
        {
            // Only the reference is kept, and no null check is made here, so a null argument shows
            // up as a NullReferenceException on the first member used.
            _args = args;
        }


        //
        // プロパティ
        //

        /// <summary>
        /// 描画された表示要素を取得します。
        /// </summary>
        public virtual Rectangle Bounds
        {
            get { return _args.Bounds; }
        }

        /// <summary>
        /// 描画された表示要素の列のインデックスを取得します。
        /// </summary>
        public virtual Int32 ColumnIndex
        {
            get { return _args.ColumnIndex; }
        }

        /// <summary>
        /// 描画イベントの終了後も、項目の描画にデフォルト コードを続行させるかどうかを示す
        /// 値を取得または設定します。
        /// </summary>
        public virtual Boolean DrawDefault
        {
            get { return _args.DrawDefault; }
            // Writes through to the wrapped event data, so setting true here is what tells the
            // ListView to run its own default drawing after the handler returns.
            set { _args.DrawDefault = value; }
        }

        /// <summary>
        /// 項目の描画に使用される Graphics を取得します。
        /// </summary>
        public virtual Graphics Graphics
        {
            get { return _args.Graphics; }
        }

        /// <summary>
        /// 表示要素を持つ列ヘッダーを取得します。
        /// </summary>
        public virtual GkColumnHeader Header
        {
            // Null when the column's header is not a GkColumnHeader, so callers must check it
            // before use.
            get { return _args.Header as GkColumnHeader; }
        }

        /// <summary>
        /// 表示要素を持つ行のインデックスを取得します。
        /// </summary>
        public virtual GkListViewItem Item
        {
            // Null when the row's item was added as a plain ListViewItem rather than a
            // GkListViewItem.
            get { return _args.Item as GkListViewItem; }
        }

        /// <summary>
        /// 表示要素が含まれている行のインデックスを取得します。
        /// </summary>
        public virtual Int32 ItemIndex
        {
            get { return _args.ItemIndex; }
        }

        /// <summary>
        /// 表示要素を含む項目の状態を取得します。
        /// </summary>
        public virtual ListViewItemStates ItemState
        {
            get { return _args.ItemState; }
        }

        /// <summary>
        /// 描画される表示要素を持つサブ項目を取得します。
        /// </summary>
        public virtual GkListViewItem.GkListViewSubItem SubItem
        {
            // The cast targets the subitem type nested in GkListViewItem, and any other subitem
            // type gives null.
            get { return _args.SubItem as GkListViewItem.GkListViewSubItem; }
        }


        //
        // メソッド
        //

        /// <summary>
        /// 表示要素の背景を既定で描画します。
        /// </summary>
        public virtual void DrawBackground()
        {
            // The wrapped event supplies its own Graphics and Bounds, which is why this overload
            // and DrawText take no drawing surface or rectangle.
            _args.DrawBackground();
        }

        /// <summary>
        /// 指定した境界内にフォーカスの四角形を描画します。
        /// </summary>
        public virtual void DrawFocusRectangle(Rectangle bounds)
        {
            _args.DrawFocusRectangle(bounds);
        }

        /// <summary>
        /// 指定した表示要素のテキストを既定で描画します。
        /// </summary>
        public virtual void DrawText()
        {
            _args.DrawText();
        }

        /// <summary>
        /// 指定した表示要素のテキストを既定で描画します。
        /// </summary>
        public virtual void DrawText(TextFormatFlags flags)
        {
            // The flags go unchanged to the wrapped DrawText overload and replace the formatting
            // that the parameterless form would use.
            _args.DrawText(flags);
        }
    }
}
