/*
 * Sorts TreeView nodes through the non-generic IComparer. Each call casts both objects to the node
 * type, runs the comparison held in _compare and multiplies the result by a sign taken from the
 * SortOrder. Subclasses can change the text rule by overriding Compare(string, string), or replace
 * the whole node delegate as the Any variant does.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace WebServiceClient.Forms
{
   //------------------------------------------------------------------------------
   // ノード比較に使用するカスタム処理の比較方式を定義
   //------------------------------------------------------------------------------
   [ComVisible(false)]
   public abstract class TreeViewNodeComparer<TTreeNode> : IComparer where TTreeNode : TreeNode
   {
      protected CustomCompare _compare;
      protected int _order;

      public TreeViewNodeComparer(SortOrder order)
      {
         // This binds the virtual node overload, so subclass overrides still run when the
         // comparison goes through the delegate.
         _compare = Compare;
         _order = ConvertOrder(order);
      }

      private int ConvertOrder(SortOrder order)
      {
         switch( order ) {
            case SortOrder.Ascending: return 1;
            case SortOrder.Descending: return -1;
            case SortOrder.None: return 0;
         }
         return 0;
      }
      // IComparer
      int IComparer.Compare(object x, object y)
      {
         return _compare(x as TTreeNode, y as TTreeNode) * _order;
      }

      protected virtual int Compare(TTreeNode x, TTreeNode y)
      {
         return Compare(x.Text, y.Text);
      }

      protected virtual int Compare(string x, string y)
      {
         return x.CompareTo(y);
      }


      [ComVisible(false)]
      public delegate int CustomCompare(TTreeNode x, TTreeNode y);
   }
}
