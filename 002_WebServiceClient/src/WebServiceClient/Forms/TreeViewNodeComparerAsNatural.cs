/*
 * Sorts node text with the NaturalComparer held in _comparer. The string overload simply forwards
 * to it, and the base's node overload supplies each node's Text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using WebServiceClient.Text;

namespace WebServiceClient.Forms
{
   #region オブジェクトの定義
   /// <summary>
   /// The requested order goes only to the base, which applies it by multiplying the result. The
   /// inner comparer is always built Ascending, so the direction is applied only once.
   /// </summary>
   [ComVisible(false)]
   public class TreeViewNodeComparerAsNatural : TreeViewNodeComparer<TreeNode>
   {
      //--------------------------------------------------------------------------
      // 以下のフィールド変数に、文字列を比較する IComparer を保持させ、比較処理で比較実行するようにしています
      //--------------------------------------------------------------------------
      protected IComparer _comparer;   // 自然順ソートを行う比較ロジック


      #region 構築/消滅
      /// <summary>
      /// 各アイテムを比較するために使用する、タイプと方向
      /// </summary>
      public TreeViewNodeComparerAsNatural(SortOrder order, NaturalComparerOptions options) : base(order)
      {
         // 昇順固定で比較用オブジェクトを作成しておく
         _comparer = new NaturalComparer(NaturalSortOrder.Ascending, options);
      }

      /// <summary>
      /// 各アイテムを比較するために使用する、タイプと方向
      /// </summary>
      public TreeViewNodeComparerAsNatural(SortOrder order, NaturalComparerOptions options, char[] ignoreCharacter) : base(order)
      {
         // 昇順固定で比較用オブジェクトを作成しておく
         _comparer = new NaturalComparer(NaturalSortOrder.Ascending, options, ignoreCharacter);
      }
      #endregion


      /// <summary>
      /// The second constructor differs from the first only in passing ignoreCharacter on to the
      /// NaturalComparer.
      /// </summary>
      protected override int Compare(string x, string y)
      {
         return _comparer.Compare(x, y);
      }
   }
   #endregion
}
