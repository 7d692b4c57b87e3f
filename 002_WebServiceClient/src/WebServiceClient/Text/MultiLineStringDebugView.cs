/*
 * Wraps a MultiLineString for the debugger, showing its lines as an array capped at a fixed count.
 * Length reads and writes through to the wrapped value.
 */
using System;
using System.Diagnostics;

namespace WebServiceClient.Text {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MultiLineStringDebugView  {
		const int MaxViewLine = 1000;

		MultiLineString _string;

		public MultiLineStringDebugView(MultiLineString value) {
			if(value == null){
				throw new ArgumentNullException("value");
			}
			_string = value;
		}

		/// <summary>
		/// RootHidden shows the array's elements directly in place of an Items node.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
		public string[] Items {
			get {
				// With 1500 lines, only the first 1000 are copied.
				int lines = Math.Min(_string.Lines,MaxViewLine);
				string[] s = new string[lines];
				for(int i=0; i<lines; i++){
					s[i] = _string[i];
				}
				return s;
			}
		}
		public int Length {
			get { return _string.Length; }
			set { _string.Length = value; }
		}
		public int Lines {
			get { return _string.Lines; }
		}
	 }
}
