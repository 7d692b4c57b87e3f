using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Windows
{
    /// <summary>
    /// Win32 のエラー コードを扱います。
    /// </summary>
    [ComVisible(false)]
    public static class WinError
    {
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_PATH_NOT_FOUND = 3;
        public const int ERROR_ACCESS_DENIED = 5;
        public const int ERROR_SHARING_VIOLATION = 32;
        public const int ERROR_FILE_EXISTS = 80;

        /// <summary>
        /// エラー コードに対応するメッセージを取得します。
        /// </summary>
        /// <param name="errorCode">Win32 のエラー コード。</param>
        /// <returns>エラー コードとそのメッセージ。</returns>
        public static string ToString(int errorCode)
        {
            return string.Format("0x{0:X8}: {1}", errorCode, new Win32Exception(errorCode).Message);
        }
    }
}
