/*
 * Sorts node text numerically wherever it parses as a double. Numbers go ahead of other text, and
 * the rest is compared as strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   [ComVisible(false)]
   public class TreeViewNodeComparerAsDouble : TreeViewNodeComparer<TreeNode>
   {
      public TreeViewNodeComparerAsDouble(SortOrder order) : base(order) { }

      /// <summary>
      /// Example: "10" against "9" gives 1 here because 10 &gt; 9, whereas a string comparison
      /// would place "10" first.
      /// </summary>
      protected override int Compare(string x, string y)
      {
         Double xd;
         Double yd;
         // xが数値の場合
         if( Double.TryParse(x, out xd) ) {
            // y も数値なら数値で処理して結果を返す
            if( Double.TryParse(y, out yd) ) { return xd.CompareTo(yd); }
            // xが数値、yが非数値なら数値が先（-1）
            return -1;
         }
         // yが数値の場合
         if( Double.TryParse(y, out yd) ) {
            // x は非数値なので x=非数値 y=数値（1：y が先となる）
            return 1;
         }
         // x, y ともに数値ではないので文字列比較して返す
         return x.CompareTo(y);
      }
   }
   #endregion
}
