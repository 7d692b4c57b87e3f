using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 1 つのロケールのタグ一覧を、付けられた順に格納したコレクションを表します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoTagList))]
	[ComVisible(true)]
	[DebuggerDisplay("Count = {Count}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoTagList : INicoTagList, IEnumerable<KeyValuePair<string, NicoTag>>
	{
		#region Fields

		protected OrderedDictionary<string, NicoTag> _tags;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		public NicoTagList()
		{
			_tags = new OrderedDictionary<string, NicoTag>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// 指定した位置のタグを取得します。
		/// </summary>
		public NicoTag this[int index]
		{
			get { return _tags[index]; }
		}

		/// <summary>
		/// 指定したタグ名のタグを取得します。
		/// </summary>
		public NicoTag this[string name]
		{
			get { return _tags[name]; }
		}

		/// <summary>
		/// タグの数を取得します。
		/// </summary>
		public int Count
		{
			get { return (_tags != null) ? _tags.Count : 0; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// タグを追加します。同じ名前のタグが既にある場合は追加しません。
		/// </summary>
		/// <param name="tag">追加するタグ</param>
		internal void Add(NicoTag tag)
		{
			if (!_tags.ContainsKey(tag.Name))
			{
				_tags.Add(tag.Name, tag);
			}
		}

		/// <summary>
		/// 指定したタグ名のタグがあるかどうかを判定します。
		/// </summary>
		/// <param name="name">タグ名</param>
		/// <returns>タグがある場合は true</returns>
		public bool ContainsKey(string name)
		{
			return name != null && _tags.ContainsKey(name);
		}

		/// <summary>
		/// 指定したタグ名のタグを取得します。
		/// </summary>
		/// <param name="name">タグ名</param>
		/// <returns>タグ。見つからない場合は null</returns>
		public NicoTag FindValue(string name)
		{
			NicoTag tag;
			return (name != null && _tags.TryGetValue(name, out tag)) ? tag : null;
		}

		IEnumerator<KeyValuePair<string, NicoTag>> IEnumerable<KeyValuePair<string, NicoTag>>.GetEnumerator()
		{
			return _tags.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _tags.GetEnumerator();
		}

		IEnumerator INicoTagList.GetEnumerator()
		{
			return ((IEnumerable)this).GetEnumerator();
		}

		#endregion
	}
}
