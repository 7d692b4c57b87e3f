using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace WebServiceClient.Text {
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface (typeof (IComMultiLineString))]
	[DebuggerTypeProxy(typeof(ReadOnlyMultiLineStringDebugView))]
	[ComVisible (true)]
	[TypeConverter (typeof (ExpandableObjectConverter))]
	[DebuggerDisplay ("Lines = {Lines}")]
	public sealed class ReadOnlyMultiLineString : MarshalByRefObject, IMultiLineString, IComMultiLineString, IList<string> {
		private MultiLineString _string;

		public ReadOnlyMultiLineString (string value) {
			_string = new MultiLineString (value);
		}

		public ReadOnlyMultiLineString (MultiLineString value) {
			if (value == null)
				throw new ArgumentNullException ("value");
			_string = value;
		}

		public string this[int lineIndex] {
			get {
				return _string[lineIndex];
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			set {
				throw new NotSupportedException ();
			}
		}

		public int Length {
			get {
				return _string.Length;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			set {
				throw new NotSupportedException ();
			}
		}

		public int Lines {
			get {
				return _string.Lines;
			}
		}

		public bool IsReadOnly {
			get {
				return true;
			}
		}

		public ReadOnlyMultiLineString AsReadOnly () {
			return this;
		}

		public int GetLineLength (int lineIndex) {
			return _string.GetLineLength (lineIndex);
		}

		public int GetCharIndex (int lineIndex) {
			return _string.GetCharIndex (lineIndex);
		}

		public int GetLineIndex (int charIndex) {
			return _string.GetLineIndex (charIndex);
		}

		public int FindLineString (string value) {
			return _string.FindLineString (value);
		}

		public int FindLineString (string value, int startLine) {
			return _string.FindLineString (value, startLine);
		}

		public char GetChar (int index) {
			return _string.GetChar (index);
		}

		public MultiLineString SubString (int startLine) {
			return _string.SubString (startLine);
		}

		public MultiLineString SubString (int startLine, int lines) {
			return _string.SubString (startLine, lines);
		}

		public void CopyTo (string[] array, int arrayIndex) {
			_string.CopyTo (array, arrayIndex);
		}

		public void CopyTo (int sourceIndex, char[] destination, int destinationIndex, int charCount) {
			_string.CopyTo (sourceIndex, destination, destinationIndex, charCount);
		}

		public string[] ToArray () {
			return _string.ToArray ();
		}

		public string[] ToArray (int lineIndex) {
			return _string.ToArray (lineIndex);
		}

		public string[] ToArray (int lineIndex, int lines) {
			return _string.ToArray (lineIndex, lines);
		}

		public override string ToString () {
			return _string.ToString ();
		}

		public string ToString (int startIndex) {
			return _string.ToString (startIndex);
		}

		public string ToString (int startIndex, int length) {
			return _string.ToString (startIndex, length);
		}

		#region IMultiLineString implimentation

		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (StringBuilder value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (IMultiLineString value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (string value, int count) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (string value, int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (char[] value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (char value, int count) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (char[] value, int startIndex, int charCount) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (bool value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (byte value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (sbyte value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (char value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (short value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (ushort value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (int value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (uint value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (long value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (ulong value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (float value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (double value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (decimal value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Append (object value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendFormat (IFormatProvider provider, string format, params object[] args) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendFormat (string format, params object[] args) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendFormat (string format, object arg0) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendFormat (string format, object arg0, object arg1) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendFormat (string format, object arg0, object arg1, object arg2) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendLine (string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.AppendLine () {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, StringBuilder value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, IMultiLineString value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, string value, int count) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, char[] value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, char[] value, int startIndex, int charCount) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, bool value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, byte value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, sbyte value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, char value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, short value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, ushort value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, int value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, uint value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, long value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, ulong value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, float value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, double value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, decimal value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Insert (int index, object value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Remove (int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.RemoveLine (int lineIndex, int lines) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Replace (string oldValue, string newValue) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Replace (string oldValue, string newValue, int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Replace (char oldValue, char newValue) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		IMultiLineString IMultiLineString.Replace (char oldValue, char newValue, int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		void IMultiLineString.Clear () {
			throw new NotSupportedException ();
		}

		#endregion

		#region IComMultiLineString implimentation

		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.Append (string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.AppendFormat (string format, params object[] args) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.AppendLine (string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.Insert (int index, string value, int count) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.Remove (int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.RemoveLine (int lineIndex, int lines) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		MultiLineString IComMultiLineString.Replace (string oldValue, string newValue, int startIndex, int length) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		void IComMultiLineString.Clear () {
			throw new NotSupportedException ();
		}
		#endregion

		#region IList implementation

		[Obsolete ("サポートされていない呼び出しです。", true)]
		void ICollection<string>.Clear () {
			throw new NotSupportedException ();
		}
		int ICollection<string>.Count {
			get {
				return _string.Lines;
			}
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		void ICollection<string>.Add (string item) {
			throw new NotSupportedException ();
		}
		bool ICollection<string>.Contains (string item) {
			return _string.FindLineString (item) != -1;
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		bool ICollection<string>.Remove (string item) {
			throw new NotSupportedException ();
		}
		int IList<string>.IndexOf (string value) {
			return _string.FindLineString (value);
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		void IList<string>.Insert (int lineIndex, string value) {
			throw new NotSupportedException ();
		}
		[Obsolete ("サポートされていない呼び出しです。", true)]
		void IList<string>.RemoveAt (int lineIndex) {
			throw new NotSupportedException ();
		}

		#endregion

		#region IEnumerable implementation

		IEnumerator<string> IEnumerable<string>.GetEnumerator() {
			return ((IEnumerable<string>)_string).GetEnumerator ();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
			return ((System.Collections.IEnumerable)_string).GetEnumerator ();
		}

		#endregion

		#region IComMultiLineString implementation
		System.Collections.IEnumerator IComMultiLineString.GetEnumerator () {
			return ((System.Collections.IEnumerable)this).GetEnumerator ();
		}
		#endregion
	}

	[ComVisible (false)]
	public class ReadOnlyMultiLineStringDebugView {
		private const int MaxViewLine = 10000;
		private ReadOnlyMultiLineString _string;

		public ReadOnlyMultiLineStringDebugView(ReadOnlyMultiLineString value) {
			if (value == null)
				throw new ArgumentNullException("value");
			_string = value;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		public string[] Items {
			get {
				int count = Math.Min (_string.Lines, MaxViewLine);
				string[] array = new string[count];
				for (int i = 0; i < count; ++i) {
					array[i] = _string[i];
				}
				return array;
			}
		}

		public int Length {
			get {
				return _string.Length;
			}
		}

		public int Lines {
			get {
				return _string.Lines;
			}
		}
	}
}
