using System;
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
  /// Cookie オブジェクトを転送します。
  /// このクラスは継承できません。
  /// </summary>
  [ComDefaultInterface( typeof( IWebCookieContainer ) )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComVisible( true )]
  [DebuggerDisplay( "Count = {Count}" )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class WebCookieContainer : IWebCookieContainer
  {
    /*
     * members
     */
    #region メンバ

    protected CookieContainer _cookies;

    #endregion

    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    public WebCookieContainer() { _cookies = new CookieContainer(); }

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    internal WebCookieContainer( CookieContainer cookies ) { _cookies = cookies; }
    #endregion


    /*
     * properties
     */
    #region プロパティ
    /// <summary>
    /// このインスタンスに格納されている Cookie の数を取得します。
    /// </summary>
    public int Count { get { return _cookies.Count; } }

    internal CookieContainer InternalObject { get { return _cookies; } }
    #endregion


    /*
     * operations
     */
    #region インターフェイス操作
    /// <summary>
    /// 現在の URI に対する HTTP Cookie ヘッダを返します。
    /// </summary>
    /// <param name="url">現在の URI。</param>
    /// <returns>現在の URI の HTTP Cookie ヘッダ。</returns>
    public string GetCookieHeader( string url )
    {
      try
      {
        return _cookies.GetCookieHeader( new Uri( url ) );
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// 現在の URI の Cookie を返します。
    /// </summary>
    /// <param name="url">現在の URI。</param>
    /// <returns>現在の URI の Cookie。</returns>
    public WebCookieCollection GetCookies( string url )
    {
      try
      {
        return new WebCookieCollection( _cookies.GetCookies( new Uri( url ) ) );
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// 指定した Uri を使用して、<see cref="WebServiceClient.Net.WebCookieContainer"/> のインスタンスに
    /// HTTP Cookie ヘッダの値を追加します。
    /// </summary>
    /// <param name="url">Cookie の URL 名。</param>
    /// <param name="cookieHeader">Set-Cookie または Set-Cookie2 HTTP 応答ヘッダの内容。</param>
    public void SetCookies( string url, string cookieHeader )
    {
      _cookies.SetCookies( new Uri( url ), cookieHeader );
    }

    /// <summary>
    /// 指定した Uri を使用して、<see cref="WebServiceClient.Net.WebCookieContainer"/> のインスタンスに
    /// <see cref="WebServiceClient.Net.WebCookieCollection"/> （Cookie のコレクション）を追加します。
    /// </summary>
    /// <param name="url">cookies の一部としての Cookie の URL 名。</param>
    /// <param name="cookies">追加する Cookie オブジェクトのコレクション。</param>
    public void AddCookies( string url, WebCookieCollection cookies )
    {
      _cookies.Add( new Uri( url ), cookies.InternalObject );
    }

    /// <summary>
    /// 指定した Uri を使用して、<see cref="WebServiceClient.Net.WebCookieContainer"/> のインスタンスに
    /// <see cref="WebServiceClient.Net.WebCookie"/>（Cookie）を追加します。
    /// </summary>
    /// <param name="url">cookie の URL 名。</param>
    /// <param name="cookie">追加する Cookie オブジェクト。</param>
    public void AddCookie( string url, WebCookie cookie )
    {
      _cookies.Add( new Uri( url ), cookie.InternalObject );
    }
    #endregion
  }
}
