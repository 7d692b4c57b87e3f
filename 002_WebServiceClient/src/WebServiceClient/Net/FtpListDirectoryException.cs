using System;
using System.Net;
using System.Runtime.Serialization;

namespace WebServiceClient.Net
{
  /// <summary>
  /// <see cref="WebServiceClient.Net.WebServiceClient.ListDirectoryAsync(FtpListDirectoryRequest)"/> メソッド実行時、
  /// <see cref="System.Net.FtpWebResponse"/> のインスタンスの取得に失敗した際に発生する例外です。
  /// </summary>
  [Serializable()]
  [System.Runtime.InteropServices.ComVisible( false )]
  public class FtpListDirectoryException : AsyncWebException
  {
    /*
     * default message
     */
    #region 既定のメッセージ

    protected const string DefaultMessage = "ディレクトリエントリを取得できませんでした。";

    #endregion

    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 既定の値を使用して、新しいインスタンスを構築します。
    /// </summary>
    public FtpListDirectoryException() : base( DefaultMessage ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="message">エラーを説明するメッセージ。</param>
    public FtpListDirectoryException( string message ) : base( message ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="innerException"> 現在の例外の原因となる内部例外への参照を保持するための例外。</param>
    public FtpListDirectoryException( Exception innerException ) : base( DefaultMessage, innerException ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="message">エラーを説明するメッセージ。</param>
    /// <param name="innerException"> 現在の例外の原因となる内部例外への参照を保持するための例外。</param>
    public FtpListDirectoryException( string message, Exception innerException ) : base( message, innerException ) { }

    /// <summary>
    /// 直列化データから新しいインスタンスを構築します。
    /// </summary>
    /// <param name="info">スローされている例外に関するシリアル化オブジェクト データを保持している SerializationInfo。</param>
    /// <param name="context">転送元または転送先に関するコンテキスト情報を含んでいる StreamingContext。</param>
    protected FtpListDirectoryException( SerializationInfo info, StreamingContext context )
      : base( info, context ) { }

    #endregion
  }
}
