using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
  /// <summary>
  /// <see cref="WebServiceClient.Net.WebServiceClient.ListDirectoryAsync(WebServiceClient.Net.FtpListDirectoryRequest)"/> メソッドの結果を格納する、<see cref="WebServiceClient.Net.AsyncWebEventArgs"/> のインスタンスです。
  /// <para>
  /// このクラスは継承できません。
  /// </para>
  /// </summary>
  [ComVisible( true )]
  [ClassInterface( ClassInterfaceType.None )]
  [ComDefaultInterface( typeof( IFtpListDirectoryCompletedEventArgs ) )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class FtpListDirectoryCompletedEventArgs : AsyncFtpEventArgs<FtpListDirectoryResponse, FtpListDirectoryContents>, IFtpListDirectoryCompletedEventArgs
  {
    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="response">様々な情報を含む <see cref="WebServiceClient.Net.FtpListDirectoryResponse"/> のインスタンス。</param>
    /// <param name="contents">FTP コンテンツに関する情報。</param>
    public FtpListDirectoryCompletedEventArgs( FtpListDirectoryResponse response, FtpListDirectoryContents contents )
      : base( response, contents ) { }

    #endregion
  }
}
