/*
 * Sorts node text as dates wherever it parses as one. Two dates compare by time, a date comes
 * before any non-date, and two non-dates fall back to string comparison.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   [ComVisible(false)]
   public class TreeViewNodeComparerAsDateTime : TreeViewNodeComparer<TreeNode>
   {
      public TreeViewNodeComparerAsDateTime(SortOrder order) : base(order) { }

      /// <summary>
      /// For Descending the base flips these results, so non-dates end up first.
      /// </summary>
      protected override int Compare(string x, string y)
      {
         DateTime xd;
         DateTime yd;
         // xが日時の場合
         if( DateTime.TryParse(x, out xd) ) {
            // y も日時なら日時で処理して結果を返す
            if( DateTime.TryParse(y, out yd) ) { return xd.CompareTo(yd); }
            // xが日時、yが非日時なら日時が先（-1）
            return -1;
         }
         // yが日時の場合
         if( DateTime.TryParse(y, out yd) ) {
            // x は非日時なので x=非日時 y=日時（1：y が先となる）
            return 1;
         }
         // x, y ともに日時ではないので文字列比較して返す
         return x.CompareTo(y);
      }
   }
   #endregion
}
