/*
 * Holds the state of one streamed download: URL, referer, parameter string, target stream, format
 * analyzer, and counters for the resume offset, size, downloaded amount and elapsed milliseconds.
 * Each field is protected and exposed only through a getter, so only derived classes can assign
 * values. The base type itself sets nothing but the three strings.
 */
using System.IO;
using System.Diagnostics;
using System.Web;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    [ComVisible(false)]
    [DebuggerDisplay("Url = {Url}, Size = {Size}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadStreamContents
    {
        protected IFormatAnalyzer _analyzer;
        protected string _url;
        protected string _referer;
        protected string _param;
        protected Stream _stream;
        protected long _start;
        protected long _size;
        protected long _download;
        protected long _milliseconds;

        /// <summary>
        /// Starting the strings at empty keeps Url, Referer and Param from returning null. The
        /// counters start at 0, and Stream and FormatAnalyzer start at null until a derived class
        /// assigns them.
        /// </summary>
        public HttpDownloadStreamContents()
        {
            _url = "";
            _referer = "";
            _param = "";
        }

        public IFormatAnalyzer FormatAnalyzer
        {
            get { return _analyzer; }
        }

        public string Url
        {
            get { return _url; }
        }

        public string Referer
        {
            get { return _referer; }
        }

        public string Param
        {
            get { return _param; }
        }
        
        public Stream Stream
        {
            get { return _stream; }
        }
        
        /// <summary>
        /// Returns _start; no separate resume field exists.
        /// </summary>
        public long Resume
        {
            get { return _start; }
        }

        public long Size
        {
            get { return _size; }
        }

        public long Download
        {
            get { return _download; }
        }

        public long Milliseconds
        {
            get { return _milliseconds; }
        }
    }
}
