using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Scripting {
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface (typeof (IReferencedAssemblies))]
	[DebuggerDisplay ("Count = {Count}")]
	[TypeConverter (typeof (ExpandableObjectConverter))]
	[ComVisible (true)]
	public class ReferencedAssemblies : IReferencedAssemblies, IEnumerable<string> {
		protected List<string> _reference;

		public ReferencedAssemblies () {
			_reference = new List<string>();
		}

		public string this[int index] {
			get {
				return _reference[index];
			}
		}

		public int Count {
			get {
				if (_reference != null)
					return _reference.Count;
				return 0;
			}
		}

		internal void Add (string assembly) {
			_reference.Add (assembly);
		}

		public bool Contains (string assembly) {
			return _reference.Contains (assembly);
		}

		#region IEnumerable<string> Members

		IEnumerator<string> System.Collections.Generic.IEnumerable<string>.GetEnumerator () {
			return _reference.GetEnumerator ();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
			return _reference.GetEnumerator ();
		}

		#endregion

		System.Collections.IEnumerator IReferencedAssemblies.GetEnumerator () {
			return ((System.Collections.IEnumerable)this).GetEnumerator ();
		}
	}

}
