using System.Windows.Forms;

namespace WebServiceClient.Forms
{
    /// <summary>
    /// <c>ListView</c> のアイテムの種類を定義します。
    /// </summary>
    public enum GkListViewSubItemType
    {
        /// <summary>
        /// 表示する項目が存在しません。
        /// </summary>
        None,
        /// <summary>
        /// 表示項目は <c>ListViewItem</c> です。
        /// </summary>
        Item,
        /// <summary>
        /// 表示項目は <c>ListViewItem.ListViewSubItem</c> です。
        /// </summary>
        SubItem,
        /// <summary>
        /// 表示項目は <c>TextProgressBar</c> です。
        /// </summary>
        ProgressBar,
    }
}
