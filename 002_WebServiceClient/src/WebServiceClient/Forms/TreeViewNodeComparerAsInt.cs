/*
 * Sorts node text as 32-bit integers wherever it parses. Numbers go before other text, and the
 * rest is compared as strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   [ComVisible(false)]
   public class TreeViewNodeComparerAsInt : TreeViewNodeComparer<TreeNode>
   {
      public TreeViewNodeComparerAsInt(SortOrder order) : base(order) { }

      /// <summary>
      /// Text such as "3.5", or a value beyond the Int32 range, fails TryParse and so joins the
      /// non-numeric group.
      /// </summary>
      protected override int Compare(string x, string y)
      {
         Int32 xi;
         Int32 yi;
         // xが数値の場合
         if( Int32.TryParse(x, out xi) ) {
            // y も数値なら数値で処理して結果を返す
            if( Int32.TryParse(y, out yi) ) { return xi.CompareTo(yi); }
            // xが数値、yが非数値なら数値が先（-1）
            return -1;
         }
         // yが数値の場合
         if( Int32.TryParse(y, out yi) ) {
            // x は非数値なので x=非数値 y=数値（1：y が先となる）
            return 1;
         }
         // x, y ともに数値ではないので文字列比較して返す
         return x.CompareTo(y);
      }
   }
   #endregion
}
