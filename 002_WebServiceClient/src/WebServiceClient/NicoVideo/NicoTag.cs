using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	/// <summary>
	/// 動画に付けられたタグ 1 件を表します。
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoTag))]
	[ComVisible(true)]
	[DebuggerDisplay("Name = {Name}, Locked = {Locked}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoTag : INicoTag
	{
		#region Fields

		protected string _name;
		protected bool _locked;

		#endregion

		#region Constructors

		/// <summary>
		/// 新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="name">タグ名</param>
		/// <param name="locked">タグがロックされているかどうか</param>
		public NicoTag(string name, bool locked)
		{
			_name = name ?? "";
			_locked = locked;
		}

		#endregion

		#region Properties

		/// <summary>
		/// タグ名を取得します。
		/// </summary>
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// タグがロックされているかどうかを取得します。
		/// </summary>
		public bool Locked
		{
			get { return _locked; }
		}

		#endregion
	}
}
