/*
 * Wraps one list view custom-draw notification for a single sub item. The constructor finds the
 * sub item from the notification's row and column indices, opens a Graphics and a Font on the
 * notification's device context, and fills in the colors, font and alignment. A handler may change
 * these values and set Result. The internal New* properties then return either the handler's
 * values or the sub item's own, depending on Result. Dispose releases the objects created on the
 * device context and clears the sub item.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace WebServiceClient.Forms
{

#region GkListViewCustomDrawEventArgs

	/// <summary>Specifies all event data for the DrawSubItem event.</summary>
	/// <remarks>Provides event data for the DrawSubItem event.</remarks>
	[
		ComVisible(false),
		DebuggerDisplay("Result = {Result}"),
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public sealed class GkListViewCustomDrawEventArgs : EventArgs, IDisposable
	{

		#region Class Implementation

		#region Data Area

		private bool            _disposing;
		private GkListViewCustomDrawResult _result;
		private GkListViewItem.GkListViewSubItem _subItem;
		private Graphics        _graphics;
		private Rectangle       _drawingRect;
		private Color           _backColor;
		private Color           _foreColor;
		private Font            _font;
		private Font            _hdcFont;
		private HorizontalAlignment _alignment;

		#endregion

		#region Constructor

		/// <summary>
		/// dwItemSpec is used as the row index into listView.Items and iSubItem as the column index
		/// into that row's SubItems, so both must be in range or the indexers throw.
		/// </summary>
		internal GkListViewCustomDrawEventArgs(GkListView listView, ref Windows.NMLVCUSTOMDRAW nmlvcd)
		{
			_subItem     = listView.Items[(int)nmlvcd.nmcd.dwItemSpec].SubItems[nmlvcd.iSubItem];
			_graphics    = Graphics.FromHdc(nmlvcd.nmcd.hdc);
			_drawingRect = _subItem.Bounds;
			// clrTextBk and clrText arrive as Win32 COLORREF values and are converted to Color
			// here.
			_backColor   = ColorTranslator.FromWin32(nmlvcd.clrTextBk);
			_foreColor   = ColorTranslator.FromWin32(nmlvcd.clrText);
			_hdcFont     = Font.FromHdc(nmlvcd.nmcd.hdc);
			// _font starts as the font read from the HDC, and _hdcFont keeps that same reference.
			// Dispose frees only the font created here, not a font a handler assigns through Font.
			_font        = _hdcFont;
			_alignment   = _subItem.Alignment;
			// In Details view with grid lines, the rectangle is inset to stay inside the grid. For
			// example, bounds (10, 20, 100, 18) become (11, 20, 98, 16).
			if(listView.View == View.Details && listView.GridLines)
			{
				_drawingRect.X      = _drawingRect.X + 1;
				_drawingRect.Y      = _drawingRect.Y;
				_drawingRect.Width  = _drawingRect.Width - 2;
				_drawingRect.Height = _drawingRect.Height - 2;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>Releases the graphics and font created for drawing.</summary>
		public void Dispose()
		{
			// The flag turns repeated calls into no-ops. After disposal SubItem and Graphics are
			// null, so the New* properties must be read before this runs when Result is
			// DrawDefault.
			if(!_disposing)
			{
				if(_graphics != null)
					_graphics.Dispose();
				if(_hdcFont != null)
					_hdcFont.Dispose();
				_subItem  = null;
				_graphics = null;
				_font     = null;
				_hdcFont  = null;
				_disposing = true;
				GC.SuppressFinalize(this);
			}
		}

		#endregion

		#region Public Properties

		public GkListViewCustomDrawResult Result{
			get{return _result;}
			set{_result = value;}
		}

		public GkListViewItem.GkListViewSubItem SubItem{
			get{return _subItem;}
		}

		public Graphics Graphics{
			get{return _graphics;}
		}

		public Rectangle DrawingRect{
			get{return _drawingRect;}
		}

		public Color BackColor{
			get{return _backColor;}
			set{_backColor = value;}
		}

		public Color ForeColor{
			get{return _foreColor;}
			set{_foreColor = value;}
		}

		public Font Font{
			get{return _font;}
			set{_font = value;}
		}

		public HorizontalAlignment Alignment{
			get{return _alignment;}
			set{_alignment = value;}
		}

		#endregion

		#endregion

		#region Result Determination Property

		/// <summary>
		/// When Result is DrawDefault, the sub item's own color is returned and any BackColor a
		/// handler set is ignored. Any other result returns the handler's value. The foreground,
		/// font and alignment properties below follow the same rule.
		/// </summary>
		internal Color NewBackColor{
			get{
				if(_result == GkListViewCustomDrawResult.DrawDefault)
					return _subItem.BackColor;
				else
					return _backColor;
			}
		}

		internal Color NewForeColor{
			get{
				if(_result == GkListViewCustomDrawResult.DrawDefault)
					return _subItem.ForeColor;
				else
					return _foreColor;
			}
		}

		internal Font NewFont{
			get{
				if(_result == GkListViewCustomDrawResult.DrawDefault)
					return _subItem.Font;
				else
					return _font;
			}
		}

		internal HorizontalAlignment NewAlignment{
			get{
				if(_result == GkListViewCustomDrawResult.DrawDefault)
					return _subItem.Alignment;
				else
					return _alignment;
			}
		}

		#endregion
	}

#endregion

}
