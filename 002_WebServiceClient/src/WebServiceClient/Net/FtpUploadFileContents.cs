using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// ファイルのアップロードの情報を格納しているクラスです。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpUploadFileContents)), ComVisible(true)]
	[DebuggerDisplay("RemotePath = {RemotePath}, Size = {Size}, Upload = {Upload}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpUploadFileContents : IFtpUploadFileContents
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
		/// リモートのファイルを新しく作成するか (STOR)、追記するか (APPE) を表します。
		/// </summary>
		protected Boolean _isCreateNew;
		/// <summary>
		/// ローカルファイルのアップロードの開始位置を表します。
		/// </summary>
		protected Int64 _start;
		/// <summary>
		/// アップロードするバイト数を表します。
		/// </summary>
		protected Int64 _length;
		/// <summary>
		/// ローカルファイルのバイト数を表します。
		/// </summary>
		protected Int64 _size;
		/// <summary>
		/// 現在アップロード済みのローカルファイルの位置を表します。
		/// </summary>
		protected Int64 _upload;
		/// <summary>
		/// 経過ミリ秒数を表します。
		/// </summary>
		protected Int64 _milliseconds;
		#endregion

		/// <summary>
		/// <see cref="FtpUploadFileContents"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		public FtpUploadFileContents()
		{
			_localPath = "";
			_remotePath = "";
		}

		/// <summary>
		/// ローカルファイルのフルパスを取得します(読み取り専用)。
		/// </summary>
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
		/// リモートのファイルを新しく作成するか (true: STOR)、追記するか (false: APPE) を取得します。
		/// </summary>
		public Boolean IsCreateNew => _isCreateNew;

		/// <summary>
		/// ローカルファイルのアップロードの開始位置を取得します。
		/// </summary>
		public Int64 Resume => _start;

		/// <summary>
		/// ローカルファイルのアップロードの開始位置を取得します。
		/// </summary>
		Int32 IFtpUploadFileContents.Resume => (Int32)_start;

		/// <summary>
		/// ローカルファイルのバイト数を取得します。
		/// </summary>
		public Int64 Size => _size;

		/// <summary>
		/// ローカルファイルのバイト数を取得します。
		/// </summary>
		Int32 IFtpUploadFileContents.Size => (Int32)_size;

		/// <summary>
		/// 現在アップロード済みのローカルファイルの位置 (開始位置を含むバイト数) を取得します。
		/// </summary>
		public Int64 Upload => _upload;

		/// <summary>
		/// 現在アップロード済みのローカルファイルの位置 (開始位置を含むバイト数) を取得します。
		/// </summary>
		Int32 IFtpUploadFileContents.Upload => (Int32)_upload;

		/// <summary>
		/// 経過ミリ秒数を取得します。
		/// </summary>
		public Int64 Milliseconds => _milliseconds;

		/// <summary>
		/// 経過ミリ秒数を取得します。
		/// </summary>
		Int32 IFtpUploadFileContents.Milliseconds => (Int32)_milliseconds;
	}
}
