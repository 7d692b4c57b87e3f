/*
 * Sorts nodes by plain string comparison of their Text, using the base rules unchanged apart from
 * the sort order.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   [ComVisible(false)]
   public class TreeViewNodeComparerAsString : TreeViewNodeComparer<TreeNode>
   {
      public TreeViewNodeComparerAsString(SortOrder order) : base(order) { }
   }
   #endregion
}
