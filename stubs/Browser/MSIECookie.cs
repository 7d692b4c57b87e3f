// Stand-in for the browser's cookie store (Internet Explorer's cookies through WinINet), which these
// machines lack. The browser's cookies live in a file in the Netscape cookie-file format that curl
// writes with -c (path from the appSettings key "Browser.CookieFile", relative to the program's folder);
// no setting, no cookies.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace WebServiceClient.Net
{
	[ComVisible(false)]
	public class MSIECookie : IDisposable
	{
		private static readonly string _cookieFile = ConfigurationManager.AppSettings["Browser.CookieFile"];
		private readonly string _path;

		/// <param name="protectedMode">保護モードのブラウザのクッキーを使うかどうか (ファイルは 1 つなので区別しません)</param>
		public MSIECookie(bool protectedMode)
		{
			_path = string.IsNullOrEmpty(_cookieFile) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _cookieFile);
		}

		/// <summary>
		/// 指定の URL に送られるブラウザのクッキーを取得します。
		/// </summary>
		public CookieCollection GetBrowserCookies(Uri url)
		{
			CookieContainer container = new CookieContainer();
			foreach (Cookie cookie in Load())
			{
				try { container.Add(cookie); }
				catch (CookieException) { }
			}
			return container.GetCookies(url);
		}

		/// <summary>
		/// 応答のクッキーをブラウザへ書き戻します。
		/// </summary>
		public void SetBrowserCookies(Uri url, CookieCollection cookies)
		{
			foreach (Cookie cookie in cookies)
			{
				if (cookie.Domain == "")
					cookie.Domain = url.Host;
				SetBrowserCookie(cookie);
			}
		}

		public bool SetBrowserCookie(Cookie cookie)
		{
			if (string.IsNullOrEmpty(_path))
				return false;
			List<Cookie> cookies = Load();
			cookies.RemoveAll(c => c.Name == cookie.Name && c.Domain.TrimStart('.') == cookie.Domain.TrimStart('.') && c.Path == cookie.Path);
			if (!cookie.Expired)
				cookies.Add(cookie);
			using (StreamWriter writer = new StreamWriter(_path))
			{
				writer.WriteLine("# Netscape HTTP Cookie File");
				foreach (Cookie c in cookies)
				{
					long expires = c.Expires == DateTime.MinValue ? 0 : (long)(c.Expires.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
					writer.WriteLine(string.Join("\t", new[] { (c.HttpOnly ? "#HttpOnly_" : "") + c.Domain, c.Domain.StartsWith(".") ? "TRUE" : "FALSE",
						c.Path, c.Secure ? "TRUE" : "FALSE", expires.ToString(CultureInfo.InvariantCulture), c.Name, c.Value }));
				}
			}
			return true;
		}

		private List<Cookie> Load()
		{
			List<Cookie> cookies = new List<Cookie>();
			if (string.IsNullOrEmpty(_path) || !File.Exists(_path))
				return cookies;
			foreach (string line in File.ReadAllLines(_path))
			{
				string text = line;
				bool httpOnly = text.StartsWith("#HttpOnly_");
				if (httpOnly)
					text = text.Substring("#HttpOnly_".Length);
				string[] fields = text.Split('\t');
				if (text.StartsWith("#") || fields.Length < 7)
					continue;
				Cookie cookie = new Cookie(fields[5], fields[6], fields[2], fields[0]);
				cookie.Secure = fields[3] == "TRUE";
				cookie.HttpOnly = httpOnly;
				long expires = long.Parse(fields[4], CultureInfo.InvariantCulture);
				if (expires > 0)
					cookie.Expires = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(expires).ToLocalTime();
				cookies.Add(cookie);
			}
			return cookies;
		}

		public void Dispose()
		{
		}
	}
}
