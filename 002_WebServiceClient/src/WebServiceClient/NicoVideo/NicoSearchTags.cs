/*
 * Keeps search tags in insertion order, keyed by tag name, and allows lookup by position or by
 * name and enumeration as name-tag pairs. Tags enter only through the internal Add, so COM clients
 * and outside code see a read-only collection.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using WebServiceClient.Collections;
using WebServiceClient.Net;

namespace WebServiceClient.NicoVideo
{
	[ComDefaultInterface(typeof(INicoSearchTags)), ClassInterface(ClassInterfaceType.None)]	[ComVisible(true)]
	[DebuggerDisplay("Count = {Count}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoSearchTags : INicoSearchTags,
		IEnumerable<KeyValuePair<string, NicoSearchTag>>
	{
		protected OrderedDictionary<string, NicoSearchTag> _tags;

		public NicoSearchTags()
		{
			_tags = new OrderedDictionary<string, NicoSearchTag>();
		}

		public NicoSearchTag this[int index] { get { return _tags[index]; } }
		/// <summary>
		/// The key is a tag's Name, since Add stores tags under tag.Name.
		/// </summary>
		public NicoSearchTag this[string videoId] { get { return _tags[videoId]; } }
		/// <summary>
		/// The constructor always sets _tags, so the null check matters only if a derived class
		/// clears the field.
		/// </summary>
		public int Count { get { return (_tags != null) ? _tags.Count : 0; } }

		internal void Add(NicoSearchTag tag)
		{
			_tags.Add(tag.Name, tag);
		}

		public bool ContainsKey(string videoId)
		{
			return _tags.ContainsKey(videoId);
		}

		IEnumerator<KeyValuePair<string, NicoSearchTag>> IEnumerable<KeyValuePair<string, NicoSearchTag>>.GetEnumerator() { return _tags.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return _tags.GetEnumerator(); }
		/// <summary>
		/// COM enumeration goes through the non-generic IEnumerable, so it yields the same name-tag
		/// pairs as the generic enumerator.
		/// </summary>
		IEnumerator INicoSearchTags.GetEnumerator() { return (this as IEnumerable).GetEnumerator(); }
		/// <summary>
		/// Uses the same name lookup as the string indexer.
		/// </summary>
		NicoSearchTag INicoSearchTags.FindValue(string videoId) { return _tags[videoId]; }
	}
}
