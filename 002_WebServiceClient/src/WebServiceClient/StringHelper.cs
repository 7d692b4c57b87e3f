using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace WebServiceClient
{
    /// <summary>
    /// ヘッダーの値の文字列を復号します。
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class StringHelper
    {
        /// <summary>
        /// RFC 2183 のファイル名 (MIME encoded-word "=?charset?B|Q?text?=" を含む) を復号します。
        /// </summary>
        public static string RFC2183Decode(string value)
        {
            // Each encoded-word is replaced in place and the text around it is kept. An unknown
            // charset name makes Encoding.GetEncoding throw.
            return Regex.Replace(value, @"=\?(?<charset>[^?]+)\?(?<encoding>[BbQq])\?(?<text>[^?]*)\?=", match =>
            {
                Encoding encoding = Encoding.GetEncoding(match.Groups["charset"].Value);
                string text = match.Groups["text"].Value;
                if (char.ToUpperInvariant(match.Groups["encoding"].Value[0]) == 'B')
                    return encoding.GetString(Convert.FromBase64String(text));
                // Q encoding: '_' is a space and "=XX" is a hex byte, e.g. "=E3=81=82" becomes
                // "%E3%81%82" for UrlDecode. '+' is literal here, so it is escaped to %2B first;
                // otherwise UrlDecode would turn it into a space.
                return HttpUtility.UrlDecode(text.Replace("+", "%2B").Replace('_', ' ').Replace('=', '%'), encoding);
            });
        }

        /// <summary>
        /// RFC 2231 の分割された値 ("charset'language'%XX..." とその続き) を結合して復号します。
        /// </summary>
        public static string RFC2231Decode(string[] values)
        {
            Encoding encoding = Encoding.ASCII;
            StringBuilder encoded = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                string value = values[i];
                // Only the first piece can carry "charset'language'". The language is dropped, an
                // empty charset keeps ASCII, and later pieces are appended as they are.
                if (i == 0)
                {
                    string[] parts = value.Split(new[] { '\'' }, 3);
                    if (parts.Length == 3)
                    {
                        if (parts[0].Length > 0)
                            encoding = Encoding.GetEncoding(parts[0]);
                        value = parts[2];
                    }
                }
                encoded.Append(value);
            }
            // '+' is literal in these values, so it is protected from UrlDecode, which would make
            // it a space. No pieces at all give an empty string.
            return HttpUtility.UrlDecode(encoded.ToString().Replace("+", "%2B"), encoding);
        }
    }
}
