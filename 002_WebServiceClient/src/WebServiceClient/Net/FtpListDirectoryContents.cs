/*
 * Carries the result of listing one FTP directory: the remote path that was checked, whether a
 * detailed listing was produced, and the collection of entries. All three are read-only from
 * outside, so they can only be filled through the protected fields.
 */
using System.Web;
using System.Data.SQLite;
using System.ComponentModel;
namespace WebServiceClient.Net
{
  /// <summary>
  /// FTP コンテンツを一覧表示するコレクションを提供します。
  /// このクラスは継承できません。
  /// </summary>
  [System.Diagnostics.DebuggerDisplay( "RemotePath = {RemotePath}, Entries = {Entries.Count}, IsDetails = {IsDetails}" )]
  [System.Runtime.InteropServices.ComDefaultInterface( typeof( IFtpListDirectoryContents ) )]
  [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
  [System.Runtime.InteropServices.ComVisible( true )]
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  public class FtpListDirectoryContents : IFtpListDirectoryContents
  {
    /*
     * members
     */
    #region メンバ

    protected string _remotePath;
    /// <summary>
    /// Left unassigned, this flag is false.
    /// </summary>
    protected bool _isDetails;
    /// <summary>
    /// The constructor does not create this collection, so Entries returns null until it is
    /// assigned through the field.
    /// </summary>
    protected FtpListEntries _entries;

    #endregion


    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    public FtpListDirectoryContents()
    {
      // 初期化
      _remotePath = "";
    }

    #endregion


    /*
     * properties
     */
    #region プロパティ

    /// <summary>
    /// 確認されたリモートパスを取得します。
    /// </summary>
    public string RemotePath
    {
      get { return _remotePath; }
    }

    /// <summary>
    /// 確認されたリモートパスの詳細を取得します。
    /// </summary>
    public bool IsDetails
    {
      get { return _isDetails; }
    }

    /// <summary>
    /// ファイルエントリのコレクションを取得します。
    /// </summary>
    public FtpListEntries Entries
    {
      get { return _entries; }
    }

    #endregion
  }
}
