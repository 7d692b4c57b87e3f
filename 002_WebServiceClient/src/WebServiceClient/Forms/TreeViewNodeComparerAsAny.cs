/*
 * Lets a caller supply the whole node comparison. The base constructor's default delegate is
 * overwritten, but the sort sign from the order still applies.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   [ComVisible(false)]
   public class TreeViewNodeComparerAsAny : TreeViewNodeComparer<TreeNode>
   {
      public TreeViewNodeComparerAsAny(SortOrder order, CustomCompare compare) : base(order) { _compare = compare; }
   }
   #endregion
}
