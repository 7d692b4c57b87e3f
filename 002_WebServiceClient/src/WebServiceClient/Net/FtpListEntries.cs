/*
 * Holds the entries of one FTP directory listing, keyed by entry name in an OrderedDictionary so
 * they can be read by name or by integer index. Entries are added only from inside the assembly
 * through Add, either as a ready FtpListEntry or from parsed name, size, attribute and timestamp
 * fields. Contains and TryGetValue accept either a bare name or a full path starting with the
 * remote path given to the constructor; that prefix is cut off before the lookup. The generic
 * enumerator yields name/entry pairs, while the IFtpListEntries enumerator yields the entries
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

using WebServiceClient.Collections;

namespace WebServiceClient.Net
{
	/// <summary>
	/// 指定したFTPサーバ上のディレクトリから取得した一覧を格納するクラスです。
	/// </summary>
	/// <seealso cref="FtpListDirectoryDetailsRequest"/>
	[TypeConverterAttribute (typeof (ExpandableObjectConverter))]
	[ClassInterface (ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(IFtpListEntries))]
	[ComVisible(true)]
	[DebuggerDisplay ("Count = {Count}")]
	public class FtpListEntries : IFtpListEntries, IEnumerable<KeyValuePair<string, FtpListEntry>>
	{
		/// <summary>
		/// Prefix compared against names in Contains and TryGetValue; its Length is read there, so
		/// it must not be null.
		/// </summary>
		protected string _remotePath;
		/// <summary>
		/// Keys are the names passed to Add, so lookups must match them exactly.
		/// </summary>
		protected OrderedDictionary<string, FtpListEntry> _entries;

		/// <summary>
		/// FtpListEntries クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="remotePath">動画ファイルの親ディレクトリのFTPパス。</param>
		public FtpListEntries (string remotePath)
		{
			_remotePath = remotePath;
			_entries = new OrderedDictionary<string, FtpListEntry> ();
		}

		/// <summary>
		/// 指定された番号のファイルの詳細を取得します。
		/// </summary>
		/// <param name="index">取得するファイル番号。</param>
		/// <returns>指定されたファイルの詳細。</returns>
		public FtpListEntry this[int index]
		{
			get { return _entries[index]; }
		}

		/// <summary>
		/// 指定された名前のファイルが持っているリストを取得します。
		/// </summary>
		/// <param name="name">取得するファイル名。</param>
		/// <returns>ディレクトリの中にあるファイル名ならファイルの詳細、無い場合はnull</returns>
		public FtpListEntry this[string name]
		{
			get { return _entries[name]; }
		}

		/// <summary>
		/// ファイルの総数を取得します。
		/// </summary>
		/// <value>取得できない場合は 0。</value>
		public int Count
		{
			get { if (_entries != null) return _entries.Count; return 0; }
		}

		/// <summary>
		/// 受信したデータから取得したリストを格納します。
		/// </summary>
		/// <param name="entry">WebServiceClient.Net.FtpListEntry クラスのインスタンス。</param>
		internal void Add (FtpListEntry entry)
		{
			// The key comes from entry.Name, so the entry's own name decides how it is found
			// later.
			_entries.Add (entry.Name, entry);
		}

		/// <summary>
		/// 受信したデータから取得したリストを格納します。
		/// </summary>
		/// <param name="remotePath">動画ファイルの親ディレクトリのFTPパス。</param>
		/// <param name="name">取得したデータに含まれるファイルの名前。</param>
		/// <param name="size">取得したデータに含まれるファイルの大きさ。</param>
		/// <param name="attribute">取得したデータに含まれるファイルの属性。</param>
		/// <param name="timestamp">取得したデータに含まれるファイルのタイムスタンプ。</param>
		internal void Add (string remotePath, string name, long size, string attribute, DateTime timestamp)
		{
			// The remotePath argument is stored in the entry only; the key is the bare name, not
			// combined with _remotePath.
			FtpListEntry entry = new FtpListEntry (remotePath, name, size, attribute, timestamp);
			_entries.Add (name, entry);
		}

		/// <summary>
		/// 取得したリストにファイルが含まれているか判定します。
		/// </summary>
		/// <param name="name">ディレクトリの中を走査するファイル名。</param>
		/// <returns>指定されたファイルがある場合は true、ない場合は false。</returns>
		public bool Contains (string name)
		{
			// The length test keeps Substring from throwing. Example: with _remotePath "/pub/",
			// "/pub/a.mp4" is looked up as "a.mp4". When the prefix matches, only the stripped key
			// is tried.
			if (name.Length >= _remotePath.Length && name.Substring (0, _remotePath.Length) == _remotePath)
				return _entries.ContainsKey (name.Substring (_remotePath.Length));
			return _entries.ContainsKey (name);
		}

		/// <summary>
		/// 指定されたファイルの詳細を取得します。
		/// </summary>
		/// <param name="name">取得するファイル名。</param>
		/// <param name="entry">ディレクトリの中にあるファイル名ならファイルの詳細、無い場合はnull</param>
		/// <returns>指定されたファイルの詳細を取得できた場合は true、それ以外の場合は false。</returns>
		public bool TryGetValue (string name, out FtpListEntry entry)
		{
			// Same prefix rule as Contains; entry receives whatever the dictionary's TryGetValue
			// sets.
			if (name.Length >= _remotePath.Length && name.Substring (0, _remotePath.Length) == _remotePath)
				return _entries.TryGetValue (name.Substring (_remotePath.Length), out entry);
			return _entries.TryGetValue (name, out entry);
		}

		#region IEnumerable メンバ
		IEnumerator<KeyValuePair<string, FtpListEntry>> IEnumerable<KeyValuePair<string, FtpListEntry>>.GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _entries.GetEnumerator();
		}

		/// <summary>
		/// An iterator, so _entries is read only as MoveNext runs, and only the entries are
		/// yielded, not the names.
		/// </summary>
		System.Collections.IEnumerator IFtpListEntries.GetEnumerator()
		{
			foreach (var entry in _entries.Values)
				yield return entry;
		}
		#endregion
	}
}
