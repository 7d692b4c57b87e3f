/*
 * Wraps the outcome of an asynchronous FTP directory listing for COM callers. The constructor
 * passes the request, the raw WebResponse and the parsed contents to the generic base, and the
 * explicit IFtpListDirectoryResponse members read from those. Error reads the request's stored
 * exception, while the other members first pass the response through RaiseExceptionIfNecessary and
 * then read a WebResponse or FtpWebResponse property.
 */
using System.Net;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace WebServiceClient.Net
{
  /// <summary>
  /// FTP コンテンツの取得プロセスの結果を格納した、
  /// <see cref="WebServiceClient.Net.AsyncWebResponse&lt;FtpListDirectoryContents&gt;"/> のインスタンスです。
  /// このクラスは継承できません。
  /// </summary>
  [ComVisible( true )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComDefaultInterface( typeof( IFtpListDirectoryResponse ) )]
  [DebuggerDisplay( "TaskId = {TaskId}, IsCompleted = {IsCompleted}, Cancelled = {Cancelled}" )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class FtpListDirectoryResponse : AsyncFtpResponse<FtpListDirectoryContents>, IFtpListDirectoryResponse
  {
    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="request"><see cref="WebServiceClient.Net.AsyncWebRequest&lt;FtpListDirectoryContents&gt;"/> のインスタンス。</param>
    /// <param name="response"><see cref="WebServiceClient.Net.WebServiceClient.ListDirectoryAsync(FtpListDirectoryRequest)"/> メソッドで取得した <see cref="System.Net.WebResponse"/> のインスタンス。</param>
    /// <param name="contents">FTP コンテンツに関する情報。</param>
    public FtpListDirectoryResponse( AsyncWebRequest request, WebResponse response, FtpListDirectoryContents contents )
      : base( request, response, contents ) { }

    #endregion


    /*
     * explicit interface
     */
    #region 明示的なインターフェイスの実装

    /// <summary>
    /// 例外的な状態を取得します。
    /// </summary>
    ExceptionInfo IFtpListDirectoryResponse.Error
    {
      get
      {
        // Returns null when the request recorded no exception; otherwise the exception is wrapped
        // in a new ExceptionInfo on each read.
        if( _request.Error != null )
        {
          return new ExceptionInfo( _request.Error );
        }
        return null;
      }
    }

    /// <summary>
    /// サイズを取得します。
    /// </summary>
    int IFtpListDirectoryResponse.ContentLength
    {
      get
      {
        // The long ContentLength of the response is narrowed to int for the interface.
        return (int)base.RaiseExceptionIfNecessary<WebResponse>( _response ).ContentLength;
      }
    }

    /// <summary>
    /// ヘッダ情報を格納します。
    /// </summary>
    WebHeaders IFtpListDirectoryResponse.Headers
    {
      get
      {
        // Each read builds a new WebHeaders wrapper over the response headers.
        return new WebHeaders( base.RaiseExceptionIfNecessary<WebResponse>( _response ).Headers );
      }
    }

    /// <summary>
    /// 応答の取得元である URL を取得します。
    /// </summary>
    string IFtpListDirectoryResponse.ResponseUri
    {
      get
      {
        // AbsoluteUri gives the full URI as a string.
        return base.RaiseExceptionIfNecessary<WebResponse>( _response ).ResponseUri.AbsoluteUri;
      }
    }

    /// <summary>
    /// FTP 応答のステータスを取得します。
    /// </summary>
    int IFtpListDirectoryResponse.StatusCode
    {
      get
      {
        // The response is requested as FtpWebResponse because StatusCode exists only there, and
        // the FtpStatusCode value is returned as its number, for example 226 for ClosingData.
        return (int)base.RaiseExceptionIfNecessary<FtpWebResponse>( _response ).StatusCode;
      }
    }

    #endregion
  }
}
