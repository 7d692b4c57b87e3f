/*
 * Holds advertisements keyed by video id in the order they were added. They can be read by
 * position, by id, or through enumeration, for both .NET and COM callers. Adding goes through the
 * internal Add method.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using WebServiceClient.Collections;

namespace WebServiceClient.NicoVideo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(INicoAdvertisements))]
	[ComVisible(true)]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	[System.Diagnostics.DebuggerDisplay("Count = {Count}")]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NicoAdvertisements : INicoAdvertisements, IEnumerable<KeyValuePair<string, NicoAdvertisement>>
	{
		protected OrderedDictionary<string, NicoAdvertisement> _advertisements;

		public NicoAdvertisements()
		{
			_advertisements = new OrderedDictionary<string, NicoAdvertisement>();
		}

		public NicoAdvertisement this[int index]
		{
			get { return _advertisements[index]; }
		}
		public NicoAdvertisement this[string videoId]
		{
			get { return _advertisements[videoId]; }
		}
		public int Count
		{
			// Reports 0 instead of throwing when the dictionary field is null.
			get { return (_advertisements != null) ? _advertisements.Count : 0; }
		}

		/// <summary>
		/// The key is the advertisement's own VideoId, so the string indexer and ContainsKey find
		/// it by that id.
		/// </summary>
		internal void Add(NicoAdvertisement advertisement)
		{
			_advertisements.Add(advertisement.VideoId, advertisement);
		}
		public bool ContainsKey(string videoId)
		{
			return _advertisements.ContainsKey(videoId);
		}

		IEnumerator<KeyValuePair<string, NicoAdvertisement>> IEnumerable<KeyValuePair<string, NicoAdvertisement>>.GetEnumerator()
		{
			return _advertisements.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _advertisements.GetEnumerator();
		}
		System.Collections.IEnumerator INicoAdvertisements.GetEnumerator()
		{
			// Routes through the non-generic IEnumerable implementation, so COM callers enumerate
			// the same key/value pairs as .NET callers.
			return ((System.Collections.IEnumerable)this).GetEnumerator();
		}
		/// <summary>
		/// COM-facing lookup that does the same dictionary access as the string indexer.
		/// </summary>
		NicoAdvertisement INicoAdvertisements.FindValue(string videoId)
		{
			return _advertisements[videoId];
		}
	}
}
