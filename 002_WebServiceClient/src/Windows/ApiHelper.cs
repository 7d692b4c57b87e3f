using System.IO;
using System.Runtime.InteropServices;

namespace Windows
{
    /// <summary>
    /// .NET の列挙値を Win32 API の列挙値に変換します。
    /// </summary>
    [ComVisible(false)]
    public static class ApiHelper
    {
        public static FileAccessAPI EnumConvert(FileAccess access)
        {
            FileAccessAPI result = FileAccessAPI.NONE;
            if ((access & FileAccess.Read) == FileAccess.Read)
                result |= FileAccessAPI.READ;
            if ((access & FileAccess.Write) == FileAccess.Write)
                result |= FileAccessAPI.WRITE;
            return result;
        }

        public static FileShareAPI EnumConvert(FileShare share)
        {
            FileShareAPI result = FileShareAPI.NONE;
            if ((share & FileShare.Read) == FileShare.Read)
                result |= FileShareAPI.READ;
            if ((share & FileShare.Write) == FileShare.Write)
                result |= FileShareAPI.WRITE;
            if ((share & FileShare.Delete) == FileShare.Delete)
                result |= FileShareAPI.DELETE;
            return result;
        }

        public static CreationDispositionAPI EnumConvert(FileMode mode)
        {
            switch (mode)
            {
                case FileMode.CreateNew:
                    return CreationDispositionAPI.CREATE_NEW;
                case FileMode.Create:
                    return CreationDispositionAPI.CREATE_ALWAYS;
                case FileMode.Open:
                    return CreationDispositionAPI.OPEN_EXISTING;
                case FileMode.Truncate:
                    return CreationDispositionAPI.TRUNCATE_EXISTING;
                default:
                    return CreationDispositionAPI.OPEN_ALWAYS;
            }
        }

        public static FlagsAndAttributesAPI EnumConvert(FileOptions options)
        {
            FlagsAndAttributesAPI result = FlagsAndAttributesAPI.NONE;
            if ((options & FileOptions.WriteThrough) == FileOptions.WriteThrough)
                result |= FlagsAndAttributesAPI.FLAG_WRITE_THROUGH;
            if ((options & FileOptions.Asynchronous) == FileOptions.Asynchronous)
                result |= FlagsAndAttributesAPI.FLAG_OVERLAPPED;
            if ((options & FileOptions.RandomAccess) == FileOptions.RandomAccess)
                result |= FlagsAndAttributesAPI.FLAG_RANDOM_ACCESS;
            if ((options & FileOptions.SequentialScan) == FileOptions.SequentialScan)
                result |= FlagsAndAttributesAPI.FLAG_SEQUENTIAL_SCAN;
            if ((options & FileOptions.DeleteOnClose) == FileOptions.DeleteOnClose)
                result |= FlagsAndAttributesAPI.FLAG_DELETE_ON_CLOSE;
            if ((options & FileOptions.Encrypted) == FileOptions.Encrypted)
                result |= FlagsAndAttributesAPI.ATTRIBUTE_ENCRYPTED;
            return result == FlagsAndAttributesAPI.NONE ? FlagsAndAttributesAPI.ATTRIBUTE_NORMAL : result;
        }
    }
}
