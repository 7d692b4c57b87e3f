using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace WebServiceClient
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class HttpHelper
    {
        public static string CreateUrlValues(Dictionary<string, string> values)
        {
            return CreateUrlValues(values, new UTF8Encoding(false));
        }

        public static string CreateUrlValues(Dictionary<string, string> values, Encoding encoding)
        {
            StringBuilder v = new StringBuilder();
            foreach (KeyValuePair<string, string> kvp in values)
            {
                if (v.Length > 0)
                {
                    v.Append("&");
                }

                v.Append(HttpUtility.UrlEncode(kvp.Key, encoding) + "=" + HttpUtility.UrlEncode(kvp.Value, encoding));
            }

            return v.ToString();
        }

        public static Dictionary<string, string> ParseUrlValues(string url)
        {
            return ParseUrlValues(url, new UTF8Encoding(false));
        }

        public static Dictionary<string, string> ParseUrlValues(string url, Encoding encoding)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            int questionMarkIndex = url.IndexOf('?');
            if (questionMarkIndex != -1 && questionMarkIndex + 1 < url.Length)
            {
                url = url.Substring(questionMarkIndex + 1);
            }
            foreach (string v in url.Split('&'))
            {
                string[] vv = v.Split(new[] { '=' }, 2);
                if (vv.Length < 2)
                {
                    d[HttpUtility.UrlDecode(vv[0], encoding)] = "";
                    continue;
                }
                d[HttpUtility.UrlDecode(vv[0], encoding)] = HttpUtility.UrlDecode(vv[1], encoding);
            }
            return d;
        }
    }
}
