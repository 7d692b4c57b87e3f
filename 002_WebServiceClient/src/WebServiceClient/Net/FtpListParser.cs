using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WebServiceClient.Net
{
	/// <summary>
	/// FTP サーバから受信したディレクトリの一覧 (NLST の名前の一覧、または LIST の Unix の "ls -l" 形式の詳細) を解析するクラスです。
	/// </summary>
	[ComVisible(false)]
	public static class FtpListParser
	{
		#region フィールド
		/// <summary>
		/// "ls -l" 形式の 1 行を表す正規表現です。
		/// 例: "-rw-r--r--    1 0        0            6 Mar 04  2020 a.txt"、"drwxr-xr-x    2 ftp      ftp       4096 Dec 11 01:27 sub"。
		/// グループの欄を持たない形式も受け付けます。
		/// </summary>
		private static readonly Regex _detailsLine = new Regex(
			@"^(?<attribute>[-bcdlps][-rwxsStTlL]{9})[.+@]?\s+\d+\s+\S+\s+(?:\S+\s+)?(?<size>\d+)\s+" +
			@"(?<month>[A-Za-z]{3})\s+(?<day>\d{1,2})\s+(?:(?<year>\d{4})|(?<hour>\d{1,2}):(?<minute>\d{2}))\s(?<name>.+)$",
			RegexOptions.CultureInvariant);

		/// <summary>
		/// 月の略称を表します。
		/// </summary>
		private static readonly String[] _months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };
		#endregion

		/// <summary>
		/// 受信したディレクトリの一覧を解析して、<see cref="FtpListEntries"/> を作成します。
		/// </summary>
		/// <param name="remotePath">一覧を取得したディレクトリのパス ('/' で終わる) を表す <see cref="String"/> のインスタンス。</param>
		/// <param name="lines">受信した一覧の行。</param>
		/// <param name="isDetails">LIST の詳細な一覧であるか (true)、NLST の名前の一覧であるか (false) を表す <see cref="Boolean"/> 値。</param>
		/// <param name="now">
		/// サーバの現在日時を表す <see cref="DateTime"/> 値。年を省いた ("Dec 11 01:27") タイムスタンプの年を決めるのに使います
		/// (vsftpd は既定で UTC の時刻を送ります)。
		/// </param>
		/// <returns>解析できた行のエントリを格納している <see cref="FtpListEntries"/>。解析できない行 ("total 12" など) と "."、".." は含みません。</returns>
		public static FtpListEntries Parse(String remotePath, IEnumerable<String> lines, Boolean isDetails, DateTime now)
		{
			FtpListEntries entries = new FtpListEntries(remotePath);
			foreach (String line in lines)
			{
				String text = line.TrimEnd('\r', '\n');
				if (text.Length == 0)
					continue;
				if (isDetails)
				{
					String name, attribute;
					Int64 size;
					DateTime timestamp;
					if (TryParseDetails(text, now, out name, out size, out attribute, out timestamp) && IsListable(entries, name))
						entries.Add(remotePath, name, size, attribute, timestamp);
				}
				else
				{
					// サーバによっては "dir/name" の形式で返します
					String name = text.Substring(text.TrimEnd('/').LastIndexOf('/') + 1).TrimEnd('/');
					if (IsListable(entries, name))
						entries.Add(remotePath, name, -1, "", DateTime.MinValue);
				}
			}
			return entries;
		}

		/// <summary>
		/// "ls -l" 形式の 1 行を解析します。
		/// </summary>
		/// <param name="line">解析する行。</param>
		/// <param name="now">サーバの現在日時を表す <see cref="DateTime"/> 値。</param>
		/// <param name="name">ファイルの名前。シンボリックリンクの場合は " -> " の前の名前。</param>
		/// <param name="size">ファイルのバイト数。</param>
		/// <param name="attribute">ファイルの属性 (例: "-rw-r--r--")。</param>
		/// <param name="timestamp">ファイルのタイムスタンプ。年だけの表示の場合は日付のみ。</param>
		/// <returns>解析できた場合は true、それ以外の場合は false。</returns>
		public static Boolean TryParseDetails(String line, DateTime now, out String name, out Int64 size, out String attribute, out DateTime timestamp)
		{
			name = attribute = null;
			size = -1;
			timestamp = DateTime.MinValue;
			Match match = _detailsLine.Match(line);
			if (!match.Success)
				return false;
			Int32 month = Array.IndexOf(_months, match.Groups["month"].Value.ToLowerInvariant()) + 1;
			Int32 day = Int32.Parse(match.Groups["day"].Value, CultureInfo.InvariantCulture);
			if (month == 0 || !Int64.TryParse(match.Groups["size"].Value, NumberStyles.None, CultureInfo.InvariantCulture, out size))
				return false;
			if (match.Groups["year"].Success)
			{
				if (!TryCreateDate(Int32.Parse(match.Groups["year"].Value, CultureInfo.InvariantCulture), month, day, 0, 0, out timestamp))
					return false;
			}
			else
			{
				// 年の無い表示は過去 6 か月以内を表すので、未来の日時になる場合は前年とします
				Int32 hour = Int32.Parse(match.Groups["hour"].Value, CultureInfo.InvariantCulture);
				Int32 minute = Int32.Parse(match.Groups["minute"].Value, CultureInfo.InvariantCulture);
				if (!TryCreateDate(now.Year, month, day, hour, minute, out timestamp) || timestamp > now.AddDays(1))
					if (!TryCreateDate(now.Year - 1, month, day, hour, minute, out timestamp))
						return false;
			}
			attribute = match.Groups["attribute"].Value;
			name = match.Groups["name"].Value;
			if (attribute[0] == 'l' && name.Contains(" -> "))
				name = name.Substring(0, name.IndexOf(" -> ", StringComparison.Ordinal));
			return true;
		}

		/// <summary>
		/// 指定した日時が存在する場合に <see cref="DateTime"/> を作成します。
		/// </summary>
		private static Boolean TryCreateDate(Int32 year, Int32 month, Int32 day, Int32 hour, Int32 minute, out DateTime value)
		{
			value = DateTime.MinValue;
			if (year < 1 || year > 9999 || day < 1 || day > DateTime.DaysInMonth(year, month) || hour > 23 || minute > 59)
				return false;
			value = new DateTime(year, month, day, hour, minute, 0);
			return true;
		}

		/// <summary>
		/// 一覧に加えるエントリの名前であるかを判定します。
		/// </summary>
		private static Boolean IsListable(FtpListEntries entries, String name)
		{
			return name.Length > 0 && name != "." && name != ".." && !entries.Contains(name);
		}
	}
}
