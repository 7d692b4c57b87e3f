/*
 * Keeps an ordered list of HtmlNode items on top of CollectionBase. When the collection was built
 * with a parent element, it sets that parent on every node placed through the int indexer setter,
 * Add or Insert. The FindBy* searches look only at HtmlElement items and compare names and values
 * case-insensitively through ToLower. When searchChildren is true they recurse into each element's
 * Nodes collection. Results are gathered into new collections with no parent, so collecting
 * matches never changes the parent of the nodes it returns. The string indexer is a non-recursive
 * name search that returns the first match.
 */
using System;
namespace WebServiceClient.Html
{
  /// <summary>
  /// HTML ノードのコレクションを管理する機能を提供します。
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class HtmlNodeCollection : System.Collections.CollectionBase
  {
    /*
     * members
     */
    #region メンバ
    /// <summary>
    /// このコレクションへのノードの追加や挿入の際、指定したノードに登録する親要素を指定します。
    /// </summary>
    protected HtmlElement _parent;

    #endregion

    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 親要素を持たない新しいインスタンスを構築します。
    /// </summary>
    public HtmlNodeCollection()
    {
      // private
      _parent = null;
    }

    /// <summary>
    /// 親要素を持つ新しいインスタンスを構築します。
    /// </summary>
    /// <param name="parent">親要素</param>
    internal HtmlNodeCollection( HtmlElement parent )
    {
      // parent
      _parent = parent;
    }

    #endregion

    /*
     * properties
     */
    #region プロパティ

    /// <summary>
    /// インデックスを指定して、コレクションの中にある項目へのアクセス、または項目の設定を行います。
    /// </summary>
    /// <param name="index">アクセスまたは設定する項目の0から始まるインデックス</param>
    /// <returns>指定したインデックスにある項目。</returns>
    public HtmlNode this[int index]
    {
      // Reads InnerList directly, so an index outside 0..Count-1 throws
      // ArgumentOutOfRangeException from the underlying ArrayList.
      get
      {
        return (HtmlNode)this.InnerList[index];
      }
      // The parent is attached before storing. InnerList is written directly, so CollectionBase's
      // OnSet/OnValidate hooks do not run. With a parent set, a null value throws
      // NullReferenceException; without one, null is stored as is.
      set
      {
        // 親要素を設定
        if( _parent != null )
        {
          value.SetParent( _parent );
        }
        // 項目をセット
        this.InnerList[index] = value;
      }
    }

    /// <summary>
    /// 指定した名前を持つ最初の要素を取得します。
    /// </summary>
    /// <param name="name">対象要素の名前。</param>
    /// <returns></returns>
    public HtmlNode this[string name]
    {
      // Looks only at direct items. For example, items [text, <div>, <DIV>] with name "div" give
      // the <div> at index 1.
      get
      {
        // 要素がヒットすればそれを返却
        // 子要素から探さない
        HtmlNodeCollection found = FindByName( name, false );
        // found[0] is the earliest match in list order.
        if( found.Count > 0 ) return found[0];
        // Returns null rather than throwing when no direct item has that name.
        return null;
      }
    }

    #endregion

    /*
     * operations
     */
    #region 操作
    /// <summary>
    /// コレクションの末尾に項目を追加します。
    /// </summary>
    /// <param name="node">末尾に追加する項目</param>
    /// <returns>項目を挿入する位置。</returns>
    public int Add( HtmlNode node )
    {
      // 親要素を設定
      if( _parent != null )
      {
        // Goes through List, unlike Insert, so CollectionBase's validation and insert hooks run
        // and the returned value is the new item's index.
        node.SetParent( _parent );
      }
      // 項目を追加
      return this.List.Add( node );
    }

    /// <summary>
    /// 指定した項目のコレクション内でのインデックスを取得します。
    /// </summary>
    /// <param name="node">コレクション内を検索する項目。</param>
    /// <returns>指定した項目がコレクション内で見つかった場合はそのインデックス。それ以外の場合は-1。</returns>
    public int IndexOf( HtmlNode node )
    {
      // 項目のインデックスを返却
      return this.List.IndexOf( node );
    }

    /// <summary>
    /// 項目をコレクション内の指定したインデックスの位置に挿入します。
    /// </summary>
    /// <param name="index">item を挿入する位置のインデックス。</param>
    /// <param name="node">挿入する項目。</param>
    public void Insert( int index, HtmlNode node )
    {
      // 親要素を設定
      if( _parent != null )
      {
        // SetParent runs before InnerList.Insert. If the index is out of range, the insert throws
        // but the node has already been given this collection's parent.
        node.SetParent( _parent );
      }
      // 項目を挿入
      this.InnerList.Insert( index, node );
    }

    /// <summary>
    /// 指定した名前を持つ要素を検索します。
    /// </summary>
    /// <param name="name">名前。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByName( string name )
    {
      // 全て
      return FindByName( name, true );
    }

    /// <summary>
    /// 指定した名前を持つ要素を検索します。
    /// </summary>
    /// <param name="name">名前。</param>
    /// <param name="searchChildren">子要素も検索対象とするならtrue。それ以外の場合はfalse。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByName( string name, bool searchChildren )
    {
      // A null parent means Add on the result leaves each found node's existing parent untouched.
      HtmlNodeCollection retVal = new HtmlNodeCollection( null );
      // Items that are not HtmlElement are skipped and never searched below.
      foreach( HtmlNode node in this.List )
      {
        // ノード要素の場合
        if( node is HtmlElement )
        {
          // 名前がマッチしてる
          if( ((HtmlElement)node).Name.ToLower().Equals( name.ToLower() ) )
          {
            // 結果に追加
            retVal.Add( node );
          }
          // 子要素も検索する
          if( searchChildren )
          {
            // 検索して追加
            foreach( HtmlNode findNode in ((HtmlElement)node).Nodes.FindByName( name, searchChildren ) )
            {
              // 結果に追加
              retVal.Add( findNode );
            }
          }
        }
      }
      // Matches are in pre-order: an element comes before matches inside it. For example,
      // <div><p><div/></p></div> searched for "div" gives the outer div, then the inner one.
      return retVal;
    }


    /// <summary>
    /// 指定した属性名を持つ要素を検索します。
    /// </summary>
    /// <param name="attributeName">属性名。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByAttributeName( string attributeName )
    {
      // 全て
      return FindByAttributeName( attributeName, true );
    }

    /// <summary>
    /// 指定した属性名を持つ要素を検索します。
    /// </summary>
    /// <param name="attributeName">属性名。</param>
    /// <param name="searchChildren">子要素も検索対象とするならtrue。それ以外の場合はfalse。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByAttributeName( string attributeName, bool searchChildren )
    {
      // As in FindByName, the result has no parent, so matched nodes keep their own parent.
      HtmlNodeCollection retVal = new HtmlNodeCollection( null );
      // Each element is tested on its own attributes and, if searchChildren is set, then on its
      // descendants.
      foreach( HtmlNode node in this.List )
      {
        // ノード要素の場合
        if( node is HtmlElement )
        {
          // 属性をチェック
          foreach( HtmlAttribute attr in ((HtmlElement)node).Attributes )
          {
            // 属性名が対象
            if( attr.Name.ToLower().Equals( attributeName.ToLower() ) )
            {
              // 結果に追加
              retVal.Add( node );
              // Stops after the first matching attribute, so an element with two attributes of
              // that name is added only once.
              break;
            }
          }
          // 子要素も検索する
          if( searchChildren )
          {
            // 検索して追加
            foreach( HtmlNode findNode in ((HtmlElement)node).Nodes.FindByAttributeName( attributeName, searchChildren ) )
            {
              // 結果に追加
              retVal.Add( findNode );
            }
          }
        }
      }
      // Order follows the same pre-order as FindByName.
      return retVal;
    }

    /// <summary>
    /// 指定した属性名と値を持つ要素を検索します。
    /// </summary>
    /// <param name="attributeName">属性名。</param>
    /// <param name="attributeValue">属性値。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByAttributeNameValue( string attributeName, string attributeValue )
    {
      // 全て
      return FindByAttributeNameValue( attributeName, attributeValue, true );
    }

    /// <summary>
    /// 指定した属性名と値を持つ要素を検索します。
    /// </summary>
    /// <param name="attributeName">属性名。</param>
    /// <param name="attributeValue">属性値。</param>
    /// <param name="searchChildren">子要素も検索対象とするならtrue。それ以外の場合はfalse。</param>
    /// <returns></returns>
    public HtmlNodeCollection FindByAttributeNameValue( string attributeName, string attributeValue, bool searchChildren )
    {
      // The result has no parent, so matched nodes keep their own parent.
      HtmlNodeCollection retVal = new HtmlNodeCollection( null );
      // Non-element items are skipped. An element matches only when it has the named attribute
      // with an equal value, both compared ignoring case.
      foreach( HtmlNode node in this.List )
      {
        // ノード要素の場合
        if( node is HtmlElement )
        {
          // 属性をチェック
          foreach( HtmlAttribute attr in ((HtmlElement)node).Attributes )
          {
            // 属性名が対象
            if( attr.Name.ToLower().Equals( attributeName.ToLower() ) )
            {
              // 値が対象
              if( attr.Value.ToLower().Equals( attributeValue.ToLower() ) )
              {
                // 結果に追加
                retVal.Add( node );
              }
              // Only the first attribute with the matching name is tested. With class="a" then
              // class="b", searching for value "b" does not match that element.
              break;
            }
          }
          // 子要素も検索する
          if( searchChildren )
          {
            // 検索して追加
            foreach( HtmlNode findNode in ((HtmlElement)node).Nodes.FindByAttributeNameValue( attributeName, attributeValue, searchChildren ) )
            {
              // 結果に追加
              retVal.Add( findNode );
            }
          }
        }
      }
      // Descendant matches follow their ancestor's entry in the result.
      return retVal;
    }

    #endregion
  }
}
