using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
    /// <summary>
    /// ファイルのダウンロード情報です。
    /// </summary>
    [ComVisible(false)]
    [DebuggerDisplay("Path = {Path}, Size = {Size}, Download = {Download}")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HttpDownloadFileContents : HttpDownloadStreamContents
    {
        protected string _path;

        public HttpDownloadFileContents()
        {
            _path = "";
        }

        /// <summary> 保存先のパス </summary>
        public string Path
        {
            get { return _path; }
        }
    }
}
