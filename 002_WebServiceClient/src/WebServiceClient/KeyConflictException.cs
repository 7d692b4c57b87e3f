using System;
using System.Runtime.Serialization;

namespace WebServiceClient
{
  /// <summary>
  /// 既に対象キーが登録済みの時に発生するエラーです。
  /// </summary>
  [Serializable()]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class KeyConflictException : System.ArgumentException
  {
    /*
     * default message
     */
    #region 既定のメッセージ

    protected const string DefaultMessage = "このキーは既にオブジェクトに存在しています。";

    #endregion

    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 既定の値を使用して、新しいインスタンスを構築します。
    /// </summary>
    public KeyConflictException() : base( DefaultMessage ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="message">エラーを説明するメッセージ。</param>
    public KeyConflictException( string message ) : base( message ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="innerException"> 現在の例外の原因となる内部例外への参照を保持するための例外。</param>
    public KeyConflictException( Exception innerException ) : base( DefaultMessage, innerException ) { }

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    /// <param name="message">エラーを説明するメッセージ。</param>
    /// <param name="innerException"> 現在の例外の原因となる内部例外への参照を保持するための例外。</param>
    public KeyConflictException( string message, Exception innerException ) : base( message, innerException ) { }

    /// <summary>
    /// 直列化データから新しいインスタンスを構築します。
    /// </summary>
    /// <param name="info">スローされている例外に関するシリアル化オブジェクト データを保持している SerializationInfo。</param>
    /// <param name="context">転送元または転送先に関するコンテキスト情報を含んでいる StreamingContext。</param>
    protected KeyConflictException( SerializationInfo info, StreamingContext context )
      : base( info, context ) { }

    #endregion
  }
}
