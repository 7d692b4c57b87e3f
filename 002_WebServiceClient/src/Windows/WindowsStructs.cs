using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Windows
{
   #region Type/struct
   /// <summary>
   /// Provides Win32-style interop value types and helpers for mouse-message key flags. POINT is a
   /// mutable coordinate pair that converts to and from System.Drawing Point and Size. FILETIME
   /// holds the two 32-bit halves of a file time. MK turns an MK_ flag word into WinForms
   /// MouseButtons and modifier Keys.
   /// </summary>
   [ComVisible(false), Serializable]
   public struct POINT
   {
      /// <summary>
      /// Unpacks a packed coordinate DWORD and keeps both signs. For example, 0x0002FFFF gives X =
      /// (short)0xFFFF = -1 and Y = 0x0002FFFF &gt;&gt; 16 = 2.
      /// </summary>
      public POINT(int dword) { _x = unchecked((short)dword); _y = dword >> 16; }
      public POINT(int x, int y) { _x = x; _y = y; }
      public POINT(Size size) { _x = size.Width; _y = size.Height; }
      /// <summary>
      /// Builds a Point and relies on the implicit Point-to-POINT conversion to return a POINT.
      /// </summary>
      public static POINT operator +(POINT point, Size size) { return (POINT)(new Point(point._x + size.Width, point._y + size.Height)); }
      public static POINT operator -(POINT point, Size size) { return (POINT)(new Point(point._x - size.Width, point._y - size.Height)); }
      public static bool operator ==(POINT a, POINT b) { return a._x == b._x && a._y == b._y; }
      public static bool operator !=(POINT a, POINT b) { return a._x != b._x || a._y != b._y; }
      public static implicit operator Point(POINT point) { return point.ToPoint(); }
      public static implicit operator POINT(Point point) { return POINT.FromPoint(point); }
      public static explicit operator Size(POINT point) { return point.ToSize(); }
      public static implicit operator POINT(Size size) { return POINT.FromSize(size); }
      public bool IsEmpty { get { return _x == 0 && _y == 0; } }
      public int X { get { return _x; } set { _x = value; } }
      public int Y { get { return _y; } set { _y = value; } }
      public static POINT FromPoint(Point point) { return new POINT(point.X, point.Y); }
      public static POINT FromSize(Size size) { return new POINT(size.Width, size.Height); }
      public Point ToPoint() { return new Point(_x, _y); }
      public Size ToSize() { return new Size(_x, _y); }
      /// <summary>
      /// Two values are equal when both coordinates match. Because the hash is X XOR Y, swapped
      /// pairs such as (1,2) and (2,1) share a hash.
      /// </summary>
      public override bool Equals(object obj) { if( obj is POINT ) { POINT p = (POINT)obj; return _x == p._x && _y == p._y; } return false; }
      public override string ToString() { return "X=" + _x.ToString() + ",Y=" + _y.ToString(); }
      public override int GetHashCode() { return _x ^ _y; }
      public void Offset(int x, int y) { _x += x; _y += y; }
      private int _x;
      private int _y;
   }

   [ComVisible(false)]
   public struct FILETIME
   {
      /// <summary>
      /// The low and high 32 bits of a 64-bit FILETIME value, where the full value is high shifted
      /// left by 32, OR low.
      /// </summary>
      public uint dwLowDateTime;
      public uint dwHighDateTime;
      public FILETIME(uint dwLow, uint dwHigh) { dwLowDateTime = dwLow; dwHighDateTime = dwHigh; }
   }
   #endregion
   #region Windows Messages
   [ComVisible(false)]
   public static class MK
   {
      public const int LBUTTON = 0x0001;
      public const int RBUTTON = 0x0002;
      public const int SHIFT = 0x0004;
      public const int CONTROL = 0x0008;
      public const int MBUTTON = 0x0010;
      public const int XBUTTON1 = 0x0020;
      public const int XBUTTON2 = 0x0040;

      /// <summary>
      /// Each button bit maps to its own flag. For example, 0x0009 yields only Left: the CONTROL
      /// bit is a modifier and is handled by ToModifiers instead.
      /// </summary>
      public static MouseButtons ToMouseButtons(int mk)
      {
         MouseButtons button = MouseButtons.None;
         if( (mk & LBUTTON) != 0 ) { button |= MouseButtons.Left; }
         if( (mk & RBUTTON) != 0 ) { button |= MouseButtons.Right; }
         if( (mk & MBUTTON) != 0 ) { button |= MouseButtons.Middle; }
         if( (mk & XBUTTON1) != 0 ) { button |= MouseButtons.XButton1; }
         if( (mk & XBUTTON2) != 0 ) { button |= MouseButtons.XButton2; }
         return button;
      }

      /// <summary>
      /// Only Shift and Control are mapped, because the MK flags defined here have no Alt bit;
      /// button bits are ignored.
      /// </summary>
      public static Keys ToModifiers(int mk)
      {
         Keys modifiers = Keys.None;
         if( (mk & SHIFT) != 0 ) { modifiers |= Keys.Shift; }
         if( (mk & CONTROL) != 0 ) { modifiers |= Keys.Control; }
         return modifiers;
      }
   }
   #endregion
}
