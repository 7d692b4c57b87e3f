using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace WebServiceClient.Collections
{
	/// <summary>
	/// Keyプロパティを比較するプロバイダです。
	/// </summary>
	/// <typeparam name="T">要素の型を指定します。</typeparam>
	[Serializable]
	[ComVisible( false )]
	public class KeyComparer< T > : IComparer< T >, IComparer
	{
		#region Fields

		private readonly IComparer< T > _comparer;

		#endregion

		#region Constructors

		/// <summary>
		/// <see cref="KeyComparer&lt;T&gt;"/>クラスの新しいインスタンスを
		/// 初期化します。既定の比較子が使用されます。
		/// </summary>
		public KeyComparer()
		{
			_comparer = Comparer< T >.Default;
		}

		/// <summary>
		/// <see cref="KeyComparer&lt;T&gt;"/>クラスの新しいインスタンスを
		/// 初期化します。比較子にカスタム比較子を使用できます。
		/// </summary>
		/// <param name="comparer">要素の比較に使用する比較子</param>
		public KeyComparer( IComparer< T > comparer )
		{
			_comparer = comparer;
		}

		/// <summary>
		/// <see cref="KeyComparer&lt;T&gt;"/>クラスの新しいインスタンスを
		/// 初期化します。比較子にディレゲートを使用できます。
		/// </summary>
		/// <param name="comparison">要素の比較に使用するディレゲート</param>
		public KeyComparer( Comparison< T > comparison )
		{
			_comparer = new KeyComparison< T >( comparison );
		}

		protected KeyComparer( SerializationInfo info, StreamingContext context )
		{
			_comparer = Comparer< T >.Default;
		}

		#endregion

		#region Properties

		/// <summary>
		/// 要素の比較に使用する比較子を取得します。
		/// </summary>
		public IComparer< T > IComparer
		{
			get { return _comparer; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Xの優先順位がYより高いか、等しいか、低いかに基づいて、
		/// Keyプロパティを2で比較し、値を返します。
		/// </summary>
		/// <param name="x">比較する最初のオブジェクト</param>
		/// <param name="y">比較する2番目のオブジェクト</param>
		/// <returns>2つの要素の相対的な値</returns>
		public virtual int Compare( T x, T y )
		{
			return _comparer.Compare( x, y );
		}

		/// <summary>
		/// Xの優先順位がYより高いか、等しいか、低いかに基づいて、
		/// Keyプロパティを2で比較し、値を返します。
		/// </summary>
		/// <param name="x">比較する最初のオブジェクト</param>
		/// <param name="y">比較する2番目のオブジェクト</param>
		/// <returns>2つの要素の相対的な値</returns>
		public virtual int Compare( object x, object y )
		{
			return _comparer.Compare( (T)x, (T)y );
		}

		#endregion

		#region KeyComparison< T2 >

		/// <summary>
		/// Keyプロパティを比較し、移動、コールバック ルーティンを
		/// 提供するプロバイダです。
		/// </summary>
		/// <typeparam name="T2">要素の型を指定します。</typeparam>
		[Serializable]
		[ComVisible( false )]
		public class KeyComparison< T2 > : IComparer< T2 >, IComparer
		{
			#region Fields

			/// <summary>
			/// 2つのオブジェクトを比較するメソッドをカプセル化します。
			/// </summary>
			protected readonly Comparison< T2 > _comparison;

			#endregion

			#region Constructor

			/// <summary>
			/// <see cref="KeyComparison&lt;T2&gt;"/>クラスの新しいインスタンスを
			/// 初期化します。
			/// </summary>
			/// <param name="comparison">
			/// 要素を比較するメソッドを提供するディレゲート
			/// </param>
			public KeyComparison( Comparison< T2 > comparison )
			{
				_comparison = comparison;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Keyプロパティを比較するメソッドをカプセル化した
			/// ディレゲートを取得します。
			/// </summary>
			public Comparison< T2 > Comparison
			{
				get { return _comparison; }
			}

			#endregion

			#region Methods

			/// <summary>
			/// Xの優先順位がYより高いか、等しいか、低いかに基づいて、
			/// Keyプロパティを2で比較し、値を返します。
			/// </summary>
			/// <param name="x">比較する最初のオブジェクト</param>
			/// <param name="y">比較する2番目のオブジェクト</param>
			/// <returns>2つの要素の相対的な値</returns>
			public int Compare( T2 x, T2 y )
			{
				return _comparison( x, y );
			}

			/// <summary>
			/// Xの優先順位がYより高いか、等しいか、低いかに基づいて、
			/// Keyプロパティを2で比較し、値を返します。
			/// </summary>
			/// <param name="x">比較する最初のオブジェクト</param>
			/// <param name="y">比較する2番目のオブジェクト</param>
			/// <returns>2つの要素の相対的な値</returns>
			public virtual int Compare( object x, object y )
			{
				return _comparison( (T2)x, (T2)y );
			}

			#endregion
		}

		#endregion
	}
}
