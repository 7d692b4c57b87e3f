using System;
using System.Runtime.InteropServices;

namespace WebServiceClient.Collections
{
	/// <summary>
	/// <see cref="OrderedDictionary&lt;TKey, TValue&gt;"/>の要素を
	/// 並べ替えるときに比較されるキーと値の組を表します。
	/// </summary>
	/// <typeparam name="TKey">キーの型を指定します。</typeparam>
	/// <typeparam name="TValue">値の型を指定します。</typeparam>
	[ComVisible( false )]
	public interface IKeyValuePair< TKey, TValue >
	{
		/// <summary>
		/// 要素のキーを取得します。
		/// </summary>
		TKey Key { get; }

		/// <summary>
		/// 要素の値を取得します。
		/// </summary>
		TValue Value { get; }
	}
}
