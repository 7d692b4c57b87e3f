// Stand-in for the browser's cache (Internet Explorer's temporary files through WinINet), which these
// machines lack. The cache is a folder (path from the appSettings key "Browser.CacheFolder", relative to
// the program's folder); a URL is
// cached as the file whose name is the URL encoded with HttpUtility.UrlEncode.
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;

namespace WebServiceClient
{
	[ComVisible(false)]
	public static class IECacheHelper
	{
		private static readonly string _cacheFolder = ConfigurationManager.AppSettings["Browser.CacheFolder"];

		/// <summary>
		/// URL のキャッシュ情報を取得します。キャッシュがなければ lpszLocalFileName は null です。
		/// </summary>
		public static Windows.INTERNET_CACHE_ENTRY_INFO GetUrlCacheEntryInfo(string url)
		{
			Windows.INTERNET_CACHE_ENTRY_INFO info = new Windows.INTERNET_CACHE_ENTRY_INFO();
			string folder = _cacheFolder;
			if (!string.IsNullOrEmpty(folder))
			{
				string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, folder, HttpUtility.UrlEncode(url));
				if (File.Exists(path))
				{
					info.lpszSourceUrlName = url;
					info.lpszLocalFileName = path;
					info.dwSizeLow = (uint)new FileInfo(path).Length;
				}
			}
			return info;
		}
	}
}
