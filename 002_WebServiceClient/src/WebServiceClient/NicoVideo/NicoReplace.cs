using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 投稿者が設定した NG ワードの置換ルール 1 件 (検索文字列と置き換え文字列) を表します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoReplace))]
	[ComVisible(true)]
	[DebuggerDisplay("Search = {Search}, Replace = {Replace}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoReplace : INicoReplace
	{
		#region Fields

		protected string _search;
		protected string _replace;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="search">検索文字列</param>
		/// <param name="replace">置き換え文字列</param>
		public NicoReplace(string search, string replace)
		{
			_search = search ?? "";
			_replace = replace ?? "";
		}

		#endregion

		#region Properties

		/// <summary>
		/// 検索文字列を取得します。
		/// </summary>
		public string Search
		{
			get { return _search; }
		}

		/// <summary>
		/// 置き換え文字列を取得します。
		/// </summary>
		public string Replace
		{
			get { return _replace; }
		}

		#endregion
	}
}
