#region Using directives

using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

#endregion

namespace WebServiceClient.Forms
{
	#region GkColumnCollectionEditEventArgs

	/// <summary>
	/// Event data carrying the columns affected by a column collection edit. The array reference is
	/// stored as passed, not copied, so a handler that changes its elements changes what the raiser
	/// sees.
	/// </summary>
	[
		ComVisible(false),
		DebuggerDisplay("Count = {Columns.Length}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkColumnCollectionEditEventArgs : EventArgs
	{
		private GkColumnHeader[] _columns;

		/// <summary>
		/// Protected internal, so only this assembly or a derived class can create it.
		/// </summary>
		protected internal GkColumnCollectionEditEventArgs(GkColumnHeader[] columns)
		{
			_columns = columns;
		}

		public virtual GkColumnHeader[] Columns{
			get{return _columns;}
		}
	}

	#endregion

	#region GkColumnClickEventArgs

	/// <summary>
	/// Event data for a click on a column header, holding the button, point and modifier keys
	/// captured when the click was raised.
	/// </summary>
	[
		ComVisible(false),
		DebuggerDisplay("X = {X}, Y = {Y}, Button = {Button}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkColumnClickEventArgs : EventArgs
	{
		private GkColumnHeader _column;
		private MouseButtons _button;
		private Point _point;
		private Keys _modifiers;

		protected internal GkColumnClickEventArgs(GkColumnHeader column, MouseButtons button, Point point, Keys modifiers)
		{
			_column    = column;
			_button    = button;
			_point     = point;
			_modifiers = modifiers;
		}

		public virtual GkColumnHeader Column{
			get{return _column;}
		}

		public virtual MouseButtons Button{
			get{return _button;}
		}

		public virtual Point Location{
			get{return _point;}
		}

		public virtual int X{
			get{return _point.X;}
		}

		public virtual int Y{
			get{return _point.Y;}
		}

		public virtual Keys Modifiers{
			get{return _modifiers;}
		}

		/// <summary>
		/// True whenever the Control flag is present, even if other modifiers are held too;
		/// Control|Shift makes both Control and Shift true.
		/// </summary>
		public virtual bool Control{
			get{return (_modifiers & Keys.Control) == Keys.Control;}
		}

		public virtual bool Shift{
			get{return (_modifiers & Keys.Shift) == Keys.Shift;}
		}
	}

	#endregion

	#region GkColumnReorderedEventArgs

	/// <summary>
	/// Wraps the framework's ColumnReorderedEventArgs and adds cancellation through
	/// CancelEventArgs. Cancel is held by this object; nothing here copies it into the wrapped
	/// args.
	/// </summary>
	[
		ComVisible(false),
		DebuggerDisplay("Column = {Header.Index}, Old = {OldDisplayIndex}, New = {NewDisplayIndex}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkColumnReorderedEventArgs : CancelEventArgs
	{
		private ColumnReorderedEventArgs _args;

		protected internal GkColumnReorderedEventArgs(ColumnReorderedEventArgs args)
		{
			_args = args;
		}
		
		/// <summary>
		/// The as-cast yields null when the reordered header is a plain ColumnHeader rather than a
		/// GkColumnHeader.
		/// </summary>
		public virtual GkColumnHeader Header{
			get{return _args.Header as GkColumnHeader;}
		}

		public virtual int NewDisplayIndex{
			get{return _args.NewDisplayIndex;}
		}

		public virtual int OldDisplayIndex{
			get{return _args.OldDisplayIndex;}
		}
	}

	#endregion

	#region GkDrawListViewColumnHeaderEventArgs

	/// <summary>Specifies all event data for the DrawColumnHeader event.</summary>
	/// <remarks>Wraps <see cref="DrawListViewColumnHeaderEventArgs"/>.</remarks>
	[
		ComVisible(false),
		DebuggerDisplay("ColumnIndex = {ColumnIndex}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkDrawListViewColumnHeaderEventArgs : System.EventArgs
	{
		private DrawListViewColumnHeaderEventArgs _args;

		protected internal GkDrawListViewColumnHeaderEventArgs(DrawListViewColumnHeaderEventArgs args)
		{
			_args = args;
		}

		/// <returns>The background <see cref="Color"/> of the column header.</returns>
		public virtual Color BackColor{
			get {return _args.BackColor;}
		}

		/// <returns>The <see cref="Rectangle"/> that represents the bounds of the column header.</returns>
		public virtual Rectangle Bounds{
			get {return _args.Bounds;}
		}

		/// <returns>The zero-based index value of the column in the <see cref="ListView.ColumnHeaderCollection"/>.</returns>
		public virtual int ColumnIndex{
			get {return _args.ColumnIndex;}
		}

		/// <seealso cref="DrawListViewColumnHeaderEventArgs.DrawDefault"/>
		public virtual bool DrawDefault{
			get {return _args.DrawDefault;}
			// Writes through to the wrapped args, so setting it true asks the framework to paint
			// the header itself.
			set {_args.DrawDefault = value;}
		}

		/// <returns>The <see cref="Font"/> to use when drawing the column header text.</returns>
		public virtual Font Font{
			get {return _args.Font;}
		}

		/// <summary>Gets the foreground color of the column header.</summary>
		public virtual Color ForeColor{
			get {return _args.ForeColor;}
		}

		/// <returns>The <see cref="Graphics"/> used to paint the item.</returns>
		public virtual Graphics Graphics{
			get {return _args.Graphics;}
		}

		/// <returns>The <see cref="ColumnHeader"/> that is to be drawn.</returns>
		public virtual GkColumnHeader Header{
			// Null when the header being drawn is not a GkColumnHeader.
			get {return _args.Header as GkColumnHeader;}
		}

		/// <returns>A bitwise combination of the <see cref="ListViewItemStates"/> values that specifies the state of the column header.</returns>
		public virtual ListViewItemStates State{
			get {return _args.State;}
		}

		/// <summary>Draws the background of the column header.</summary>
		public virtual void DrawBackground() {_args.DrawBackground();}

		/// <summary>Draws the text of the column header.</summary>
		public virtual void DrawText() {_args.DrawText();}

		/// <overloads>Draws the text of the column header with the specified text formatting.</overloads>
		public virtual void DrawText(TextFormatFlags flags) {_args.DrawText(flags);}
	}

	#endregion

	#region GkDrawListViewItemEventArgs

	/// <summary>Specifies all event data for the DrawItem event.</summary>
	/// <remarks>Provides event data for the DrawItem event.</remarks>
	[
		ComVisible(false),
		DebuggerDisplay("Item = {Item.Index}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkDrawListViewItemEventArgs : EventArgs
	{
		private DrawListViewItemEventArgs _args;

		protected internal GkDrawListViewItemEventArgs(DrawListViewItemEventArgs args)
		{
			_args = args;
		}

		/// <returns>The <see cref="Rectangle"/> that represents the bounds of the item.</returns>
		public virtual Rectangle Bounds{
			get {return _args.Bounds;}
		}
			
		/// <returns>true if the default painting for the item should occur; otherwise. false.</returns>
		public virtual bool DrawDefault{
			get {return _args.DrawDefault;}
			// Writes through to the wrapped framework args, as with the column header variant.
			set {_args.DrawDefault = value;}
		}

		/// <returns><see cref="Graphics"/> that is used to paint the item.</returns>
		public virtual Graphics Graphics{
			get {return _args.Graphics;}
		}

		/// <returns><see cref="GkListViewItem"/> that is to be drawn.</returns>
		public virtual GkListViewItem Item{
			// Null when the item being drawn is not a GkListViewItem.
			get {return _args.Item as GkListViewItem;}
		}

		/// <returns>The zero-based index of the item to draw.</returns>
		public virtual int ItemIndex{
			get {return _args.ItemIndex;}
		}

		/// <returns>A bitwise combination of the <see cref="ListViewItemStates"/> values that specifies the state of the item.</returns>
		public virtual ListViewItemStates State{
			get {return _args.State;}
		}

		/// <summary>Draws the background of the item's bounds using the item's background color.</summary>
		public virtual void DrawBackground() {_args.DrawBackground();}

		/// <summary>Draws a focus rectangle around the bounds of the item.</summary>
		public virtual void DrawFocusRectangle() {_args.DrawFocusRectangle();}

		/// <summary>Draws the text of the item.</summary>
		public virtual void DrawText() {_args.DrawText();}

		/// <overloads>Draws the text of the item using the specified text formatting.</overloads>
		public virtual void DrawText(TextFormatFlags flags) {_args.DrawText(flags);}
	}

	#endregion

	#region GkItemCollectionEditEventArgs

	/// <summary>
	/// Event data for an item collection edit; like the column variant it keeps the caller's array
	/// rather than a copy.
	/// </summary>
	[
		ComVisible(false),
		DebuggerDisplay("Count = {Items.Length}, Index = {Index}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkItemCollectionEditEventArgs : EventArgs
	{
		private GkListViewItem[] _items;
		private int _index;

		protected internal GkItemCollectionEditEventArgs(GkListViewItem[] items, int index)
		{
			_items = items;
			_index = index;
		}

		public virtual GkListViewItem[] Items{
			get{return _items;}
		}

		public virtual int Index{
			get{return _index;}
		}
	}

	#endregion

	#region GkSubItemCollectionEditEventArgs

	[
		ComVisible(false),
		DebuggerDisplay("Count = {Items.Length}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class GkSubItemCollectionEditEventArgs : EventArgs
	{
		private GkListViewItem.GkListViewSubItem[] _items;

		/// <summary>
		/// Keeps the caller's array of sub items as passed.
		/// </summary>
		protected internal GkSubItemCollectionEditEventArgs(GkListViewItem.GkListViewSubItem[] items)
		{
			_items = items;
		}

		public virtual GkListViewItem.GkListViewSubItem[] Items{
			get{return _items;}
		}
	}

	#endregion
}
