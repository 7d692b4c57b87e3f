using System.Web;
using System.Net;
using System.Data.SQLite;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
namespace WebServiceClient.Net
{
  /// <summary>
  /// Cookie のコレクションを転送します。
  /// このクラスは継承できません。
  /// </summary>
  [ComDefaultInterface( typeof( IWebCookieCollection ) )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComVisible( true )]
  [DebuggerDisplay( "Count = {Count}" )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class WebCookieCollection : IWebCookieCollection
  {
    /*
     * members
     */
    #region メンバ

    protected CookieCollection _cookies;

    #endregion

    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    public WebCookieCollection() { _cookies = new CookieCollection(); }

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    internal WebCookieCollection( CookieCollection cookies ) { _cookies = cookies; }
    #endregion


    /*
     * properties
     */
    #region プロパティ
    /// <summary>
    /// <see cref="WebServiceClient.Net.WebCookieCollection"/> の数を取得します。
    /// </summary>
    public int Count { get { return _cookies.Count; } }

    internal CookieCollection InternalObject { get { return _cookies; } }
    #endregion


    /*
     * operations
     */
    #region インターフェイス操作
    /// <summary>
    /// 指定したコレクション内の Cookie を、<see cref="WebServiceClient.Net.WebCookieCollection"/>
    /// のインスタンスに追加します。
    /// </summary>
    /// <param name="cookies">追加する HTTP Cookie。</param>
    public void AddCookies( WebCookieCollection cookies )
    {
      _cookies.Add( cookies.InternalObject );
    }

    /// <summary>
    /// 単一の<see cref="WebServiceClient.Net.WebCookie"/> インスタンスを、<see cref="WebServiceClient.Net.WebCookieCollection"/> のインスタンスに追加します。
    /// </summary>
    /// <param name="cookie">追加する Cookie オブジェクト。</param>
    public void AddCookie( WebCookie cookie )
    {
      _cookies.Add( cookie.InternalObject );
    }
    #endregion
  }
}
