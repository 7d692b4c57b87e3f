using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	/// <summary>
	/// FTP サーバ上のディレクトリの一覧に含まれる、ひとつのファイルまたはディレクトリの情報を格納するクラスです。
	/// </summary>
	/// <seealso cref="FtpListEntries"/>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpListEntry)), ComVisible(true)]
	[DebuggerDisplay("Name = {Name}, Size = {Size}, Attribute = {Attribute}, Timestamp = {Timestamp}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FtpListEntry : IFtpListEntry
	{
		#region フィールド
		/// <summary>
		/// 親ディレクトリのパスを表します。
		/// </summary>
		protected String _remotePath;
		/// <summary>
		/// ファイルの名前を表します。
		/// </summary>
		protected String _name;
		/// <summary>
		/// ファイルのバイト数を表します。
		/// </summary>
		protected Int64 _size;
		/// <summary>
		/// ファイルの属性 (例: "-rw-r--r--") を表します。
		/// </summary>
		protected String _attribute;
		/// <summary>
		/// ファイルのタイムスタンプを表します。
		/// </summary>
		protected DateTime _timestamp;
		#endregion

		/// <summary>
		/// ディレクトリの一覧から取得した情報を使用して、<see cref="FtpListEntry"/> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="remotePath">親ディレクトリのパスを表す <see cref="String"/> のインスタンス。</param>
		/// <param name="name">ファイルの名前を表す <see cref="String"/> のインスタンス。</param>
		/// <param name="size">ファイルのバイト数を表す <see cref="Int64"/> 値。不明な場合は -1。</param>
		/// <param name="attribute">ファイルの属性を表す <see cref="String"/> のインスタンス。不明な場合は空の文字列。</param>
		/// <param name="timestamp">ファイルのタイムスタンプを表す <see cref="DateTime"/> 値。不明な場合は <see cref="DateTime.MinValue"/>。</param>
		public FtpListEntry(String remotePath, String name, Int64 size, String attribute, DateTime timestamp)
		{
			_remotePath = remotePath ?? "";
			_name = name ?? "";
			_size = size;
			_attribute = attribute ?? "";
			_timestamp = timestamp;
		}

		/// <summary>
		/// 親ディレクトリのパスを取得します(読み取り専用)。
		/// </summary>
		public String RemotePath => _remotePath;

		/// <summary>
		/// ファイルの名前を取得します(読み取り専用)。
		/// </summary>
		public String Name => _name;

		/// <summary>
		/// ファイルのバイト数を取得します。不明な場合は -1 です。
		/// </summary>
		public Int64 Size => _size;

		/// <summary>
		/// ファイルのバイト数を取得します。不明な場合は -1 です。
		/// </summary>
		Int32 IFtpListEntry.Size => (Int32)_size;

		/// <summary>
		/// ファイルの属性 (例: "-rw-r--r--") を取得します。不明な場合は空の文字列です。
		/// </summary>
		public String Attribute => _attribute;

		/// <summary>
		/// ファイルのタイムスタンプを取得します。不明な場合は <see cref="DateTime.MinValue"/> です。
		/// </summary>
		public DateTime Timestamp => _timestamp;

		/// <summary>
		/// ディレクトリであるか否かを取得します。
		/// </summary>
		public Boolean IsDirectory => _attribute.StartsWith("d", StringComparison.Ordinal);
	}
}
