/*
 * Holds NicoSponsor entries that code in this assembly fills through the internal Add. Other
 * callers can only index, count and enumerate the entries. Each GetEnumerator returns the list's
 * own enumerator, and the COM one routes through the non-generic IEnumerable.
 */
using System.Collections;
using System.Collections.Generic;
using WebServiceClient.Net;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(INicoSponsors))]
    [ClassInterface(ClassInterfaceType.None)]
    [DebuggerDisplay("Count = {Count}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoSponsors: INicoSponsors, IEnumerable<NicoSponsor>
    {
        protected List<NicoSponsor> _sponsors;

        public NicoSponsors()
        {
            _sponsors = new List<NicoSponsor>();
        }

        /// <summary>
        /// Reads the list directly, so an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public NicoSponsor this[int index]
        {
            get { return _sponsors[index]; }
        }

        public int Count
        {
            get
            {
                // The constructor always creates _sponsors, so this check only matters if a
                // derived class sets the list to null.
                if (_sponsors != null) {
                    return _sponsors.Count;
                }

                return 0;
            }
        }

        internal void Add(NicoSponsor sponsor)
        {
            _sponsors.Add(sponsor);
        }

        IEnumerator<NicoSponsor> IEnumerable<NicoSponsor>.GetEnumerator()
        {
            return _sponsors.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _sponsors.GetEnumerator();
        }

        IEnumerator INicoSponsors.GetEnumerator()
        {
            return ((IEnumerable)this).GetEnumerator();
        }
    }
}
