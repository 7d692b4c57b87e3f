/*
 * Wraps Windows file-system calls and filename rules for the client as static helpers. Temp files
 * and volume information go through native calls, and NTFS stream access is handed on to
 * StreamHelper. The GetNtfsFileStream overloads fill in defaults step by step and all end in the
 * one that takes FileOptions. The class keeps no state, so its methods can be called in any order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using Windows;

namespace WebServiceClient
{
    /// <summary>
    /// Marking the class not visible to COM keeps these static helpers out of any COM type library
    /// built from the assembly.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class FileIOHelper
    {
        public static string GetTempFileName(string directory)
        {
            // An empty prefix is passed, so the generated name has no leading text of its own.
            return GetTempFileName(directory, "");
        }
        public static string GetTempFileName(string directory, string prefix)
        {
            // The native call writes the full generated path into this buffer, which is allocated
            // with room for 260 characters.
            StringBuilder fileName = new StringBuilder(260);
            // Passing 0 as the unique number makes the Win32 GetTempFileName create an empty file
            // with the chosen name, so the path returned already exists on disk. A return value of
            // 0 means failure.
            if (NativeMethods.GetTempFileName(directory, prefix, 0, fileName) == 0)
            {
                throw new Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
            }
            return fileName.ToString();
        }

        public static string GetLastDirectoryName(string path)
        {
            // The file part is dropped first, so for "C:\a\b\file.txt" this yields "C:\a\b".
            string directory = Path.GetDirectoryName(path);
            // With the example above, the last separator is at index 4, and the substring from
            // index 5 gives "b". If there is no separator, -1 + 1 gives 0 and the whole string is
            // returned.
            return directory.Substring(directory.LastIndexOf(Path.DirectorySeparatorChar) + 1);
        }

        public static string ReplaceInvalidFileNameChars(string path)
        {
            string output = path;
            // Directory separators are among the invalid filename characters, so any separators in
            // the input are replaced as well. The result is a single name, not a path.
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            for (int charIndex = 0; charIndex < invalidFileNameChars.Length; ++charIndex)
            {
                char to;
                switch (invalidFileNameChars[charIndex])
                {
                    // Each printable invalid character maps to a full-width lookalike so the name
                    // still reads the same. For example, "a:b?.txt" becomes "a：b？.txt". Backslash
                    // maps to the full-width yen sign.
                    case '\"':
                        to = '”';
                        break;
                    case '<':
                        to = '＜';
                        break;
                    case '>':
                        to = '＞';
                        break;
                    case '|':
                        to = '｜';
                        break;
                    case ':':
                        to = '：';
                        break;
                    case '*':
                        to = '＊';
                        break;
                    case '?':
                        to = '？';
                        break;
                    case '\\':
                        to = '￥';
                        break;
                    case '/':
                        to = '／';
                        break;
                    // Any other invalid character, such as a control character, becomes an
                    // underscore.
                    default:
                        to = '_';
                        break;
                }
                // Each pass replaces every occurrence of one invalid character across the whole
                // string.
                output = output.Replace(invalidFileNameChars[charIndex], to);
            }
            return output;
        }

        public static string GetFileSystemName(char driveLetter)
        {
            uint dummyNumber;
            uint maxComponentLength;
            uint fileSystemFlags;
            StringBuilder fileSystemNameBuffer = new StringBuilder(256);
            // The root path is built as letter, colon and separator, for example "C:\". Only the
            // file-system name buffer is used afterwards. The serial number, maximum component
            // length and flags are discarded, and the call's return value is not checked.
            NativeMethods.GetVolumeInformation(
                driveLetter + ":" + Path.DirectorySeparatorChar,
                null, 0,
                out dummyNumber,
                out maxComponentLength,
                out fileSystemFlags,
                fileSystemNameBuffer,
                fileSystemNameBuffer.Capacity);
            return fileSystemNameBuffer.ToString();
        }

        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode)
        {
            // Opens read-write, unshared, with buffer size 0 and no options, through the full
            // overload.
            return GetNtfsFileStream(path, mode, FileAccess.ReadWrite, FileShare.None, 0, FileOptions.None);
        }
        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <param name="access">ストリームのアクセス モード。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access)
        {
            return GetNtfsFileStream(path, mode, access, FileShare.None, 0, FileOptions.None);
        }
        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <param name="access">ストリームのアクセス モード。</param>
        /// <param name="share">ストリームの共有モード。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return GetNtfsFileStream(path, mode, access, share, 0, FileOptions.None);
        }
        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <param name="access">ストリームのアクセス モード。</param>
        /// <param name="share">ストリームの共有モード。</param>
        /// <param name="bufferSize">ストリームバッファのサイズ。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize)
        {
            return GetNtfsFileStream(path, mode, access, share, bufferSize, FileOptions.None);
        }
        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <param name="access">ストリームのアクセス モード。</param>
        /// <param name="share">ストリームの共有モード。</param>
        /// <param name="bufferSize">ストリームバッファのサイズ。</param>
        /// <param name="useAsync">ストリームが非同期モードであるなら <c>true</c>、同期モードであるなら <c>false</c>。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, bool useAsync)
        {
            // A true useAsync maps to FileOptions.Asynchronous, and false maps to no options.
            return GetNtfsFileStream(path, mode, access, share, bufferSize, useAsync ? FileOptions.Asynchronous : FileOptions.None);
        }
        /// <summary>
        /// NTFS 形式の拡張属性ファイルストリームを取得します。
        /// </summary>
        /// <param name="path">操作対象ファイルのパス。</param>
        /// <param name="mode">ファイル オープン モード。</param>
        /// <param name="access">ストリームのアクセス モード。</param>
        /// <param name="share">ストリームの共有モード。</param>
        /// <param name="bufferSize">ストリームバッファのサイズ。</param>
        /// <param name="options">追加の <c>FileStream</c> の説明。</param>
        /// <returns>ストリームが格納されるファイルの <c>FileStream</c>。</returns>
        public static FileStream GetNtfsFileStream(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            // Every overload ends here, and the work is done by StreamHelper.
            return StreamHelper.GetNtfsFileStream(path, mode, access, share, bufferSize, options);
        }

        /// <summary>
        /// Delegates stream deletion to StreamHelper, the same helper used for opening streams.
        /// </summary>
        public static void DeleteNtfsStream(string path)
        {
            StreamHelper.DeleteNtfsStream(path);
        }
    }
}
