using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画に付けられたタグを、ロケールごとのタグ一覧として格納したコレクションを表します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoTags))]
	[ComVisible(true)]
	[DebuggerDisplay("Count = {Count}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoTags : INicoTags, IEnumerable<KeyValuePair<LocaleCode, NicoTagList>>
	{
		#region Fields

		protected OrderedDictionary<LocaleCode, NicoTagList> _tagLists;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public NicoTags()
		{
			_tagLists = new OrderedDictionary<LocaleCode, NicoTagList>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// 指定のロケールに対応するタグ一覧を取得します。タグが 1 件もないロケールでは空の一覧を返します。
		/// </summary>
		public NicoTagList this[LocaleCode locale]
		{
			get
			{
				NicoTagList list;
				return _tagLists.TryGetValue(locale, out list) ? list : new NicoTagList();
			}
		}

		/// <summary>
		/// 日本のタグ一覧を取得します。
		/// </summary>
		public NicoTagList Japan
		{
			get { return this[LocaleCode.Japan]; }
		}

		/// <summary>
		/// 台湾のタグ一覧を取得します。
		/// </summary>
		public NicoTagList Taiwan
		{
			get { return this[LocaleCode.Taiwan]; }
		}

		/// <summary>
		/// スペインのタグ一覧を取得します。
		/// </summary>
		public NicoTagList Spanien
		{
			get { return this[LocaleCode.Spanien]; }
		}

		/// <summary>
		/// ドイツのタグ一覧を取得します。
		/// </summary>
		public NicoTagList Deutschland
		{
			get { return this[LocaleCode.Germany]; }
		}

		/// <summary>
		/// 保持しているタグ一覧 (タグが 1 件以上あるロケール) の数を取得します。
		/// </summary>
		public int Count
		{
			get { return (_tagLists != null) ? _tagLists.Count : 0; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// 指定のロケールのタグ一覧にタグを追加します。
		/// </summary>
		/// <param name="locale">ロケール</param>
		/// <param name="tag">追加するタグ</param>
		internal void Add(LocaleCode locale, NicoTag tag)
		{
			NicoTagList list;
			if (!_tagLists.TryGetValue(locale, out list))
			{
				list = new NicoTagList();
				_tagLists.Add(locale, list);
			}
			list.Add(tag);
		}

		/// <summary>
		/// サムネイル情報の domain 属性が示すロケールのタグ一覧にタグを追加します。
		/// </summary>
		/// <param name="domain">"jp" (空の場合も日本)、"tw"、"es"、"de" のいずれか。それ以外のドメインのタグは追加しません。</param>
		/// <param name="name">タグ名</param>
		/// <param name="locked">タグがロックされているかどうか</param>
		internal void Add(string domain, string name, bool locked)
		{
			switch ((domain ?? "").Trim().ToLowerInvariant())
			{
				case "":
				case "jp":
					Add(LocaleCode.Japan, new NicoTag(name, locked));
					break;
				case "tw":
					Add(LocaleCode.Taiwan, new NicoTag(name, locked));
					break;
				case "es":
					Add(LocaleCode.Spanien, new NicoTag(name, locked));
					break;
				case "de":
					Add(LocaleCode.Germany, new NicoTag(name, locked));
					break;
			}
		}

		IEnumerator<KeyValuePair<LocaleCode, NicoTagList>> IEnumerable<KeyValuePair<LocaleCode, NicoTagList>>.GetEnumerator()
		{
			return _tagLists.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _tagLists.GetEnumerator();
		}

		IEnumerator INicoTags.GetEnumerator()
		{
			return ((IEnumerable)this).GetEnumerator();
		}

		#endregion
	}
}
