/*
 * Holds one search tag's text and how often it is used, as a read-only pair exposed to COM and
 * ordered by tag text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(INicoSearchTag)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	[DebuggerDisplay("Name = {Name}, UseFrequency = {UseFrequency}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoSearchTag : INicoSearchTag, IComparable<NicoSearchTag>
	{
		protected string _name;
		protected int _useFrequency;

		public NicoSearchTag(string name, int useFrequency)
		{
			_name = name;
			_useFrequency = useFrequency;
		}

		public string Name { get { return _name; } }
		public int UseFrequency { get { return _useFrequency; } }

		/// <summary>
		/// Ordering uses the culture-sensitive string comparison of names only, so two tags that
		/// share a name compare equal whatever their UseFrequency.
		/// </summary>
		int IComparable<NicoSearchTag>.CompareTo(NicoSearchTag tag)
		{
			return _name.CompareTo(tag._name);
		}
	}
}
