using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
  /// <summary>
  /// Cookie オブジェクトを転送します。
  /// このクラスは継承できません。
  /// </summary>
  [ComDefaultInterface( typeof( IWebCookie ) )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComVisible( true )]
  [DebuggerDisplay( "Name = {Name}, Value = {Value}" )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class WebCookie : IWebCookie
  {
    /*
     * members
     */
    #region メンバ

    protected System.Net.Cookie _cookie;

    #endregion


    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    public WebCookie() { _cookie = new System.Net.Cookie(); }

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    internal WebCookie( System.Net.Cookie cookie ) { _cookie = cookie; }

    #endregion


    /*
     * properties
     */
    #region プロパティ

    /// <summary>
    /// Cookie に関するコメントを取得または設定します。
    /// </summary>
    public string Comment
    {
      get { return _cookie.Comment; }
      set { _cookie.Comment = value; }
    }

    /// <summary>
    /// Cookie がクライアントによって返された場合に送信される
    /// URI をコメントの形式で取得または設定します。
    /// </summary>
    public string CommentUri
    {
      // A cookie with no comment URI reads as null here instead of throwing.
      get { return _cookie.CommentUri != null ? _cookie.CommentUri.AbsoluteUri : null; }
      // new Uri throws ArgumentNullException for null and UriFormatException for a relative or
      // malformed string, so this setter cannot clear the value back to null.
      set { _cookie.CommentUri = new Uri( value ); }
    }

    /// <summary>
    /// クライアントが Cookie を破棄するかどうかを
    /// 示す値を取得または設定します。
    /// true の場合はクライアントは応答の終了時に
    /// Cookie を破棄し、それ以外の場合はクライアントは
    /// Expires プロパティで指定した期日まで
    /// Cookie を保持する。
    /// </summary>
    public bool Discard
    {
      get { return _cookie.Discard; }
      set { _cookie.Discard = value; }
    }

    /// <summary>
    /// この Cookie の有効なサーバーを取得または設定します。
    /// クライアントはこの Cookie を送信する
    /// サーバーを制限できます。既定では、
    /// original-host は host というヘッダと等価であり、
    /// 明示的にオーバーライドされない限り Cookie は
    /// host があるサーバー以外には返しません。
    /// ドメイン値を指定することで、クライアントは
    /// 同じドメインを共有する複数のホストに対し Cookie を
    /// 返すことができます。ドメインを指定する場合は、
    /// 常にドメイン値の先頭にピリオドを付ける必要があります。
    /// </summary>
    public string Domain
    {
      get { return _cookie.Domain; }
      set { _cookie.Domain = value; }
    }

    /// <summary>
    /// Cookie が有効期限切れであるかどうかを示す値を取得または設定します。
    /// </summary>
    public bool Expired
    {
      get { return _cookie.Expired; }
      // Setting this to true makes System.Net.Cookie move Expires to the current time.
      set { _cookie.Expired = value; }
    }

    /// <summary>
    /// Cookie が期限切れになる現地時間を取得または設定します。
    /// </summary>
    public DateTime Expires
    {
      get
      {
        return _cookie.Expires;
      }
      set
      {
        _cookie.Expires = value;
      }
    }

    /// <summary>
    /// Cookie へのアクセスが HTTP プロトコルへの参照に限定されるかどうかを
    /// 示す値を取得または設定します。
    /// </summary>
    public bool HttpOnly
    {
      get
      {
        return _cookie.HttpOnly;
      }
      set
      {
        _cookie.HttpOnly = value;
      }
    }

    /// <summary>
    ///  Cookie の名前を取得または設定します。
    /// </summary>
    public string Name
    {
      get
      {
        return _cookie.Name;
      }
      set
      {
        // System.Net.Cookie throws CookieException for a null or empty name. A WebCookie made by
        // the default constructor starts without a name.
        _cookie.Name = value;
      }
    }

    /// <summary>
    ///  Cookie がアクセスされるサーバー上の URI を取得または設定します。
    ///  クライアントはこの Cookie を送信する URI を
    ///  制限できます。既定では、original-path は、要求 URI 中の path であり、
    ///  明示的にオーバーライドされない限り Cookie は、
    ///  path の前に格納される Cookie のみを返します。
    ///  パスを指定することで、クライアントは、指定したパス
    ///  以下のサーバー上のすべての URI に対し Cookie を
    ///  返すことができます。
    /// </summary>
    public string Path
    {
      get
      {
        return _cookie.Path;
      }
      set
      {
        _cookie.Path = value;
      }
    }

    /// <summary>
    /// この Cookie が送信される TCP ポートを
    /// 表す文字列を取得または設定します。
    /// </summary>
    public string Port
    {
      get
      {
        return _cookie.Port;
      }
      set
      {
        _cookie.Port = value;
      }
    }

    /// <summary>
    /// クライアントへの Cookie を保護 (SSL) が必要かどうかを
    /// 示す値を取得または設定します。
    /// </summary>
    public bool Secure
    {
      get
      {
        return _cookie.Secure;
      }
      set
      {
        _cookie.Secure = value;
      }
    }

    /// <summary>
    /// この Cookie の作成時刻を取得します。
    /// </summary>
    public DateTime TimeStamp
    {
      get
      {
        // This is set when the wrapped Cookie was created: at construction for the default
        // constructor, or the passed cookie's own time for the internal one.
        return _cookie.TimeStamp;
      }
    }

    /// <summary>
    /// Cookie の値を取得または設定します。
    /// </summary>
    public string Value
    {
      get
      {
        return _cookie.Value;
      }
      set
      {
        _cookie.Value = value;
      }
    }

    /// <summary>
    /// Cookie がサーバーに対して準拠する
    /// HTTP 状態管理の仕様のバージョンを
    /// 表す値を取得または設定します。
    /// </summary>
    public int Version
    {
      get
      {
        return _cookie.Version;
      }
      set
      {
        // System.Net.Cookie rejects a negative version with ArgumentOutOfRangeException.
        _cookie.Version = value;
      }
    }

    /// <summary>
    /// This returns the wrapped Cookie itself, so a change made through either reference is seen by
    /// both. The internal constructor likewise keeps the caller's Cookie without copying it.
    /// </summary>
    internal System.Net.Cookie InternalObject { get { return _cookie; } }

    #endregion
  }
}
