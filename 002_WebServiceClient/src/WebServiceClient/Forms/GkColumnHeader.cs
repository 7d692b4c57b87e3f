/*
 * Extends a list view column header with a minimum and maximum width, a fixed-width state, hiding
 * by zero width, a native sort arrow and XML persistence, for use inside a GkListView. Public
 * properties pass through private Set methods. Those methods touch the native header or the
 * display order only once the owning GkListView reports itself initialized; before that they only
 * store fields. Hiding keeps the real width in _width, sets the base width to 0 and moves the
 * column to display index 0, and showing reverses this. XmlSerialize and XmlDeserialize read and
 * write the same fixed sequence of child elements, so the two must be changed together.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WebServiceClient.Forms {

/// <summary>
/// <see cref="GkListView"/> のカラムヘッダを表します。
/// </summary>
[
Serializable(),
DebuggerDisplay("Index = {Index}, Text = {Text}"),
TypeConverter(typeof(ExpandableObjectConverter)),
DesignTimeVisible(false),
ComVisible(false),
]
public class GkColumnHeader : ColumnHeader, IXmlSerializable {
	//===========================================================================
	// 宣言
	//===========================================================================

	#region フィールド
////////////////////////////////////////////////////////////////////////////////
/// <summary>リストビューのヘッダーを取得するメッセージです。</summary>
private const int LVM_GETHEADER = 0x101F;
/// <summary>ヘッダー内のアイテムの情報を取得するメッセージです。</summary>
private const int HDM_GETITEMW = 0x120B;
/// <summary>ヘッダー内のアイテムの情報を設定するメッセージです。</summary>
private const int HDM_SETITEMW = 0x120C;
/// <summary>カラムの幅を固定するかどうかを示します。</summary>
private bool _fixed;
/// <summary>カラムヘッダの最小幅です。</summary>
private int _minWidth;
/// <summary>カラムヘッダの最大幅です。</summary>
private int _maxWidth;
/// <summary>カラムヘッダの表示・非表示を示します。</summary>
private bool _visible;
/// <summary>ソートの方向を示すアイコンです。詳細ビューのみで表示されます。</summary>
private SortOrder _sortOrder;
/// <summary>カラムヘッダをクリック可能かどうかを示します。</summary>
private bool _clickable;
/// <summary>カラムヘッダの横幅です。</summary>
private int _width;
#endregion
	//===========================================================================
	// コンストラクタ
	//===========================================================================

	#region GkColumnHeader() … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader() {
	// Custom fields get their defaults before any constructor chained onto this one writes base
	// members, so every overload starts from a shown, clickable, unsorted column with no width
	// limits.
	this._fixed      = false;
	this._minWidth   = 0;
	this._maxWidth   = 0;
	this._visible    = true;
	this._sortOrder  = SortOrder.None;
	this._clickable  = true;
	// This goes through SetWidth. It also records 90 in _width, the width used when a hidden
	// column is shown again, but it changes the base width only if that is already positive.
	this.Width  = 90;
	// Matches the DefaultValue declared on the Text property, so the designer treats this text as
	// unchanged.
	this.Text   = "GkColumnHeader";
}
#endregion
	#region GkColumnHeader(ColumnHeader) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="column">
/// インデックス、キーおよびテキストを取得する時に参照する <see cref="GkColumnHeader"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(ColumnHeader column) : this() {
	// Base members are copied directly rather than through this class's properties. Width in
	// particular bypasses SetWidth, so _width keeps the 90 set by this() until a later resize or
	// hide records the real width.
	base.ImageIndex = column.ImageIndex;
	base.ImageKey   = column.ImageKey;
	base.Name       = column.Name;
	base.Tag        = column.Tag;
	base.Text       = column.Text;
	base.TextAlign  = column.TextAlign;
	base.Width      = column.Width;
}
#endregion
	#region GkColumnHeader(GkColumnHeader) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="column">
/// インデックス、キーおよびテキストを取得する時に参照する <see cref="GkColumnHeader"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(GkColumnHeader column) : this((ColumnHeader)column) {
	// Custom state is copied field by field with no Set calls, so nothing is clamped or sent to
	// the native header here. _width is not copied and stays at the 90 set by this().
	this._fixed      = column._fixed;
	this._minWidth   = column._minWidth;
	this._maxWidth   = column._maxWidth;
	this._visible    = column._visible;
	this._sortOrder  = column._sortOrder;
	this._clickable  = column._clickable;
}
#endregion
	#region GkColumnHeader(String) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="text">カラムヘッダのテキスト。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(string text) : this() {
	// Writes the base member directly, overriding the default text set by this().
	base.Text = text;
}
#endregion
	#region GkColumnHeader(String, Int32) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="text">カラムヘッダのテキスト。</param>
/// <param name="width">カラムの横幅。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(string text, int width) : this() {
	// Like the other overloads, the width goes straight to the base member and skips SetWidth, so
	// no design-time negative check runs and _width is not updated.
	base.Text = text;
	base.Width = width;
}
#endregion
	#region GkColumnHeader(String, String) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="key">コレクション内のカラムヘッダ バリューのキー。</param>
/// <param name="text">カラムヘッダのテキスト。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(string key, string text) : this() {
	// The key becomes the base Name, the value a collection of columns uses to find this header by
	// key.
	base.Name = key;
	base.Text = text;
}
#endregion
	#region GkColumnHeader(String, Int32, HorizontalAlignment) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="text">カラムヘッダのテキスト。</param>
/// <param name="width">カラムの横幅。</param>
/// <param name="textAlign">
/// カラムヘッダーで表示されるテキストの水平方向の配置。
/// </param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(
	string                 text,
	int                    width,
	HorizontalAlignment    textAlign
) : this() {
	// Same direct base writes as the other overloads; textAlign replaces the Left alignment
	// inherited from the base.
	base.Text       = text;
	base.Width      = width;
	base.TextAlign  = textAlign;
}
#endregion
	#region GkColumnHeader(String, String, Int32) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="key">コレクション内のカラムヘッダ バリューのキー。</param>
/// <param name="text">カラムヘッダのテキスト。</param>
/// <param name="width">カラムの横幅。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(string key, string text, int width) : this() {
	// Direct base writes after this(); _width still reads 90 afterwards.
	base.Name   = key;
	base.Text   = text;
	base.Width  = width;
}
#endregion
	#region GkColumnHeader(String, String, Int32, HorizontalAlignment, Int32) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="key">コレクション内のカラムヘッダ バリューのキー。</param>
/// <param name="text">カラムヘッダのテキスト。</param>
/// <param name="width">カラムの横幅。</param>
/// <param name="textAlign">
/// カラムヘッダーで表示されるテキストの水平方向の配置。
/// </param>
/// <param name="imageIndex">カラムで表示するイメージのインデックス。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(
	string                 key,
	string                 text,
	int                    width,
	HorizontalAlignment    textAlign,
	int                    imageIndex
) : this() {
	// Sets the image by index; the ImageKey overload below is the alternative way to choose an
	// image.
	base.Name        = key;
	base.Text        = text;
	base.Width       = width;
	base.TextAlign   = textAlign;
	base.ImageIndex  = imageIndex;
}
#endregion
	#region GkColumnHeader(String, String, Int32, HorizontalAlignment, String) … コンストラクタ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスの新しいインスタンスを初期化します。
/// </summary>
/// <param name="key">コレクション内のカラムヘッダ バリューのキー。</param>
/// <param name="text">カラムヘッダのテキスト。</param>
/// <param name="width">カラムの横幅。</param>
/// <param name="textAlign">
/// カラムヘッダーで表示されるテキストの水平方向の配置。
/// </param>
/// <param name="imageKey">カラムで表示するイメージのキー。</param>
////////////////////////////////////////////////////////////////////////////////
public GkColumnHeader(
	string                 key,
	string                 text,
	int                    width,
	HorizontalAlignment    textAlign,
	string                 imageKey
) : this() {
	// Sets the image by key instead of by index; both overloads otherwise share the same direct
	// base writes.
	base.Name       = key;
	base.Text       = text;
	base.Width      = width;
	base.TextAlign  = textAlign;
	base.ImageKey   = imageKey;
}
#endregion
	//===========================================================================
	// プロパティ
	//===========================================================================

	#region +DisplayIndex … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkListView"/> 内のカラムの表示上の順番を示す値を取得
/// または設定します。
/// </summary>
/// <value>
/// <see cref="GkListView"/> 内の表示順を示す <see cref="int"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("動作"),
Description("カラムの表示上の順番を示します。"),
]
public virtual int DisplayIndex {
	get {
		// Redeclared with the virtual modifier, which hides the base member rather than overriding
		// it. A caller holding a plain ColumnHeader reference reaches the base property directly.
		return base.DisplayIndex;
	}
	set {
		base.DisplayIndex = value;
	}
}
#endregion
	#region +Fixed … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムの幅を固定するかどうかを示す値を取得または設定します。
/// </summary>
/// <value>
/// カラムの幅を固定する場合は <see langword="true"/>。
/// それ以外の場合は <see langword="false"/>。既定値は <see langword="false"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("デザイン"),
Description("カラムの幅を固定するかどうかを示します。"),
DefaultValue(false),
]
public virtual bool Fixed {
	get {
		// Fixed is derived, not just the stored flag. It is also true while the column is hidden,
		// or when MinWidth equals MaxWidth and is above 0. For example, MinWidth 50 and MaxWidth
		// 50 gives true with _fixed false, while 0 and 0 gives false because 0 means no limit.
		return this._fixed || this._visible == false
				|| this._minWidth > 0 && this._minWidth == this._maxWidth;
	}
	set {
		// Only the explicit flag is stored, so setting false does not clear the hidden or
		// equal-limits cases that the getter also reports as fixed.
		this._fixed = value;
	}
}
#endregion
	#region +ImageIndex … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// この <see cref="GkColumnHeader"/> で使用する <see cref="ImageList"/>
/// 内のイメージのインデックスを取得または設定します。
/// </summary>
/// <value>
/// この <see cref="GkColumnHeader"/> で使用する <see cref="ImageList"/>
/// 内のイメージのインデックスを示す <see cref="int"/>。
/// このプロパティは既定値を -1 ([イメージがありません])
/// に設定できます。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("表示"),
Description("カラムで使用するイメージのインデックスです。"),
DefaultValue(-1),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, "
		+ "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
		typeof(System.Drawing.Design.UITypeEditor)),
RefreshProperties(RefreshProperties.Repaint),
]
public virtual int ImageIndex {
	get {
		return base.ImageIndex;
	}
	set {
		base.ImageIndex = value;
	}
}
#endregion
	#region +ImageKey … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// この <see cref="GkColumnHeader"/> で使用する <see cref="ImageList"/>
/// 内のイメージのキーを取得または設定します。
/// </summary>
/// <value>
/// この <see cref="GkColumnHeader"/> で使用する <see cref="ImageList"/>
/// 内のイメージのキーを示す <see cref="string"/>。
/// このプロパティは既定値を <see cref="string.Empty"/> に設定します。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("表示"),
Description("カラムで使用するイメージのキーです。"),
DefaultValue(""),
DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, "
		+ "Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
		typeof(System.Drawing.Design.UITypeEditor)),
RefreshProperties(RefreshProperties.Repaint),
TypeConverter(typeof(ImageKeyConverter)),
]
public virtual string ImageKey {
	get {
		return base.ImageKey;
	}
	set {
		base.ImageKey = value;
	}
}
#endregion
	#region +MinWidth … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの最小幅を取得または設定します。
/// </summary>
/// <value>
/// カラムヘッダの最小幅を示す <see cref="int"/>。既定値は 0。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("配置"),
Description("カラムヘッダの最小幅です。"),
DefaultValue(0),
]
public virtual int MinWidth {
	get {
		return this._minWidth;
	}
	set {
		// Validation and the design-time adjustment of width and MaxWidth happen in SetMinWidth.
		this.SetMinWidth(value);
	}
}
#endregion
	#region +MaxWidth … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの最大幅を取得または設定します。
/// </summary>
/// <value>
/// カラムヘッダの最大幅を示す <see cref="int"/>。既定値は 0。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("配置"),
Description("カラムヘッダの最大幅です。"),
DefaultValue(0),
]
public virtual int MaxWidth {
	get {
		return this._maxWidth;
	}
	set {
		// Validation and the design-time adjustment of width and MinWidth happen in SetMaxWidth.
		this.SetMaxWidth(value);
	}
}
#endregion
	#region +SortOrder … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// ソートの方向を示す値を取得または設定します。
/// </summary>
/// <value>
/// カラムヘッダの表示領域にソートの方向を示すアイコンを表示する場合は
/// <see cref="SortOrder.None"/> 以外の値。
/// それ以外の場合は <see cref="SortOrder.None"/>。既定値は
/// <see cref="SortOrder.None"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("表示"),
Description("ソートの方向を示すアイコンです。詳細ビューのみで表示されます。"),
DefaultValue(SortOrder.None),
]
public virtual SortOrder SortOrder {
	get {
		return this._sortOrder;
	}
	set {
		// SetSortOrder also redraws the native arrow when the owner is initialized. Unlike
		// ResetSortOrder, it leaves other columns' sort state alone.
		this.SetSortOrder(value);
	}
}
#endregion
	#region +Text … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// コントロールに関連付けられているテキストを取得または設定します。
/// </summary>
/// <value>
/// コントロールのテキストを表す <see cref="string"/>。このテキストは、
/// コントロールによって異なる方法で表示されます。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("表示"),
Description("コントロールに関連付けられたテキストです。"),
DefaultValue("GkColumnHeader"),
]
public virtual string Text {
	get {
		return base.Text;
	}
	set {
		base.Text = value;
	}
}
#endregion
	#region +TextAlign … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダーに表示されるテキストの水平方向の配置を取得または設定します。
/// </summary>
/// <value>
/// カラムヘッダーに表示されるテキストの水平方向の配置を示す
/// <see cref="HorizontalAlignment"/> 値。既定値は
/// <see cref="HorizontalAlignment.Left"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("表示"),
Description("カラムヘッダに表示されたテキストの水平方向の配置です。"),
DefaultValue(HorizontalAlignment.Left),
]
public virtual HorizontalAlignment TextAlign {
	get {
		return base.TextAlign;
	}
	set {
		base.TextAlign = value;
	}
}
#endregion
	#region +Visible … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの表示・非表示を示す値を取得または設定します。
/// </summary>
/// <value>
/// カラムヘッダを表示する場合は <see langword="true"/>。
/// 非表示の場合は <see langword="false"/>。既定値は <see langword="true"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("動作"),
Description("カラムヘッダの表示・非表示を示します。"),
DefaultValue(true),
]
public virtual bool Visible {
	get {
		return this._visible;
	}
	set {
		// SetVisible does the width stash and display index moves that actually hide or show the
		// column at run time.
		this.SetVisible(value);
	}
}
#endregion
	#region +Width … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>カラムヘッダの横幅を取得または設定します。</summary>
/// <value>
/// 表示領域の横幅を示す <see cref="int"/>。既定値は 90。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("配置"),
Description("カラムヘッダの横幅です。"),
DefaultValue(90),
]
public virtual int Width {
	get {
		// Because this property hides the base Width instead of overriding it, an assignment
		// through a ColumnHeader reference skips SetWidth and leaves _width stale.
		return base.Width;
	}
	set {
		// SetWidth keeps a hidden column at 0 and stores the requested width for when it is shown.
		this.SetWidth(value);
	}
}
#endregion
	#region +Bounds … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの表示領域の長方形を取得します。
/// </summary>
/// <value>
/// カラムヘッダの表示領域の長方形を示す <see cref="Rectangle"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Browsable(false),
DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
]
public virtual Rectangle Bounds {
	get {
		// An empty rectangle is returned for a hidden or zero-width column, for a header not owned
		// by an initialized GkListView, and for any view other than Details, where the header
		// strip is not shown.
		if (this._visible == false || this.Width <= 0
				|| this.IsInitialized() == false
				|| this.ListView.View != View.Details)
		{
			return default(Rectangle);
		}

		// Starts from the header strip rectangle supplied by the owning list view; only X and
		// Width are changed below.
		var rect = this.ListView.ColumnHeaderBounds;
		// The walk below needs the columns in on-screen order so that X can be summed from the
		// left edge.
		var columns = this.ListView.GetColumnsOfDisplayOrder(false);

		// このカラムヘッダより前の表示順にあるカラムヘッダ
		// の横幅を足して表示領域を得る。
		foreach (GkColumnHeader column in columns) {
			// Columns are matched by Index, which is stable, because their position in this list
			// is their display position.
			if (this.Index == column.Index) {
				// このカラムヘッダの横幅を設定する。
				rect.Width = this.Width;

				// Returns as soon as this column is reached, so only columns shown to its left
				// have been added to X.
				return rect;
			}

			// Each column shown to the left moves the start by its width, and hidden columns add
			// 0. For example, preceding widths 80, 0 and 120 put X at rect.X + 200.
			rect.X += column.Width;
		}

		// Reached only if this column is missing from the display-order list.
		return default(Rectangle);
	}
}
#endregion
	#region +Clickable … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダをクリック可能かどうかを示す値を取得または設定します。
/// </summary>
/// <value>
/// クリック可能な場合は <see langword="true"/>。
/// それ以外の場合は <see langword="false"/>。既定値は <see langword="true"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[
Category("動作"),
Description("カラムヘッダをクリック可能かどうかを示します。"),
DefaultValue(true),
]
public virtual bool Clickable {
	get {
		return this._clickable;
	}
	set {
		this._clickable = value;
	}
}
#endregion
	#region +ListView … プロパティ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkListView"/> を取得します。
/// </summary>
/// <value>
/// <see cref="GkListView"/>。
/// </value>
////////////////////////////////////////////////////////////////////////////////
[Browsable(false)]
public GkListView ListView {
	get {
		// The as cast yields null when the owner is a plain ListView or when there is no owner,
		// and IsInitialized then reports false.
		return base.ListView as GkListView;
	}
}
#endregion
	//===========================================================================
	// メソッド
	//===========================================================================

	#region +ToString() … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> の値を出力します。
/// </summary>
/// <returns>
/// <see cref="GkColumnHeader"/> を示す <see cref="string"/>。
/// </returns>
////////////////////////////////////////////////////////////////////////////////
public override string ToString() {
	// An empty suffix leaves only the header text, for a column that is both shown and not fixed.
	string text = "";

	// Hidden is tested first because Fixed is also true for every hidden column. With the branches
	// reversed, the hidden suffix could never appear.
	if (this._visible == false) {
		text = " (非表示)";
	}
	else if (this.Fixed) {
		text = " (固定)";
	}

	// The shown text plus an optional state suffix, as seen in lists of columns in the designer.
	return $"{base.Text}{text}";
}
#endregion
	#region +ResetSortOrder(SortOrder) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="SortOrder"/> プロパティを変更します。
/// </summary>
/// <param name="sortOrder">
/// 変更後のソート順を示す <see cref="System.Windows.Forms.SortOrder"/> 値の
/// 1 つ。
/// </param>
////////////////////////////////////////////////////////////////////////////////
public virtual void ResetSortOrder(SortOrder sortOrder) {
	// Every other column's SortOrder is set to None through its property, which also removes its
	// native arrow. This keeps at most one column marked. The loop requires an owning GkListView
	// whose columns are all GkColumnHeader, because the foreach casts each one.
	foreach (GkColumnHeader column in this.ListView.Columns) {
		if (column.Index != this.Index) {
			column.SortOrder = SortOrder.None;
		}
	}

	// Set last, after the other columns are cleared, so this column's arrow is the only one left.
	this.SetSortOrder(sortOrder);
}
#endregion
	#region +ReversalSortOrder() … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="SortOrder"/> プロパティを切り替えます。
/// </summary>
/// <returns>
/// 変更後のソート順を示す <see cref="System.Windows.Forms.SortOrder"/> 値の
/// 1 つ。
/// </returns>
////////////////////////////////////////////////////////////////////////////////
public virtual SortOrder ReversalSortOrder() {
	// The cycle goes None to Ascending, Ascending to Descending, and Descending back to Ascending.
	// Repeated clicks never return a column to None; each step also clears the other columns
	// through ResetSortOrder.
	switch (this._sortOrder) {
	case SortOrder.None:
		this.ResetSortOrder(SortOrder.Ascending);
		break;
	case SortOrder.Ascending:
		this.ResetSortOrder(SortOrder.Descending);
		break;
	case SortOrder.Descending:
		this.ResetSortOrder(SortOrder.Ascending);
		break;
	}

	// Reads the field back, which SetSortOrder has just updated, so the caller gets the new order.
	return this._sortOrder;
}
#endregion
	#region #InitializeComponent() … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスのコンポーネントを初期化します。
/// </summary>
////////////////////////////////////////////////////////////////////////////////
protected internal virtual void InitializeComponent() {
	this.SetSortOrder(this._sortOrder);
	this.SetVisible(this._visible);
}
#endregion
	#region #IsInitialized() … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="GkColumnHeader"/> クラスのコンポーネントが初期化されているかどうか
/// を調べます。
/// </summary>
/// <returns>
/// 初期化済みであれば <see langword="true"/>。それ以外であれば
/// <see langword="false"/>。
/// </returns>
////////////////////////////////////////////////////////////////////////////////
protected virtual bool IsInitialized() {
	// True only when the owner is a GkListView and that list view reports itself initialized. This
	// is the gate every Set method uses before touching native or layout state.
	return this.ListView != null && this.ListView.IsInitialized;
}
#endregion
	//===========================================================================
	// 非公開メソッド
	//===========================================================================

	#region -SetMinWidth(Int32) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの最小幅を設定します。
/// </summary>
/// <param name="minWidth">
/// カラムヘッダの最小幅を示す <see cref="int"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
private void SetMinWidth(int minWidth) {
	// Negative values are rejected in every mode; 0 means no minimum.
	if (minWidth < 0) {
		throw new ArgumentSmallOfSizeException(
				$"{nameof(this.MinWidth)} は 0 未満に設定できません。");
	}

	// Width and MaxWidth are adjusted only in the designer once initialized. At run time only the
	// field is stored, so MinWidth may then exceed the current width or MaxWidth.
	if (ComponentHelper.IsInDesignMode && this.IsInitialized()) {
		// MinWidth プロパティが現在の横幅を上回っているとき
		// MinWidth プロパティの設定値を横幅にする。
		if (minWidth > base.Width) {
			// Example: at width 60, setting MinWidth 100 widens the column to 100. This writes the
			// base width directly, so _width is not updated.
			base.Width = minWidth;
		}

		// MaxWidth プロパティが 0 [制限なし] 以外のとき、
		// MinWidth プロパティが MaxWidth プロパティを上回っている場合は
		// MaxWidth プロパティを設定する。
		if (this._maxWidth > 0 && minWidth > this._maxWidth) {
			// Example: MaxWidth 80 with MinWidth set to 120 raises MaxWidth to 120. A MaxWidth of
			// 0 means no limit and is left unchanged.
			this._maxWidth = minWidth;
		}
	}

	// Stored in every mode, whether or not the adjustments above ran.
	this._minWidth = minWidth;
}
#endregion
	#region -SetMaxWidth(Int32) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの最大幅を設定します。
/// </summary>
/// <param name="maxWidth">
/// カラムヘッダの最大幅を示す <see cref="int"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
private void SetMaxWidth(int maxWidth) {
	// Negative values are rejected in every mode; 0 means no maximum, and in that case the
	// adjustments below are skipped.
	if (maxWidth < 0) {
		throw new ArgumentSmallOfSizeException(
				$"{nameof(this.MaxWidth)} は 0 未満に設定できません。");
	}

	// MaxWidth プロパティが 0 [制限なし] のときは横幅と最小幅を変更しない。
	if (ComponentHelper.IsInDesignMode && this.IsInitialized() && maxWidth > 0) {
		// MaxWidth プロパティが現在の横幅を下回っているとき
		// MaxWidth プロパティの設定値を横幅にする。
		if (maxWidth < base.Width) {
			// Example: at width 150, setting MaxWidth 100 narrows the column to 100, writing the
			// base width directly.
			base.Width = maxWidth;
		}

		// MaxWidth プロパティが MinWidth プロパティを下回っている場合は
		// MinWidth プロパティを MaxWidth プロパティの値に設定する。
		if (maxWidth < this._minWidth) {
			// Example: MinWidth 120 with MaxWidth set to 100 lowers MinWidth to 100, so the limits
			// stay ordered in the designer.
			this._minWidth = maxWidth;
		}
	}

	// Stored in every mode, whether or not the adjustments above ran.
	this._maxWidth = maxWidth;
}
#endregion
	#region -SetSortOrder(SortOrder) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの表示領域にソートの方向を示すアイコンを表示するかどうかを
/// 設定します。
/// </summary>
/// <param name="sortOrder">
/// ソートの方向を示す <see cref="System.Windows.Forms.SortOrder"/> 値の
/// 1 つ。
/// </param>
////////////////////////////////////////////////////////////////////////////////
private void SetSortOrder(SortOrder sortOrder) {
	// Before initialization only the field is updated, and InitializeComponent later replays it to
	// draw the arrow.
	if (this.IsInitialized()) {
		// Header item structure that is filled by the get message and sent back with the set
		// message.
		var columnHdx = new Windows.HDITEM();
		// コントロールのヘッダーのウィンドウハンドルを取得する。
		var hwnd = Windows.NativeMethods.SendMessage(
				this.ListView.Handle,
				LVM_GETHEADER,
				IntPtr.Zero,
				IntPtr.Zero);
		// If the header handle cannot be obtained the native step is skipped, but the field is
		// still updated below.
		if (hwnd != IntPtr.Zero) {
			// With only the format flag in the mask, the get and set messages exchange just fmt,
			// leaving text, width and image untouched.
			columnHdx.mask = Windows.HDI.FORMAT;
			// ヘッダー内のアイテムの情報を取得して格納する。
			Windows.NativeMethods.SendMessage(
					hwnd,
					HDM_GETITEMW,
					(IntPtr)this.Index,
					ref columnHdx);

			// 指定された内容を設定する準備として、
			// ソート方向を示す属性をクリアする。
			columnHdx.fmt &= Windows.HDF.ORDER_MASK;
			// The sort direction bits were cleared just above, so each case adds at most one arrow
			// bit to the format it read back.
			switch (sortOrder) {
			case SortOrder.Ascending:
				// 指定された列に昇順のソート矢印を表示する。
				columnHdx.fmt |= Windows.HDF.SORTUP;
				break;
			case SortOrder.Descending:
				// 指定された列に降順のソート矢印を表示する。
				columnHdx.fmt |= Windows.HDF.SORTDOWN;
				break;
			// Nothing is added, so the cleared bits leave the header with no arrow.
			case SortOrder.None:
				break;
			}

			// ヘッダー内のアイテムの情報を設定する。
			Windows.NativeMethods.SendMessage(
					hwnd,
					HDM_SETITEMW,
					(IntPtr)this.Index,
					ref columnHdx);
		}
	}

	// Stored regardless of the native outcome, so the SortOrder getter reflects the requested
	// value even without a handle.
	this._sortOrder = sortOrder;
}
#endregion
	#region -SetVisible(Boolean) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの表示・非表示を設定します。
/// </summary>
/// <param name="visible">
/// カラムヘッダを表示する場合は <see langword="true"/>。
/// それ以外の場合は <see langword="false"/>。既定値は <see langword="true"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
private void SetVisible(bool visible) {
	// Only at run time on an initialized owner. In the designer, or before initialization, only
	// the flag is stored, so the column stays visible in the designer.
	if (ComponentHelper.IsInDesignMode == false
			&& this.IsInitialized())
	{
		// A zero width is how a hidden column is recognised, so showing runs only for a column
		// that is currently collapsed.
		if (visible && this.Width == 0) {
			// 表示順にあるカラムヘッダ
			var columns = this.ListView.GetColumnsOfDisplayOrder(false);

			// 表示順でこのカラムヘッダまでにあるカラムヘッダを取り出す。
			columns = columns.GetRange(0, columns.IndexOf(this) + 1);

			// 取り出したカラムヘッダをすべて除去した後に、
			// 初期化番号順で最初にある表示中のカラムヘッダを調べる。
			GkColumnHeader resultColumn = null;

			// 初期化番号順に取得したカラムヘッダコレクション
			foreach (GkColumnHeader colmn in this.ListView.GetColumnsOfRealOrder()) {
				// The loop consumes columns in creation order and removes each one from the
				// display-order prefix until that prefix is empty. The first visible column after
				// that point is the one to insert in front of. If IndexOf returned -1 the prefix
				// is already empty.
				if (columns.Count > 0) {
					columns.Remove(colmn);

					continue;
				}

				// columns.Count == 0 のとき、
				// 表示中のカラムヘッダーであれば探しているカラムヘッダーを発見。
				if (colmn.Visible == false) {
					// Hidden columns sit at display index 0 and are skipped so that the shown
					// column is not placed among them.
					continue;
				}

				// Example: creation order A, B, C, with A hidden at display 0. The prefix is [A],
				// the loop removes A, then finds B. A goes to B's display index minus 1 and is
				// placed before B.
				resultColumn = colmn;

				break;
			}

			if (resultColumn == null) {
				// No visible column follows, so the column goes to the last display position.
				this.DisplayIndex = this.ListView.Columns.Count - 1;
			}
			else {
				this.DisplayIndex = resultColumn.DisplayIndex - 1;
			}

			// The flag is set before the width is restored, so reads during the width change see a
			// visible column.
			this._visible = true;
			// Restores the width stashed when the column was hidden, or the last width SetWidth
			// recorded.
			base.Width = this._width;
		}
		else if (visible == false && this.Width > 0) {
			// Hiding happens only while the width is positive. The order matters: the flag is set,
			// the width is stashed in _width before it is zeroed, and the column moves to the
			// front of the display order.
			this._visible = false;
			this._width = this.Width;
			base.Width = 0;
			this.DisplayIndex = 0;
		}
	}

	// Stores the flag in every case, including design mode, an uninitialized owner, and requests
	// that match the current state.
	this._visible = visible;
}
#endregion
	#region -SetWidth(Int32) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// カラムヘッダの横幅を設定します。
/// </summary>
/// <param name="width">
/// カラムヘッダの横幅を示す <see cref="int"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
private void SetWidth(int width) {
	// Negative widths are rejected only in the designer. At run time a negative value is passed
	// through to the base width.
	if (ComponentHelper.IsInDesignMode && width < 0) {
		throw new ArgumentSmallOfSizeException(
				$"{nameof(this.Width)} は 0 未満に設定できません。");
	}

	// カラム非表示の場合は横幅を変更しない。
	if (this.Width > 0) {
		// Only a shown column, one with positive width, is resized. A hidden column stays at 0,
		// and the value is only stashed in _width below for when it is shown.
		base.Width = width;
	}

	// A non-negative request is always remembered as the width to restore, even for a hidden
	// column.
	if (width >= 0) {
		this._width = width;
	}
	else {
		// For a negative request the width read back from the base after the assignment is
		// recorded, not the negative value itself.
		this._width = this.Width;
	}
}
#endregion
	#region -System.Xml.Serialization.IXmlSerializable メンバ
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="IXmlSerializable.GetSchema()"/>
/// メソッドの実装です。何もいたしません。
/// </summary>
////////////////////////////////////////////////////////////////////////////////
XmlSchema IXmlSerializable.GetSchema() {
	// Returning null is the usual IXmlSerializable answer when no schema is supplied.
	return null;
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="IXmlSerializable.ReadXml(XmlReader)"/>
/// メソッドの実装です。XML ドキュメントから <see cref="GkColumnHeader"/>
/// の値を逆シリアル化します。
/// </summary>
/// <param name="reader">
/// XML ドキュメントであるストリームを指す
/// <see cref="XmlReader"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
void IXmlSerializable.ReadXml(XmlReader reader) {
	// For an empty element nothing is read and every property keeps its current value.
	if (reader.IsEmptyElement) {
		return;
	}

	// The child elements are read inside the scope returned by XmlHelper.ReadStartElement.
	using (
		var readStartElement = XmlHelper.ReadStartElement(reader)
	) {
		// Reading of the individual child elements is delegated to the overridable method.
		this.XmlDeserialize(reader);
	}
}
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// <see cref="IXmlSerializable.WriteXml(XmlWriter)"/>
/// メソッドの実装です。XML ドキュメントへ <see cref="GkColumnHeader"/>
/// の値をシリアル化して XML を生成します。
/// </summary>
/// <param name="writer">
/// XML ドキュメントに書き込むために使用する
/// <see cref="XmlWriter"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
void IXmlSerializable.WriteXml(XmlWriter writer) {
	// Writing of the child elements is delegated to the overridable method.
	this.XmlSerialize(writer);
}
#endregion
	#region #XmlDeserialize(XmlReader) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// XML ドキュメントから <see cref="GkColumnHeader"/> の値を
/// 逆シリアル化します。
/// </summary>
/// <param name="reader">
/// XML ドキュメントであるストリームを指す
/// <see cref="XmlReader"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
protected virtual void XmlDeserialize(XmlReader reader) {
	// Serializers are created per call and reused for every element of the same type below.
	var serializerInt32 = new XmlSerializer(typeof(int));
	var serializerBoll  = new XmlSerializer(typeof(bool));
	var serializerStr   = new XmlSerializer(typeof(string));

	// Elements are read strictly in the order XmlSerialize writes them, so a reordering or
	// addition must be made in both methods.
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "ImageIndex")
	) {
		// ImageIndex
		base.ImageIndex  = (int)serializerInt32.Deserialize(reader);
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "ImageKey")
	) {
		// ImageKey
		base.ImageKey    = serializerStr.Deserialize(reader) as string;
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Name")
	) {
		// Name
		base.Name        = serializerStr.Deserialize(reader) as string;
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Text")
	) {
		// Text
		base.Text        = serializerStr.Deserialize(reader) as string;
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "TextAlign")
	) {
		// TextAlign
		base.TextAlign   = (HorizontalAlignment)
			new XmlSerializer(typeof(HorizontalAlignment))
			.Deserialize(reader);
	}
	// Tag is read with an object serializer, so only values that serializer can handle come back.
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Tag")
	) {
		// Tag
		base.Tag         = new XmlSerializer(typeof(object))
			.Deserialize(reader);
	}

	// begin CustomProperty
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Fixed")
	) {
		// Fixed
		this._fixed      = (bool)serializerBoll.Deserialize(reader);
	}
	// Custom fields are assigned directly, with no range checks, native sort arrow or display
	// order change; InitializeComponent can apply sort and visibility later.
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "MinWidth")
	) {
		// MinWidth
		this._minWidth   = (int)serializerInt32.Deserialize(reader);
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "MaxWidth")
	) {
		// MaxWidth
		this._maxWidth   = (int)serializerInt32.Deserialize(reader);
	}
	// This restores the width to use when shown. XmlSerialize writes the stashed width for hidden
	// columns, so a saved hidden column keeps its real width here.
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Width")
	) {
		// Width
		this._width      = (int)serializerInt32.Deserialize(reader);
	}
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "Visible")
	) {
		// Visible
		this._visible    = (bool)serializerBoll.Deserialize(reader);
	}
	// The base width is applied after Visible has been read: a hidden column gets 0 and a shown
	// one gets _width. Assigning it before Visible was known would show hidden columns.
	using (
		var readStartElement	= XmlHelper.ReadStartElement(reader, "SortOrder")
	) {
		// SortOrder
		this._sortOrder  = (SortOrder)
			new XmlSerializer(typeof(SortOrder)).Deserialize(reader);
	}

	// VisibleがXMLドキュメントに設定された値を基に決まってからする。
	base.Width  = this._visible ? this._width : 0;
	// end CustomProperty
}
#endregion
	#region #XmlSerialize(XmlWriter) … メソッド
////////////////////////////////////////////////////////////////////////////////
/// <summary>
/// XML ドキュメントへ <see cref="GkColumnHeader"/> の値をシリアル化して
/// XML を生成します。
/// </summary>
/// <param name="writer">
/// XML ドキュメントに書き込むために使用する
/// <see cref="XmlWriter"/>。
/// </param>
////////////////////////////////////////////////////////////////////////////////
protected virtual void XmlSerialize(XmlWriter writer) {
	// Serializers are created per call and reused for every element of the same type below.
	var serializerInt32 = new XmlSerializer(typeof(int));
	var serializerBoll  = new XmlSerializer(typeof(bool));
	var serializerStr   = new XmlSerializer(typeof(string));

	// The element order here defines the order XmlDeserialize expects.
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "ImageIndex")
	) {
		// ImageIndex
		serializerInt32.Serialize(writer, base.ImageIndex);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "ImageKey")
	) {
		// ImageKey
		serializerStr.Serialize(writer, base.ImageKey);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Name")
	) {
		// Name
		serializerStr.Serialize(writer, base.Name);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Text")
	) {
		// Text
		serializerStr.Serialize(writer, base.Text);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "TextAlign")
	) {
		// TextAlign
		new XmlSerializer(typeof(HorizontalAlignment))
			.Serialize(writer, base.TextAlign);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Tag")
	) {
		// Tag
		new XmlSerializer(typeof(object)).Serialize(writer, base.Tag);
	}

	// begin CustomProperty
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Fixed")
	) {
		// Fixed
		serializerBoll.Serialize(writer, this._fixed);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "MinWidth")
	) {
		// MinWidth
		serializerInt32.Serialize(writer, this._minWidth);
	}
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "MaxWidth")
	) {
		// MaxWidth
		serializerInt32.Serialize(writer, this._maxWidth);
	}
	// A hidden column's base width is 0, so the stashed _width is written instead. For example, a
	// hidden column last 120 wide saves 120 with Visible false.
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Width")
	) {
		// Width
		serializerInt32.Serialize(
				writer,
				this.Visible ? base.Width : this._width);
	}
	// Read back before SortOrder; XmlDeserialize relies on it to choose between 0 and the saved
	// width.
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "Visible")
	) {
		// Visible
		serializerBoll.Serialize(writer, this._visible);
	}
	// The field is written rather than the native header state, so the saved value is the last one
	// requested.
	using (
		var writeStartElement	= XmlHelper.WriteStartElement(writer, "SortOrder")
	) {
		// SortOrder
		new XmlSerializer(typeof(SortOrder))
			.Serialize(writer, this._sortOrder);
	}
	// end CustomProperty
}
#endregion
}
}
