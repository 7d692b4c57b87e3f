/*
 * Converts between DateTime values and three other time encodings: UNIX counts from 1970-01-01,
 * FILETIME structures passed through native calls, and packed DOS date/time bit fields. UNIX
 * conversions measure from the 1970 epoch taken as UTC and adjust for the local time zone.
 * FILETIME conversions pass through a SYSTEMTIME in each direction and turn a false native result
 * into an ApplicationException. The DOS encoders pack fields with shifts and masks, and the
 * decoders read them back through the private GetBits overloads. All members are static and share
 * no state.
 */
using System;
using System.Runtime.InteropServices;
using Windows;
using FILETIME = Windows.FILETIME;

namespace WebServiceClient
{
	/// <summary>
	/// <para>日時ヘルパーを提供します。</para>
	/// </summary>
	[ComVisible(false)]
	public static class TimeHelper
	{
		#region UNIX Time
		/// <summary>
		/// <para>UNIX TimeをローカルTimeに変換します。</para>
		/// </summary>
		/// <param name="unixTime">UNIX Time</param>
		/// <returns>ローカルTime</returns>
		public static DateTime UnixtimeToLocaltime(long unixTime)
		{
			// Delegates with seconds as the unit.
			return UnixtimeToLocaltime(unixTime, false);
		}

		/// <summary>
		/// <para>UNIX TimeをローカルTimeに変換します。</para>
		/// </summary>
		/// <param name="unixTime">UNIX Time</param>
		/// <param name="isMilliseconds">UNIX Timeを千分の一秒単位で指定する場合はtrue</param>
		/// <returns>ローカルTime</returns>
		public static DateTime UnixtimeToLocaltime(long unixTime, bool isMilliseconds)
		{
			// The epoch is built as a plain date and the offset is added to it, so 86400 gives
			// 1970-01-02 00:00 and, with isMilliseconds, 1500 gives 00:00:01.5; both are still UTC
			// until the zone conversion below.
			DateTime result = new DateTime(1970, 1, 1);
			result = (isMilliseconds) ? result.AddMilliseconds(unixTime) : result.AddSeconds(unixTime);

			//協定世界時からローカル時間への変換
			result = TimeZone.CurrentTimeZone.ToLocalTime(result);

			return result;
		}
		#endregion

		#region LocalTime(UnixTime)
		/// <summary>
		/// <para>ローカルTimeをUNIX Timeに変換します。</para>
		/// </summary>
		/// <param name="localTime">ローカルTime</param>
		/// <returns>UNIX Time</returns>
		public static long LocaltimeToUnixtime(DateTime localTime)
		{
			return LocaltimeToUnixtime(localTime, false);
		}

		/// <summary>
		/// <para>ローカルTimeをUNIX Timeに変換します。</para>
		/// </summary>
		/// <param name="localTime">ローカルTime</param>
		/// <param name="isMilliseconds">UNIX Timeを千分の一秒単位で返す場合はtrue</param>
		/// <returns>UNIX Time</returns>
		public static long LocaltimeToUnixtime(DateTime localTime, bool isMilliseconds)
		{
			// FILETIME counts 100-nanosecond ticks. Subtracting the epoch's UTC ticks from the
			// local value's UTC ticks and dividing by 10,000,000 gives whole seconds, truncated
			// toward zero.
			DateTime unixTime = new DateTime(1970, 1, 1);
			long unixTimeFileTimeUtc = unixTime.ToFileTimeUtc();
			long result = (localTime.ToFileTime() - unixTimeFileTimeUtc) / (10 * 1000 * 1000);
			// In millisecond mode the seconds are scaled and the Millisecond component is added
			// back, so a time one minute and 250 ms past the epoch yields 60250.
			return (isMilliseconds) ? (result * 1000) + (localTime.Millisecond) : result;
		}
		#endregion

		#region FILETIME(LocalTime)
		/// <summary>
		/// <para>FILETIMEをローカルTimeに変換します。</para>
		/// </summary>
		/// <param name="gmt">FILETIME</param>
		/// <returns>ローカルTime</returns>
		public static DateTime FileTimeToTzSpecificLocalTime(FILETIME gmt)
		{
			// A high part equal to int.MaxValue, or both halves zero, returns DateTime.MinValue
			// before any native call is made.
			if (gmt.dwHighDateTime == int.MaxValue || (gmt.dwLowDateTime == 0 && gmt.dwHighDateTime == 0))
			{
				return DateTime.MinValue;
			}
			
			SYSTEMTIME utcTime = new SYSTEMTIME();
			SYSTEMTIME localTime = new SYSTEMTIME();
			// Each native call is checked; a false result becomes an ApplicationException carrying
			// Marshal.GetLastWin32Error.
			if (NativeMethods.FileTimeToSystemTime(ref gmt, out utcTime) == false)
			{
				throw new ApplicationException("Error calling FileTimeToSystemTime: " + Marshal.GetLastWin32Error());
			}
			if (NativeMethods.SystemTimeToTzSpecificLocalTime(IntPtr.Zero, ref utcTime, out localTime) == false)
			{
				throw new ApplicationException("Error calling SystemTimeToTzSpecificLocalTime: " + Marshal.GetLastWin32Error());
			}
			// The SYSTEMTIME milliseconds are not carried over, so the result is truncated to
			// whole seconds.
			return new DateTime(localTime.wYear, localTime.wMonth, localTime.wDay, localTime.wHour, localTime.wMinute, localTime.wSecond);
		}

		/// <summary>
		/// <para>ローカルTimeをFILETIMEに変換します。</para>
		/// </summary>
		/// <param name="local">ローカルTime</param>
		/// <returns>FILETIME</returns>
		public static FILETIME TzSpecificLocalTimeToFileTime(DateTime local)
		{
			// The reverse path runs local SYSTEMTIME to UTC SYSTEMTIME to FILETIME, with the same
			// failure handling as the forward conversion.
			SYSTEMTIME localTime = new SYSTEMTIME(local);
			SYSTEMTIME utcTime = new SYSTEMTIME();
			FILETIME result = new FILETIME();

			if (NativeMethods.TzSpecificLocalTimeToSystemTime(IntPtr.Zero, ref localTime, out utcTime) == false)
			{
				throw new ApplicationException("Error calling SystemTimeToTzSpecificLocalTime: " + Marshal.GetLastWin32Error());
			}
			if (NativeMethods.SystemTimeToFileTime(ref utcTime, out result) == false)
			{
				throw new ApplicationException("Error calling FileTimeToSystemTime: " + Marshal.GetLastWin32Error());
			}
			return result;
		}
		#endregion

		#region DateTime
		/// <summary>
		/// <para>ローカル時間からDOSDateTimeに変換します。</para>
		/// </summary>
		/// <param name="localTime">ローカル時間</param>
		/// <returns>DOSDateTime</returns>
		public static uint LocalTimeToDOSDateTime(DateTime localTime)
		{
			uint result = 0;

			// Packs year minus 1980 into bits 25–31, month into 21–24, day into 16–20, hour into
			// 11–15, minute into 5–10 and half the seconds into 0–4. For 2000-03-15 10:30:21 the
			// fields are 20, 3, 15, 10, 30 and 10, and the odd second is lost.
			result = (uint)((((ushort)(localTime.Year - 1980) & 0x7F) << 25) |
							((ushort)(localTime.Month) & 0x0F) << 21 |
							(((ushort)localTime.Day & 0x1F) << 16) |
							(((ushort)localTime.Hour & 0x1F) << 11) |
							(((ushort)localTime.Minute & 0x3F) << 5) |
							((ushort)(localTime.Second / 2)));
			return result;
		}
		#endregion

		#region Date
		/// <summary>
		/// <para>ローカル時間からDOSDateに変換します。</para>
		/// </summary>
		/// <param name="localTime">ローカル時間</param>
		/// <returns>DOSDate</returns>
		public static ushort LocalTimeToDOSDate(DateTime localTime)
		{
			ushort result;

			// The date half uses the same layout shifted down by 16: year offset at bit 9, month
			// at 5, day at 0. The 7-bit year mask keeps the shifted value at most 65024, within
			// UInt16 range.
			result = Convert.ToUInt16((((uint)(localTime.Year - 1980) & 0x7F) << 9));
			result |= Convert.ToUInt16(((uint)localTime.Month & 0x0F) << 5);
			result |= Convert.ToUInt16((uint)localTime.Day & 0x1F);

			return result;
		}
		#endregion

		#region Time
		/// <summary>
		/// <para>ローカル時間からDOSTimeに変換します。</para>
		/// </summary>
		/// <param name="localTime">ローカル時間</param>
		/// <returns>DOSTime</returns>
		public static ushort LocalTimeToDOSTime(DateTime localTime)
		{
			ushort result;

			// Hour goes at bit 11, minute at 5 and halved seconds at 0, matching the low 16 bits
			// of LocalTimeToDOSDateTime.
			result = Convert.ToUInt16(((uint)(localTime.Hour) & 0x1F) << 11);
			result |= Convert.ToUInt16(((uint)(localTime.Minute) & 0x3F) << 5);
			result |= Convert.ToUInt16((uint)(localTime.Second / 2) & 0x1F);

			return result;
		}
		#endregion

		#region DOSTime(LocalTime)
		/// <summary>
		/// <para>DOSDateTimeをローカル時間に変換します。</para>
		/// </summary>
		/// <param name="dateTime">DOSDateTime</param>
		/// <returns>ローカル時間</returns>
		public static DateTime DOSDateTimeToLocalTime(uint dateTime)
		{
			// Fields are read back with the offsets the encoder used. A zero day or month, as in
			// an input of 0, makes the DateTime constructor throw ArgumentOutOfRangeException.
			uint day = GetBits(dateTime, 16, 5);
			uint month = GetBits(dateTime, 21, 4);
			uint year = GetBits(dateTime, 25, 7) + 1980;
			// Seconds come back doubled, so a stored 10 gives 20.
			uint second = GetBits(dateTime, 0, 5) * 2;
			uint minute = GetBits(dateTime, 5, 6);
			uint hour = GetBits(dateTime, 11, 5);

			return new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, (int)second);
		}
		#endregion

		#region DOSDate(LocalTime)
		/// <summary>
		/// <para>DOSDateをローカル時間に変換します。</para>
		/// </summary>
		/// <param name="dateTime">DOSDate</param>
		/// <returns>ローカル時間</returns>
		public static DateTime DOSDateToLocalTime(ushort dateTime)
		{
			int day = GetBits(dateTime, 0, 5);
			int month = GetBits(dateTime, 5, 4);
			int year = GetBits(dateTime, 9, 7) + 1980;
			// The time of day is fixed at midnight.
			return new DateTime(year, month, day, 0, 0, 0);
		}
		#endregion

		#region DOSTime(LocalTime)
		/// <summary>
		/// <para>DOSTimeをローカル時間に変換します。</para>
		/// </summary>
		/// <param name="dateTime">DOSTime</param>
		/// <returns>ローカル時間</returns>
		public static DateTime DOSTimeToLocalTime(ushort dateTime)
		{
			int second = GetBits(dateTime, 0, 5) * 2;
			int minute = GetBits(dateTime, 5, 6);
			int hour = GetBits(dateTime, 11, 5);
			// The date is fixed at 0001-01-01, so only the time of day carries information. An
			// hour field above 23 or a minute field above 59 makes the constructor throw.
			return new DateTime(1, 1, 1, hour, minute, second);
		}
		#endregion

		#region Bit
		/// <summary>
		/// <para>指定した数値に指定した長さのビット列を取得します。</para>
		/// </summary>
		/// <param name="value">取得する値。</param>
		/// <param name="startBit">取得するビットの最下位の位置。</param>
		/// <param name="bitCount">取得するビットの数。</param>
		/// <returns>最下位から数えてstartBitの位置からbitCountで指定した長さのビットでデータを返却します。</returns>
		private static ushort GetBits(ushort value, int startBit, int bitCount)
		{
			// Shifts the field down to bit 0 and masks it with 2^bitCount - 1. For startBit 5 and
			// bitCount 6 the mask is 63, which extracts the minute field; the int result is cast
			// back to ushort.
			return (ushort)((value >> startBit) & ((1 << bitCount) - 1));
		}

		/// <summary>
		/// <para>指定した数値に指定した長さのビット列を取得します。</para>
		/// </summary>
		/// <param name="value">取得する値。</param>
		/// <param name="startBit">取得するビットの最下位の位置。</param>
		/// <param name="bitCount">取得するビットの数。</param>
		/// <returns>最下位から数えてstartBitの位置からbitCountで指定した長さのビットでデータを返却します。</returns>
		private static uint GetBits(uint value, int startBit, int bitCount)
		{
			// Does the same extraction in 32-bit unsigned arithmetic. DOSDateTimeToLocalTime uses
			// it for fields up to bit 31, where the year occupies bits 25–31.
			return (value >> startBit) & ((1u << bitCount) - 1u);
		}

		/// <summary>
		/// <para>指定した数値に指定した長さのビット列を取得します。</para>
		/// </summary>
		/// <param name="value">取得する値。</param>
		/// <param name="startBit">取得するビットの最下位の位置。</param>
		/// <param name="bitCount">取得するビットの数。</param>
		/// <returns>最下位から数えてstartBitの位置からbitCountで指定した長さのビットでデータを返却します。</returns>
		private static ulong GetBits(ulong value, int startBit, int bitCount)
		{
			// The 64-bit variant follows the same shift-and-mask rule.
			return (value >> startBit) & ((1UL << bitCount) - 1UL);
		}
		#endregion
	}
}
