using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Forms {
	//===========================================================================
	// クラス
	//===========================================================================

	#region GkColumnHeaderHitTestInfo … クラス
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// Windows リストビューのカラム ヘッダー コントロール内の特定位置に
/// カーソルが合わされたときに、カラム ヘッダーに関する情報を提供します。
/// </summary>
////////////////////////////////////////////////////////////////////////////////
[
DebuggerDisplay("{ToString()}"),
TypeConverter(typeof(ExpandableObjectConverter)),
ComVisible(false),
]
public class GkColumnHeaderHitTestInfo {

	#region フィールド
////////////////////////////////////////////////////////////////////////////////
/// <summary>指定位置にあるカラムを示します。</summary>
private GkColumnHeader _column;
/// <summary>指定位置にあるカラム サイズを変更するためのカラムを示します。</summary>
private GkColumnHeader _resize;
/// <summary>指定位置を示します。</summary>
private GkColumnHeaderHitTestLocations _location;
#endregion
	#region GkColumnHeaderHitTestInfo(GkColumnHeader, GkColumnHeader, GkColumnHeaderHitTestLocations) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeaderHitTestInfo"/> クラスの新しいインスタンスを
/// 初期化します。
/// </summary>
/// <param name="column">
/// 指定位置にあるカラムを示す <see cref="GkColumnHeader"/>。
/// </param>
/// <param name="resize">
/// 指定位置にあるカラム サイズを変更するカラムを示す
/// <see cref="GkColumnHeader"/>。
/// </param>
/// <param name="location">
/// 指定位置を示す <see cref="GkColumnHeaderHitTestLocations"/> 値のうちの
/// 1 つ。
/// </param>
////////////////////////////////////////////////////////////////////////////////
protected internal GkColumnHeaderHitTestInfo(
	GkColumnHeader              column,
	GkColumnHeader              resize,
	GkColumnHeaderHitTestLocations    location
) {
	this._column     = column;
	this._resize     = resize;
	this._location   = location;
}
#endregion
	//===========================================================================
	// プロパティ
	//===========================================================================

	#region +Column … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 指定位置にあるカラムを取得します。
/// </summary>
/// <value>
/// 指定位置にあるカラムを示す <see cref="GkColumnHeader"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
public virtual GkColumnHeader Column {
	get {
		return this._column;
	}
}
#endregion
	#region +Resize … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 指定位置にあるカラム サイズを変更するためのカラムを取得します。
/// </summary>
/// <value>
/// 指定位置にあるカラム サイズを変更するためのカラムを示す
/// <see cref="GkColumnHeader"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
public virtual GkColumnHeader Resize {
	get {
		return this._resize;
	}
}
#endregion
	#region +Location … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>指定位置を取得します。</summary>
/// <value>
/// 指定位置を示す <see cref="GkColumnHeaderHitTestLocations"/> 値のうちの
/// 1 つ。
/// </value>
////////////////////////////////////////////////////////////////////////////////
public virtual GkColumnHeaderHitTestLocations Location {
	get {
		return this._location;
	}
}
#endregion
	//===========================================================================
	// メソッド
	//===========================================================================

	#region +ToString() … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// 文字列にします。
/// </summary>
/// <returns>
/// この <see cref="GkColumnHeaderHitTestInfo"/> を示す
/// <see cref="string"/>。
/// </returns>
////////////////////////////////////////////////////////////////////////////////
public override string ToString() {
	int column = this._column == null ? -1 : this._column.Index;
	int resize = this._resize == null ? -1 : this._resize.Index;

	return $"Column = {column}, Resize = {resize}, Location {this._location}";
}
#endregion
}
	#endregion
}
