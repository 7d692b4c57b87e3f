/*
 * Converts between a dictionary of name/value pairs and a query string joined with "&" and "=",
 * encoding or decoding each name and value with the given encoding (UTF-8 without byte order mark
 * by default). Parsing reads from after the first "?" when one exists, and later duplicate names
 * overwrite earlier ones.
 */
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
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> kvp in values)
            {
                // The separator goes only between pairs, so {a:1, b:2} yields "a=1&b=2" with no
                // leading "&".
                if (query.Length > 0)
                {
                    query.Append("&");
                }

                query.Append(HttpUtility.UrlEncode(kvp.Key, encoding) + "=" + HttpUtility.UrlEncode(kvp.Value, encoding));
            }

            return query.ToString();
        }

        public static Dictionary<string, string> ParseUrlValues(string url)
        {
            return ParseUrlValues(url, new UTF8Encoding(false));
        }

        public static Dictionary<string, string> ParseUrlValues(string url, Encoding encoding)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            int questionMarkIndex = url.IndexOf('?');
            // When "?" is the last character, the string is left whole, so "x?" parses to the name
            // "x?" with an empty value.
            if (questionMarkIndex != -1 && questionMarkIndex + 1 < url.Length)
            {
                url = url.Substring(questionMarkIndex + 1);
            }
            foreach (string pair in url.Split('&'))
            {
                // Limiting the split to 2 keeps any later "=" in the value: "k=a=b" maps k to
                // "a=b".
                string[] nameValue = pair.Split(new[] { '=' }, 2);
                if (nameValue.Length < 2)
                {
                    // A piece without "=" maps to an empty value, including the empty pieces from
                    // "" or "a&&b", which add the name "".
                    values[HttpUtility.UrlDecode(nameValue[0], encoding)] = "";
                    continue;
                }
                values[HttpUtility.UrlDecode(nameValue[0], encoding)] = HttpUtility.UrlDecode(nameValue[1], encoding);
            }
            return values;
        }
    }
}
