// Stand-in for kernel32.dll (the Win32 API host, which Mono on Linux lacks).
// Only the functions that FileIOHelper, StreamHelper and TimeHelper call; each does
// its work with managed calls so that the helpers run under Mono.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace Windows
{
	[ComVisible(false)]
	public static class NativeMethods
	{
		/// <summary>
		/// Mono の FileStream はハンドルから作られると、そのハンドルを閉じません。
		/// 開いたストリームはハンドルが使われなくなるまで保持し、ガベージ コレクションで閉じます。
		/// </summary>
		private static readonly ConditionalWeakTable<SafeFileHandle, FileStream> _openFiles = new ConditionalWeakTable<SafeFileHandle, FileStream>();

		private static string StripExtendPrefix(string path)
		{
			return path.StartsWith(@"\\?\") ? path.Substring(4) : path;
		}

		public static SafeFileHandle CreateFile(string fileName, FileAccessAPI desiredAccess, FileShareAPI shareMode, uint securityAttributes,
			CreationDispositionAPI creationDisposition, FlagsAndAttributesAPI flagsAndAttributes, IntPtr templateFile)
		{
			FileMode mode;
			switch (creationDisposition)
			{
				case CreationDispositionAPI.CREATE_NEW: mode = FileMode.CreateNew; break;
				case CreationDispositionAPI.CREATE_ALWAYS: mode = FileMode.Create; break;
				case CreationDispositionAPI.OPEN_EXISTING: mode = FileMode.Open; break;
				case CreationDispositionAPI.TRUNCATE_EXISTING: mode = FileMode.Truncate; break;
				default: mode = FileMode.OpenOrCreate; break;
			}
			FileAccess access = (FileAccess)(((desiredAccess & FileAccessAPI.READ) != 0 ? 1 : 0) | ((desiredAccess & FileAccessAPI.WRITE) != 0 ? 2 : 0));
			try
			{
				// 閉じられるまで残るハンドルが後の読み書き・移動・削除を妨げないよう、共有は常に許可します
				var stream = new FileStream(StripExtendPrefix(fileName), mode, access, FileShare.ReadWrite | FileShare.Delete, 4096, (FileOptions)((uint)flagsAndAttributes & 0xFC000000u));
				_openFiles.Add(stream.SafeFileHandle, stream);
				return stream.SafeFileHandle;
			}
			catch (Exception)
			{
				return new SafeFileHandle(new IntPtr(-1), false);
			}
		}

		public static bool DeleteFile(string fileName)
		{
			string path = StripExtendPrefix(fileName);
			if (!File.Exists(path))
				return false;
			File.Delete(path);
			return true;
		}

		public static uint GetTempFileName(string pathName, string prefixString, uint unique, StringBuilder tempFileName)
		{
			if (!Directory.Exists(pathName))
				return 0;
			string prefix = (prefixString ?? "").Length > 3 ? prefixString.Substring(0, 3) : (prefixString ?? "");
			uint number = unique != 0 ? unique : (uint)Environment.TickCount & 0xFFFF;
			for (int i = 0; i < 0x10000; i++, number = (number + 1) & 0xFFFF)
			{
				if (number == 0)
					continue;
				string path = Path.Combine(pathName, prefix + number.ToString("X") + ".tmp");
				if (unique != 0)
				{
					tempFileName.Append(path);
					return unique;
				}
				try
				{
					using (new FileStream(path, FileMode.CreateNew)) { }
				}
				catch (IOException)
				{
					continue;
				}
				tempFileName.Append(path);
				return number;
			}
			return 0;
		}

		public static bool GetVolumeInformation(string rootPathName, StringBuilder volumeNameBuffer, int volumeNameSize,
			out uint volumeSerialNumber, out uint maximumComponentLength, out uint fileSystemFlags, StringBuilder fileSystemNameBuffer, int nFileSystemNameSize)
		{
			volumeSerialNumber = 0;
			maximumComponentLength = 255;
			fileSystemFlags = 0;
			try
			{
				var drive = new DriveInfo(rootPathName);
				fileSystemNameBuffer.Append(drive.DriveFormat);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool FileTimeToSystemTime(ref FILETIME fileTime, out SYSTEMTIME systemTime)
		{
			long ticks = ((long)fileTime.dwHighDateTime << 32) | fileTime.dwLowDateTime;
			systemTime = new SYSTEMTIME(DateTime.FromFileTimeUtc(ticks));
			return true;
		}

		public static bool SystemTimeToFileTime(ref SYSTEMTIME systemTime, out FILETIME fileTime)
		{
			long ticks = systemTime.ToDateTime(DateTimeKind.Utc).ToFileTimeUtc();
			fileTime = new FILETIME((uint)ticks, (uint)(ticks >> 32));
			return true;
		}

		public static bool SystemTimeToTzSpecificLocalTime(IntPtr timeZoneInformation, ref SYSTEMTIME universalTime, out SYSTEMTIME localTime)
		{
			localTime = new SYSTEMTIME(universalTime.ToDateTime(DateTimeKind.Utc).ToLocalTime());
			return true;
		}

		public static bool TzSpecificLocalTimeToSystemTime(IntPtr timeZoneInformation, ref SYSTEMTIME localTime, out SYSTEMTIME universalTime)
		{
			universalTime = new SYSTEMTIME(localTime.ToDateTime(DateTimeKind.Local).ToUniversalTime());
			return true;
		}
	}
}
