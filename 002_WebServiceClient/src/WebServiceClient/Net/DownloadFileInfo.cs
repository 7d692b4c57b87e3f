/*
 * Holds the state of one file download as a plain property bag: the source URL and referer,
 * temporary and final paths, byte counts and elapsed time, plus a parallel set of values for a
 * cached copy. No member checks these values or links them to each other, so whatever download
 * code owns the object must set them consistently. Directory, file name and extension are never
 * stored; they are computed from the full path on each read. The ExpandableObjectConverter lets a
 * property grid expand the object into these properties.
 */
using System.ComponentModel;

namespace WebServiceClient.Net
{
  /// <summary>
  /// ダウンロードするファイルに関する情報を取得および設定します。
  /// </summary>
  [TypeConverter( typeof( ExpandableObjectConverter ) )]
  [System.Runtime.InteropServices.ComVisible( false )]
  public class DownloadFileInfo
  {
    /*
     * members
     */
    #region メンバ

    protected IFormatAnalyzer _formatAnalyzer;
    protected string _targetUrl;
    protected string _referer;
    protected string _tempPath;
    protected string _fullPath;
    /// <summary>
    /// _size and _download are independent counters, and nothing here keeps _download at or below
    /// _size or resets either one between downloads.
    /// </summary>
    protected long _size;
    protected long _download;
    protected long _milliseconds;
    /// <summary>
    /// The cache fields mirror the download fields above: a path, a size, a byte count and an
    /// elapsed time for the cached copy.
    /// </summary>
    protected string _cachePath;
    protected long _cacheSize;
    protected long _cacheDownload;
    protected long _cacheMilliseconds;

    #endregion


    /*
     * constructor
     */
    #region コンストラクタ

    /// <summary>
    /// 新しいインスタンスを構築します。
    /// </summary>
    public DownloadFileInfo()
    {
      // protected
      _targetUrl = "";
      // The string fields start empty rather than null, so reads before any set return an empty
      // string; the analyzer stays null and every counter starts at zero.
      _referer = "";
      _tempPath = "";
      _fullPath = "";
      _cachePath = "";
    }

    #endregion


    /*
     * properties
     */
    #region プロパティ

    /// <summary>
    /// ダウンロードしたファイルを解析するフォーマットアナライザ。
    /// </summary>
    public IFormatAnalyzer FormatAnalyzer
    {
      get { return _formatAnalyzer; }
      set { _formatAnalyzer = value; }
    }

    /// <summary>
    /// ダウンロードするファイルが存在する対象
    /// URL を取得または設定します。
    /// </summary>
    public string TargetUrl
    {
      get { return _targetUrl; }
      set { _targetUrl = value; }
    }

    /// <summary>
    /// ダウンロード開始位置のホスト URI。
    /// </summary>
    public string Referer
    {
      get { return _referer; }
      set { _referer = value; }
    }

    /// <summary>
    /// ダウンロードしたファイルのディレクトリ
    /// を取得します。
    /// </summary>
    public string Directory
    {
      // This value is derived on each read, so it follows later changes to FullPath; for example
      // C:\dl\photo.jpg gives C:\dl here, photo for FileName and .jpg for FileExt.
      get { return System.IO.Path.GetDirectoryName( _fullPath ); }
    }

    /// <summary>
    /// ダウンロードしたファイルの
    /// ファイル名を取得します。
    /// </summary>
    public string FileName
    {
      // The extension is stripped here and reported separately by FileExt.
      get { return System.IO.Path.GetFileNameWithoutExtension( _fullPath ); }
    }

    /// <summary>
    /// ダウンロードしたファイルの拡張子を取得します。
    /// </summary>
    public string FileExt
    {
      get { return System.IO.Path.GetExtension( _fullPath ); }
    }

    /// <summary>
    /// ダウンロードしたファイルを一時保存した、
    /// ディレクトリまたはフルパスを取得または設定します。
    /// </summary>
    public string TempPath
    {
      get { return _tempPath; }
      set { _tempPath = value; }
    }

    /// <summary>
    /// ダウンロードしたファイルの保存先のフルパスを取得または設定します。
    /// </summary>
    public string FullPath
    {
      get { return _fullPath; }
      set { _fullPath = value; }
    }

    /// <summary>
    /// ダウンロードするファイルの合計数を取得または設定します。
    /// </summary>
    public long Size
    {
      get { return _size; }
      set { _size = value; }
    }

    /// <summary>
    /// ダウンロードしたファイルのバイト数を取得または設定します。
    /// </summary>
    public long DownloadedSize
    {
      get { return _download; }
      set { _download = value; }
    }

    /// <summary>
    /// ダウンロードに要した時間（ミリ秒）を取得または設定します。
    /// </summary>
    public long Milliseconds
    {
      get { return _milliseconds; }
      set { _milliseconds = value; }
    }

    /// <summary>
    /// 個別ファイルのキャッシュが作成されているパスを取得または設定します。
    /// </summary>
    public string CachePath
    {
      get { return _cachePath; }
      set { _cachePath = value; }
    }

    /// <summary>
    /// ダウンロードするファイルの合計数を取得または設定します。
    /// </summary>
    public long CacheSize
    {
      get { return _cacheSize; }
      set { _cacheSize = value; }
    }

    /// <summary>
    /// ダウンロードしたファイルのバイト数を取得または設定します。
    /// </summary>
    [Browsable( false )]
    public long CacheDownload
    {
      // Browsable(false) hides this value and CacheMilliseconds from a property grid, while the
      // other cache values stay visible.
      get { return _cacheDownload; }
      set { _cacheDownload = value; }
    }

    /// <summary>
    /// ダウンロードに要した時間（ミリ秒）を取得または設定します。
    /// </summary>
    [Browsable( false )]
    public long CacheMilliseconds
    {
      get { return _cacheMilliseconds; }
      set { _cacheMilliseconds = value; }
    }

    #endregion
  }
}
