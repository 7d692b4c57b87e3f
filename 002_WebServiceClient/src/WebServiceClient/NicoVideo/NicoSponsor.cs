/*
 * Immutable record of one sponsor entry holding a name, point value, catchphrase, count and
 * timestamp, all fixed by the constructor and read back through getters. Because of
 * ClassInterfaceType.None, COM clients see it only through INicoSponsor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.NicoVideo
{
    [ComDefaultInterface(typeof(INicoSponsor))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [DebuggerDisplay("VideoId = {VideoId}, Name = {Name}, Point = {Point}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NicoSponsor : INicoSponsor, IComparable<NicoSponsor>
    {
        protected string _name;
        protected int _point;
        protected string _catchphrase;
        protected int _count;
        protected DateTime _timestamp;

        public NicoSponsor(string name, int point, string catchphrase, int count, DateTime timestamp)
        {
            _name = name;
            _point = point;
            _catchphrase = catchphrase;
            _count = count;
            _timestamp = timestamp;
        }

        public string Name
        {
            get { return _name; }
        }

        public int Point
        {
            get { return _point; }
        }

        public string Catchphrase
        {
            get { return _catchphrase; }
        }

        public int Count
        {
            get { return _count; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        /// <summary>
        /// Orders sponsors by name alone using culture-sensitive string.CompareTo, ignoring point,
        /// count and timestamp, so two entries named alike compare as 0. Being explicit, it is
        /// reached only through IComparable&lt;NicoSponsor&gt;, for example by
        /// List&lt;NicoSponsor&gt;.Sort. A null argument or a null _name throws
        /// NullReferenceException.
        /// </summary>
        int IComparable<NicoSponsor>.CompareTo(NicoSponsor sponsor)
        {
            return (_name.CompareTo(sponsor._name));
        }
    }
}
