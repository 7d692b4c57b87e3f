using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのダウンロードの情報を格納しているクラスです。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpDownloadFileContents)), ComVisible(true)]
	[DebuggerDisplay("RemotePath = {RemotePath}, Size = {Size}, Download = {Download}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpDownloadFileContents : IFtpDownloadFileContents
	{
		#region フィールド
		/// <summary>
		/// ローカルファイルのフルパスを表します。
		/// </summary>
		protected String _localPath;
		/// <summary>
		/// リモートのファイルのパスを表します。
		/// </summary>
		protected String _remotePath;
		/// <summary>
		/// バイナリで転送するか否かを表します。
		/// </summary>
		protected Boolean _useBinary;
		/// <summary>
		/// ダウンロードの開始位置を表します。
		/// </summary>
		protected Int64 _start;
		/// <summary>
		/// ダウンロードするバイト数を表します。
		/// </summary>
		protected Int64 _length;
		/// <summary>
		/// ファイルのバイト数を表します。
		/// </summary>
		protected Int64 _size;
		/// <summary>
		/// 現在ダウンロード中のバイト数を表します。
		/// </summary>
		protected Int64 _download;
		/// <summary>
		/// 経過ミリ秒数を表します。
		/// </summary>
		protected Int64 _milliseconds;
		#endregion

		/// <summary>
		/// <see cref="FtpDownloadFileContents"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FtpDownloadFileContents()
		{
			_localPath = "";
			_remotePath = "";
		}

		/// <summary>
		/// ローカルファイルのフルパスを取得します(読み取り専用)。
		/// </summary>
		[Description("ローカルファイルのフルパスを取得します(読み取り専用)。")]
		public String LocalPath => _localPath;

		/// <summary>
		/// リモートのファイルのパスを取得します(読み取り専用)。
		/// </summary>
		public String RemotePath => _remotePath;

		/// <summary>
		/// バイナリで転送するか否かを取得します。
		/// </summary>
		public Boolean UseBinary => _useBinary;

		/// <summary>
		/// ダウンロードの再開位置を取得します。
		/// </summary>
		public Int64 Resume => _start;

		/// <summary>
		/// ダウンロードの再開位置を取得します。
		/// </summary>
		Int32 IFtpDownloadFileContents.Resume => (Int32)_start;

		/// <summary>
		/// ファイルのバイト数を取得します。
		/// </summary>
		public Int64 Size => _size;

		/// <summary>
		/// ファイルのバイト数を取得します。
		/// </summary>
		Int32 IFtpDownloadFileContents.Size => (Int32)_size;

		/// <summary>
		/// 現在ダウンロード中のバイト数を取得します。
		/// </summary>
		public Int64 Download => _download;

		/// <summary>
		/// 現在ダウンロード中のバイト数を取得します。
		/// </summary>
		Int32 IFtpDownloadFileContents.Download => (Int32)_download;

		/// <summary>
		/// 経過ミリ秒数を取得します。
		/// </summary>
		public Int64 Milliseconds => _milliseconds;

		/// <summary>
		/// 経過ミリ秒数を取得します。
		/// </summary>
		Int32 IFtpDownloadFileContents.Milliseconds => (Int32)_milliseconds;
	}
}
