using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Collections
{
	/// <summary>
	/// キーで検索でき、追加した順序(並べ替えた後はその順序)を保持する
	/// キーと値の組のコレクションです。
	/// </summary>
	/// <remarks>
	/// <para>
	/// インデクサは位置で引く <c>this[int index]</c> とキーで引く <c>this[TKey key]</c> の
	/// 2つがあります。TKey が <see cref="int"/> のときは C# の規則で位置のインデクサが
	/// 選ばれるので、意味をはっきりさせたいときは <see cref="GetValueOfIndex"/> と
	/// <see cref="GetValueOfKey"/> を使用してください。
	/// </para>
	/// <para>
	/// キーで引く操作は、キーが無い場合に例外ではなく TValue の既定値(参照型なら null)を返します。
	/// </para>
	/// </remarks>
	/// <typeparam name="TKey">キーの型を指定します。</typeparam>
	/// <typeparam name="TValue">値の型を指定します。</typeparam>
	[Serializable]
	[ComVisible( false )]
	public class OrderedDictionary< TKey, TValue > : IEnumerable< KeyValuePair< TKey, TValue > >, IEnumerable
	{
		#region Fields

		/// <summary>
		/// 並び順どおりのキー。<see cref="_values"/>と同じ位置に対応します。
		/// </summary>
		private readonly List< TKey > _keys;

		/// <summary>
		/// 並び順どおりの値。<see cref="_keys"/>と同じ位置に対応します。
		/// </summary>
		private readonly List< TValue > _values;

		/// <summary>
		/// キーから値を引くための辞書。
		/// </summary>
		private readonly Dictionary< TKey, TValue > _dictionary;

		/// <summary>
		/// 列挙中の変更を検出するための版数。
		/// </summary>
		private int _version;

		#endregion

		#region Constructors

		/// <summary>
		/// <see cref="OrderedDictionary&lt;TKey, TValue&gt;"/>クラスの新しい空のインスタンスを
		/// 初期化します。キーの比較には既定の等値比較子が使用されます。
		/// </summary>
		public OrderedDictionary()
		{
			_keys = new List< TKey >();
			_values = new List< TValue >();
			_dictionary = new Dictionary< TKey, TValue >();
		}

		#endregion

		#region Properties

		/// <summary>
		/// 指定した位置にある要素の値を取得します。
		/// </summary>
		/// <param name="index">0から始まる要素の位置</param>
		/// <returns>指定した位置の値</returns>
		/// <exception cref="ArgumentOutOfRangeException">index が範囲外です。</exception>
		public TValue this[ int index ]
		{
			get { return _values[ index ]; }
		}

		/// <summary>
		/// 指定したキーに対応する値を取得します。
		/// </summary>
		/// <param name="key">取得する値のキー</param>
		/// <returns>キーに対応する値。キーが無い場合は TValue の既定値</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		public TValue this[ TKey key ]
		{
			get { return GetValueOfKey( key ); }
		}

		/// <summary>
		/// 格納されている要素の数を取得します。
		/// </summary>
		public int Count
		{
			get { return _keys.Count; }
		}

		/// <summary>
		/// 並び順どおりのキーを、位置で参照できる読み取り専用のリストとして取得します。
		/// このリストはコレクションの変更を反映します。
		/// </summary>
		public ReadOnlyCollection< TKey > Keys
		{
			get { return new ReadOnlyCollection< TKey >( _keys ); }
		}

		/// <summary>
		/// 並び順どおりの値を、位置で参照できる読み取り専用のリストとして取得します。
		/// このリストはコレクションの変更を反映します。
		/// </summary>
		public ReadOnlyCollection< TValue > Values
		{
			get { return new ReadOnlyCollection< TValue >( _values ); }
		}

		/// <summary>
		/// キーの昇順(既定の比較子による)に並べた値を取得します。
		/// コレクションの並び順は変わりません。取得した時点の写しです。
		/// </summary>
		public ReadOnlyCollection< TValue > KeyOrderedValues
		{
			get
			{
				TKey[] keys = _keys.ToArray();
				TValue[] values = _values.ToArray();
				Array.Sort( keys, values, Comparer< TKey >.Default );
				return new ReadOnlyCollection< TValue >( values );
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// キーと値の組を末尾に追加します。
		/// </summary>
		/// <param name="key">追加する要素のキー</param>
		/// <param name="value">追加する要素の値</param>
		/// <returns>追加した要素の位置</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		/// <exception cref="KeyConflictException">同じキーの要素が既にあります。</exception>
		public virtual int Add( TKey key, TValue value )
		{
			if ( _dictionary.ContainsKey( key ) )
			{
				throw new KeyConflictException();
			}

			_dictionary.Add( key, value );
			_keys.Add( key );
			_values.Add( value );
			++_version;
			return _keys.Count - 1;
		}

		/// <summary>
		/// 指定したキーの要素を削除します。後ろの要素の位置は1つずつ前に詰まります。
		/// </summary>
		/// <param name="key">削除する要素のキー</param>
		/// <returns>削除した場合は true、キーが無かった場合は false</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		public bool Remove( TKey key )
		{
			if ( !_dictionary.Remove( key ) )
			{
				return false;
			}

			int index = _keys.IndexOf( key );
			_keys.RemoveAt( index );
			_values.RemoveAt( index );
			++_version;
			return true;
		}

		/// <summary>
		/// 指定したキーの要素が含まれているかどうかを判定します。
		/// </summary>
		/// <param name="key">検索するキー</param>
		/// <returns>含まれている場合は true</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		public bool ContainsKey( TKey key )
		{
			return _dictionary.ContainsKey( key );
		}

		/// <summary>
		/// 指定したキーに対応する値を取得します。
		/// </summary>
		/// <param name="key">取得する値のキー</param>
		/// <param name="value">キーがあればその値、無ければ TValue の既定値</param>
		/// <returns>キーがあった場合は true</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		public bool TryGetValue( TKey key, out TValue value )
		{
			return _dictionary.TryGetValue( key, out value );
		}

		/// <summary>
		/// 指定したキーに対応する値を取得します。
		/// </summary>
		/// <param name="key">取得する値のキー</param>
		/// <returns>キーに対応する値。キーが無い場合は TValue の既定値</returns>
		/// <exception cref="ArgumentNullException">key が null です。</exception>
		public TValue GetValueOfKey( TKey key )
		{
			TValue value;
			_dictionary.TryGetValue( key, out value );
			return value;
		}

		/// <summary>
		/// 指定した位置にある要素の値を取得します。
		/// </summary>
		/// <param name="index">0から始まる要素の位置</param>
		/// <returns>指定した位置の値</returns>
		/// <exception cref="ArgumentOutOfRangeException">index が範囲外です。</exception>
		public TValue GetValueOfIndex( int index )
		{
			return _values[ index ];
		}

		/// <summary>
		/// 指定した比較メソッドで要素を並べ替えます。比較結果が等しい要素は元の順序を保ちます。
		/// </summary>
		/// <param name="comparison">2つの要素(キーと値の組)を比較するメソッド</param>
		/// <exception cref="ArgumentNullException">comparison が null です。</exception>
		public void Sort( Comparison< IKeyValuePair< TKey, TValue > > comparison )
		{
			if ( comparison == null )
			{
				throw new ArgumentNullException( "comparison" );
			}

			int count = _keys.Count;
			List< Entry > entries = new List< Entry >( count );
			for ( int i = 0; i < count; ++i )
			{
				entries.Add( new Entry( _keys[ i ], _values[ i ], i ) );
			}

			entries.Sort( new KeyComparer< Entry >( delegate( Entry x, Entry y )
			{
				int result = comparison( x, y );
				return ( result != 0 ) ? result : x.Index.CompareTo( y.Index );
			} ) );

			for ( int i = 0; i < count; ++i )
			{
				_keys[ i ] = entries[ i ].Key;
				_values[ i ] = entries[ i ].Value;
			}
			++_version;
		}

		/// <summary>
		/// 並び順どおりにキーと値の組を列挙する列挙子を返します。
		/// </summary>
		/// <returns>コレクションを反復処理する列挙子</returns>
		/// <exception cref="InvalidOperationException">列挙中にコレクションが変更されました。</exception>
		public IEnumerator< KeyValuePair< TKey, TValue > > GetEnumerator()
		{
			int version = _version;
			for ( int i = 0; i < _keys.Count; ++i )
			{
				yield return new KeyValuePair< TKey, TValue >( _keys[ i ], _values[ i ] );
				if ( version != _version )
				{
					throw new InvalidOperationException( "列挙中にコレクションが変更されました。" );
				}
			}
		}

		/// <summary>
		/// 並び順どおりにキーと値の組(<see cref="KeyValuePair&lt;TKey, TValue&gt;"/>)を
		/// 列挙する列挙子を返します。
		/// </summary>
		/// <returns>コレクションを反復処理する列挙子</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Entry

		/// <summary>
		/// 並べ替えの比較に渡すキーと値の組です。
		/// </summary>
		private sealed class Entry : IKeyValuePair< TKey, TValue >
		{
			private readonly TKey _key;
			private readonly TValue _value;
			private readonly int _index;

			public Entry( TKey key, TValue value, int index )
			{
				_key = key;
				_value = value;
				_index = index;
			}

			public TKey Key
			{
				get { return _key; }
			}

			public TValue Value
			{
				get { return _value; }
			}

			/// <summary>
			/// 並べ替える前の位置。比較結果が等しいときの順序に使います。
			/// </summary>
			public int Index
			{
				get { return _index; }
			}
		}

		#endregion
	}
}
