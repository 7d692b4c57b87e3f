using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 投稿者が設定した NG ワードの置換ルールを、検索文字列をキーとして格納したコレクションを表します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoReplaces))]
	[ComVisible(true)]
	[DebuggerDisplay("Count = {Count}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoReplaces : INicoReplaces, IEnumerable<KeyValuePair<string, NicoReplace>>
	{
		#region Fields

		protected OrderedDictionary<string, NicoReplace> _replaces;

		#endregion

		#region Constructors

		/// <summary>
		/// 空の置換ルールで新しいインスタンスを初期化します。
		/// </summary>
		public NicoReplaces()
		{
			_replaces = new OrderedDictionary<string, NicoReplace>();
		}

		/// <summary>
		/// 動画情報 API が返す ng_up の値を解析して、新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="ngUp">
		/// ng_up の値。応答本文のままの URL エンコードされた文字列 ("検索%3D置換%26検索2%3D置換2")、
		/// またはデコード済みの "検索=置換&amp;検索2=置換2" のどちらでも受け付けます。
		/// ペアは '&amp;' で、検索文字列と置き換え文字列は最初の '=' で分けます ('=' の無いペアは置き換え文字列が空)。
		/// 検索文字列が空のペアは無視し、同じ検索文字列が重なった場合は最初のものを採ります。
		/// </param>
		internal NicoReplaces(string ngUp)
			: this()
		{
			if (string.IsNullOrEmpty(ngUp))
			{
				return;
			}

			// URL エンコードされたままの値には '=' が現れないので、その場合だけ全体をデコードする
			string pairs = (ngUp.IndexOf('=') < 0) ? HttpUtility.UrlDecode(ngUp) : ngUp;

			foreach (string pair in pairs.Split('&'))
			{
				int separator = pair.IndexOf('=');
				string search = (separator < 0) ? pair : pair.Substring(0, separator);
				string replace = (separator < 0) ? "" : pair.Substring(separator + 1);

				if (search.Length > 0 && !_replaces.ContainsKey(search))
				{
					_replaces.Add(search, new NicoReplace(search, replace));
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// 指定した位置の置換ルールを取得します。
		/// </summary>
		public NicoReplace this[int index]
		{
			get { return _replaces[index]; }
		}

		/// <summary>
		/// 指定した検索文字列の置換ルールを取得します。
		/// </summary>
		public NicoReplace this[string search]
		{
			get { return _replaces[search]; }
		}

		/// <summary>
		/// 置換ルールの数を取得します。
		/// </summary>
		public int Count
		{
			get { return (_replaces != null) ? _replaces.Count : 0; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// 指定した検索文字列の置換ルールがあるかどうかを判定します。
		/// </summary>
		/// <param name="search">検索文字列</param>
		/// <returns>置換ルールがある場合は true</returns>
		public bool ContainsKey(string search)
		{
			return search != null && _replaces.ContainsKey(search);
		}

		/// <summary>
		/// 指定した検索文字列の置換ルールを取得します。
		/// </summary>
		/// <param name="search">検索文字列</param>
		/// <returns>置換ルール。見つからない場合は null</returns>
		public NicoReplace FindValue(string search)
		{
			NicoReplace replace;
			return (search != null && _replaces.TryGetValue(search, out replace)) ? replace : null;
		}

		IEnumerator<KeyValuePair<string, NicoReplace>> IEnumerable<KeyValuePair<string, NicoReplace>>.GetEnumerator()
		{
			return _replaces.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _replaces.GetEnumerator();
		}

		IEnumerator INicoReplaces.GetEnumerator()
		{
			return ((IEnumerable)this).GetEnumerator();
		}

		#endregion
	}
}
